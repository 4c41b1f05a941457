using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Rendering.Interfaces;
using static Tomahawk.Runtime.Rendering.Materials.SASEffect;
using Tomahawk.Runtime.Rendering.Objects;

namespace Tomahawk.Runtime.Scene
{
	/// <summary>
	/// This class implements the Scene Node. Objects which need to be added in the ScenesGraph are
	/// inherited from this class.
	/// </summary>
	public class SceneNode 
	{
		#region Class and Interface Implementations

		public enum RenderOrders
		{
			ParentFirst,
			ChildrenFirst
		}

		public enum VisitOrders
		{
			ParentFirst,
			ChildrenFirst
		}

		#endregion

		#region Fields

		// set this to false if you don't want to render this node
		private bool visible = true;
		private string renderGroupNames = "";
		private RenderGroupFlags renderGroups = RenderGroupFlags.Color;

		protected SceneNode parentSceneNode;
		private System.Collections.ObjectModel.Collection<SceneNode> childSceneNodes;
		protected Entity attachedEntity;

		private bool dirtyPosition = true;
		private Vector3 position = Vector3.Zero;

		private bool dirtyScale = true;
		private Vector3 scale = Vector3.One;

		private bool dirtyRotation = true;
		private Quaternion rotation = Quaternion.Identity;

		private Matrix worldMatrix = Matrix.Identity;
		private Matrix localMatrix = Matrix.Identity;

		private static bool rootSceneNodeCreated;
		

		#endregion

		#region Properties

		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}

		public RenderGroupFlags RenderGroups
		{
			get
			{
				return renderGroups;
			}
		}

		public string RenderGroupNames
		{
			get
			{
				return renderGroupNames;
			}
			set
			{
				// Every assignment rebuilds the flags from scratch, so names from an earlier value
				// never linger.
				renderGroups = RenderGroupFlags.None;

				renderGroupNames = value;
				// Names are separated by '|' and matched case-insensitively; for example
				// "Color|Depth" sets both Color and Depth.
				string[] groupNames = value.Split('|');

				foreach (string groupName in groupNames)
				{
					if (string.Compare(groupName, "COLOR", true) == 0)
					{
						renderGroups |= RenderGroupFlags.Color; 
					}
					else if (string.Compare(groupName, "CANVAS", true) == 0)
					{
						renderGroups |= RenderGroupFlags.Canvas;
					}
					else if (string.Compare(groupName, "DEPTH", true) == 0)
					{
						renderGroups |= RenderGroupFlags.Depth;
					}
					else
					{
						// Any name that is not a built-in group is taken as a custom group and
						// becomes bit number n, so "n" sets flag 1 << n.
						int bitNumber = RenderManager.ParseCustomRenderGroupId(groupName);
						renderGroups |= (RenderGroupFlags)(1 << bitNumber);
					}
				}
			}
		}

		/// <summary>
		/// Position of the SceneNode.
		/// </summary>
		public Vector3 Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
				// Only marks the node dirty; the local and world matrices are rebuilt on the next
				// Update, not here.
				dirtyPosition = true;
			}
		}

		/// <summary>
		/// Scale of the SceneNode.
		/// </summary>
		public Vector3 Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
				dirtyScale = true;
			}
		}

		/// <summary>
		/// Rotation of the SceneNode.
		/// </summary>
		public Quaternion Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
				dirtyRotation = true;
			}
		}

		/// <summary>
		/// GlobalTransformations i.e. World Matrix of the Scene Node.
		/// </summary>
		public Matrix WorldMatrix
		{
			get
			{
				return worldMatrix;
			}
		}

		/// <summary>
		/// LocalTransformations of the Scene Node
		/// </summary>
		public Matrix LocalMatrix
		{
			get
			{
				return localMatrix;
			}
		}

		public Entity AttachedEntity
		{
			get
			{
				return attachedEntity;
			}
		}

		public SceneNode Parent
		{
			get
			{
				return parentSceneNode;
			}
		}

		public RenderOrders RenderOrder { get; set; }

		public VisitOrders VisitOrder { get; set; }

		#endregion


		#region Constructors/Destructor

		/// <summary>
		/// Creates the root Scene Node. Only one root node can be created.
		/// </summary>
		/// <returns></returns>
		internal static SceneNode CreateRootSceneNode()
		{
			// The flag is static, so only one root can ever be made per process; a second call
			// throws.
			if (!rootSceneNodeCreated)
			{
				rootSceneNodeCreated = true;
				return new SceneNode();
			}
			throw new Exception("Root Scene Node already created!");
		}

		/// <summary>
		/// Protected Constructor.
		/// </summary>
		protected SceneNode()
		{
			childSceneNodes = new System.Collections.ObjectModel.Collection<SceneNode>();
			RenderOrder = RenderOrders.ParentFirst;
			VisitOrder = VisitOrders.ParentFirst;
		}

		#endregion

		#region Scene Node Manage Functions

		/// <summary>
		/// This method creates a new Scene Node as the child of this Scene Node. 
		/// This node should then be returned to the Scene Manager for creation.
		/// </summary>
		/// <returns></returns>
		public SceneNode CreateChildSceneNode()
		{
			SceneNode sceneNode = new SceneNode();
			sceneNode.parentSceneNode = this;
			// The child is linked both ways here: it records its parent, and the parent lists it
			// for Render, Visit, Update and Destroy.
			addChildSceneNode(sceneNode);
			return sceneNode;
		}

		/// <summary>
		/// This method creates a new Scene Node as the child of this Scene Node.
		/// The new node will have an identifying name as a string. 
		/// This node should then be returned to the Scene Manager for creation.
		/// </summary>
		/// <param name="nodeName">
		/// Name of the scene node
		/// </param>
		/// <returns></returns>
		public SceneNode CreateChildSceneNode( string nodeName )
		{
			SceneNode sceneNode = CreateChildSceneNode();
			// Naming requires the engine's SceneManager to exist, since registration goes through
			// it.
			Engine.Instance.SceneManager.RegisterNode( sceneNode, nodeName );
			return sceneNode;
		}

		/// <summary>
		/// This function adds this node as a child node of the current node. This operation is called internally by CreateChildSceneNode Method.
		/// Depending on the location of the node in the Scene Graph, this could be rendered with the parent node, or rendered urelative to the node.
		/// </summary>
		/// <param name="node">
		/// Node to be added.
		/// </param>
		internal void addChildSceneNode( SceneNode node )
		{
			childSceneNodes.Add(node);
		}

		/// <summary>
		/// This function removes the child node of the current node. This operation is called internally by SetParent Method.
		/// </summary>
		/// <param name="node">
		/// Node to be removed.
		/// </param>
		internal void removeChildSceneNode( SceneNode node )
		{
			childSceneNodes.Remove( node );
		}

		#endregion

		#region Scene Node Attach Functions

		/// <summary>
		/// Attaches the entity <see cref="Entity"/> to the Scene Node.
		/// </summary>
		/// <param name="entity">
		/// Entity to be attached.
		/// </param>
		public void Attach( Entity entity )
		{
			// A previously attached entity is detached first, so one node only ever holds one
			// entity.
			if (attachedEntity != null)
			{
				attachedEntity.setParentSceneNode(null);
			}
			entity.setParentSceneNode( this );
			attachedEntity = entity;
		}
		#endregion

		#region BillBoard

		private bool isBillboard = false;

		public bool IsBillBoard
		{
			get
			{
				return isBillboard;
			}
			set
			{
				isBillboard = value;
			}
		}
		#endregion

		
		

		static SceneNode()
		{
			rootSceneNodeCreated = false;
		}

		#region Scene Node Render Function

		/// <summary>
		/// Only the entity attached to this node is drawn, using the world matrix from the last
		/// Update. Invisible children are skipped with their whole subtree, even if their
		/// descendants are visible.
		/// </summary>
		public virtual void Render(GraphicsDevice device, bool renderChildren)
		{
			switch (RenderOrder)
			{
				case RenderOrders.ParentFirst:

					if (visible)
					{
						IRenderable visual = attachedEntity as IRenderable;

						if (visual != null)
						{
							visual.Render( ref worldMatrix, device );
						}
					}
					
					if (renderChildren)
					{
						for (int i = 0; i < childSceneNodes.Count; i++)
						{
							SceneNode child = childSceneNodes[i];
							if (child.visible)
							{
								child.Render(device, renderChildren);
							} 
						}
					}
					break;

				case RenderOrders.ChildrenFirst:

					if (renderChildren)
					{
						for (int i = 0; i < childSceneNodes.Count; i++)
						{
							SceneNode child = childSceneNodes[i];
							if (child.visible)
							{
								child.Render(device, renderChildren);
							}
						}
					}
					
					if (visible)
					{
						IRenderable visual = attachedEntity as IRenderable;
						if (visual != null)
						{
							visual.Render( ref worldMatrix, device );
						}
					}
					
					break;
			}
		}

		internal void Visit(SceneManager.VisitSceneDelegate callback, SceneManager.VisitSceneFlags flags)
		{
			// With no flags, neither this node nor any descendant is visited.
			if (flags == SceneManager.VisitSceneFlags.None)
			{
				// no flags so skip this node
				return;
			}

			switch (VisitOrder)
			{
				case VisitOrders.ParentFirst:
					// A node is passed to the callback if any selected flag matches: every node, a
					// visible node, or a node whose entity is IRenderable.
					if ( ((flags & SceneManager.VisitSceneFlags.AllNodes) != 0) || 
						 ((visible) && ((flags & SceneManager.VisitSceneFlags.AllVisibleNodes) != 0)) ||
						 ((attachedEntity is IRenderable) && ((flags & SceneManager.VisitSceneFlags.AllRenderableNodes) != 0)))
					{
						// Returning false from the callback skips this node's children but not its
						// siblings.
						if (!callback(this))
						{
							return;
						}
					}

					for (int i = 0; i < childSceneNodes.Count; i++)
					{
						childSceneNodes[i].Visit(callback, flags);
					}
					break;

				case VisitOrders.ChildrenFirst:
					// In children-first order the callback's return value is ignored, so the walk
					// cannot be cut short.
					for (int i = 0; i < childSceneNodes.Count; i++)
					{
						childSceneNodes[i].Visit(callback, flags);
					}

					if (((flags & SceneManager.VisitSceneFlags.AllNodes) != 0) || 
						 ((visible) && ((flags & SceneManager.VisitSceneFlags.AllVisibleNodes) != 0)) ||
						 ((attachedEntity is IRenderable) && ((flags & SceneManager.VisitSceneFlags.AllRenderableNodes) != 0)))
					{
						callback(this);
					}
					break;
			}
		}
		#endregion

		#region Scene Node Update functions
		private Matrix _scaleMatrix;
		private Matrix _rotMatrix;
		private Matrix _transMatrix;
		private Matrix _rotScaleMatrix;
		
		/// <summary>
		/// Rebuilds only the parts that changed and returns true when the local matrix changed.
		/// With the row-vector XNA convention the order is rotation, then scale, then translation.
		/// Example: a scale of 2 and a position of (1,0,0) map the local point (1,0,0) to (3,0,0).
		/// </summary>
		protected bool computeLocalMatrix()
		{
			bool scaleOrRotationDirty = (dirtyRotation || dirtyScale);
			bool localMatrixDirty = scaleOrRotationDirty || dirtyPosition;

			if (dirtyRotation)
			{
				Matrix.CreateFromQuaternion(ref rotation, out _rotMatrix);
				dirtyRotation = false;
			}

			if (dirtyPosition)
			{
				Matrix.CreateTranslation(ref position, out _transMatrix);
				dirtyPosition = false;
			}

			if (dirtyScale)
			{
				Matrix.CreateScale(ref scale, out _scaleMatrix);
				dirtyScale = false;
			}

			if (scaleOrRotationDirty)
			{
				// Runs when either rotation or scale changed, since _rotScaleMatrix keeps the
				// product of both.
				Matrix.Multiply(ref _rotMatrix, ref _scaleMatrix, out _rotScaleMatrix);
			}
			
			if (localMatrixDirty)
			{
				// Reuses the cached _rotScaleMatrix when only the position changed.
				Matrix.Multiply(ref _rotScaleMatrix, ref _transMatrix, out localMatrix);
			}
			return localMatrixDirty;
		}

		/// <summary>
		/// Internal Method to update Local, Location and BoundingVolume matrices of each node of the scene graph.
		/// <note type="caution"> This operation should not be called by the user. </note>
		/// </summary>
		/// <param name="parentWorldMatrix">
		/// World Matrix of the parent node.
		/// </param>
		/// <param name="dirtyParent">
		/// State of the parent node matrix, whether dirty or not.
		/// </param>
		public void Update( ref Matrix parentWorldMatrix, bool dirtyParent )
		{
			// compute this node's local matrix
			bool thisDirty = computeLocalMatrix();

			// Parent changes must reach the world matrix even when this node is clean, so
			// dirtyParent is checked as well.
			if (!isBillboard)
			{
				// compute this node's world matrix
				if (thisDirty || dirtyParent)
				{
					Matrix.Multiply(ref localMatrix, ref parentWorldMatrix, out worldMatrix );
				}
			} 
			else
			{
				if (thisDirty || dirtyParent)
				{
					Matrix.Multiply(ref localMatrix, ref parentWorldMatrix, out worldMatrix );
				}

				// A billboard turns to face the active camera every frame, whether or not anything
				// is dirty. It keeps only this node's own scale and world translation, dropping
				// any rotation from the node and its parents.
				Camera camera = Engine.Instance.CameraManager.ActiveCamera;

				worldMatrix = _scaleMatrix *
						Matrix.CreateConstrainedBillboard(WorldMatrix.Translation, camera.EyePosition, camera.YAxis, null, null);
			}
			// Calculate this nodes children's matrices
			int size = childSceneNodes.Count;
			for(int i = 0; i < size; i++)
			{
				// Children get dirty = true when this node changed or was told its parent changed,
				// so a change flows all the way down.
				childSceneNodes[i].Update( ref worldMatrix, thisDirty ? true : dirtyParent );
			}
		}

		#endregion 
		
		#region Destroy and Heirachy Operations
			
		/// <summary>
		/// Destroy this node and its children.
		/// <note type="warning"> This operation should not be called by the user. </note>
		/// </summary>
		public void Destroy()
		{
			// Children are unregistered before this node, and the list is cleared afterward, so
			// their nodes become unreachable from here.
			for(int i = 0; i < childSceneNodes.Count; i++)
			{
				childSceneNodes[i].Destroy();
			}
			Engine.Instance.SceneManager.UnregisterNode(this);
			childSceneNodes.Clear();
		}

		/// <summary>
		/// Places the Scene Node at a new place in the scene graph.
		/// </summary>
		/// <param name="sceneNode">
		/// New Node where this node would be placed.
		/// </param>
		internal void SetParent(SceneNode sceneNode)
		{
            // The node must already have a parent; it is moved from the old parent's child list to
            // the new one's.
            parentSceneNode.removeChildSceneNode(this);
			parentSceneNode = sceneNode;
			parentSceneNode.addChildSceneNode(this);
			dirtyPosition = true;
		}

		#endregion

		/// <summary>
		/// Sets the enitre object heirarchy under this node to be visible or invisible
		/// </summary>
		/// <param name="value">Visible or invisible</param>
		/// <param name="propagate">If true then all of the objects in the nodes under this node will be set
		/// to be visible or invisible, otherwise only this node will have that property set.</param>
		internal void setVisible(bool value, bool propagate)
		{
			visible = value;
			if (propagate)
			{
				for (int i = 0; i < childSceneNodes.Count; i++)
				{
					childSceneNodes[i].setVisible(value, propagate);
				}
			}
		}
		
	}
}
