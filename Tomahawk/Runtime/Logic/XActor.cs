using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;

using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Logic
{
    public abstract class XActor : XObject
    {
        SerializableList<XComponent> components;

        public XSceneComponent SceneComponent = null;

        /// <summary>
        ///     Default location of this actor.
        /// </summary>
        [XmlElement("Location")]
        public Vector3 DefaultLocation = Vector3.Zero;
        /// <summary>
        ///  Default scale of this actor.
        /// </summary>
        [XmlElement("Scale")]
        public Vector3 DefaultScale = Vector3.One;
        /// <summary>
        ///     Default rotation of this actor.
        /// </summary>
        [XmlElement("Rotation")]
        public Quaternion DefaultRotation = Quaternion.Identity;

        public XActor()
        {
            components = new SerializableList<XComponent>();
        }
        /// <summary>
        /// Components registered at this actor.
        /// </summary>
        [XmlElement("Components")]
        public SerializableList<XComponent> Components
        {
            get { return components; }
            set { components = value; }
        }
        /// <summary>
        /// Registers a component at the actor.
        /// </summary>
        /// <param name="component"></param>
        public void AddComponent(XComponent component)
        {
            // 1 - Owner
            component.SetOwner(this);
            // 2 - The action is to build a Scene tree
            XSceneComponent sc = component as XSceneComponent;

            if (sc != null)
            {
                // Components added before OnInitialize get a null parent here, because
                // SceneComponent is still null at that point; OnAfterInitialize parents them
                // again.
                if (sc != SceneComponent)
                {
                    // set it's parent
                    sc.SetParent(SceneComponent);
                }
            }
            
            // 3 - finally add it to the list of components
            Components.Add(component);
        }
        /// <summary>
        /// Removes the component from the actors list of components.
        /// </summary>
        /// <param name="component"></param>
        public void RemoveComponent(XComponent component)
        {
            // Only the owner is cleared; a scene component keeps its parent in the scene tree.
            component.SetOwner(null);
            Components.Remove(component);
        }

        /// <summary>
        /// Returns the first match in list order, which can be a subclass of T; returns null if
        /// none matches.
        /// </summary>
        public T GetComponent<T>()
            where T : XComponent
        {
            foreach (XComponent c in Components)
                if (c is T)
                    return c as T;

            return null;
        }

        /// <summary>
        /// Type-based counterpart of GetComponent, and it also matches subclasses.
        /// </summary>
        protected XComponent GetComponentOfType(Type cmpType)
        {
            XComponent component = null;
            foreach (XComponent c in Components)
            {
                if (cmpType.IsInstanceOfType(c))
                {
                    component = c;
                    break;
                }
            }
            return component;
        }

        /// <summary>
        /// The transform setters dereference SceneComponent, so they throw until OnInitialize has
        /// run.
        /// </summary>
        public void SetRotation(ref Quaternion rotation)
        {
            SceneComponent.SceneNode.Rotation = rotation;
        }
        public void SetRotation(Quaternion rotation)
        {
            SceneComponent.SceneNode.Rotation = rotation;
        }
        public void SetLocation(ref Vector3 location)
        {
            SceneComponent.SceneNode.Position = location;
        }
        public void SetLocation(Vector3 location)
        {
            SceneComponent.SceneNode.Position = location;
        }

        public void SetScale(ref Vector3 scale)
        {
            SceneComponent.SceneNode.Scale = scale;
        }
        public void SetScale(Vector3 scale)
        {
            SceneComponent.SceneNode.Scale = scale;
        }

        protected override void OnRegisterChildren()
        {
            base.OnRegisterChildren();

            // Components that came from deserialization never went through AddComponent, so their
            // owner is set here.
            foreach (XComponent comp in this.components)
            {
                RegisterAsChildren(comp);
                comp.SetOwner(this);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Let's start with generating a SceneComponent and add it to the
            // SceneRoot.
            // The SceneRoot is the root, like in XNA, the element from which
            // all the other scene components will have transferred world
            // transformations.
            SceneComponent = XWorld.Instance.CreateObject(typeof(XSceneComponent)) as XSceneComponent;
            // AddComponent sees the same object as SceneComponent and so skips SetParent, which
            // keeps the root from being parented to itself.
            AddComponent(SceneComponent);
            
            // initialize the scene component with the actors default transforms
            SceneComponent.SceneNode.Position = DefaultLocation;
            SceneComponent.SceneNode.Rotation = DefaultRotation;
            SceneComponent.SceneNode.Scale = DefaultScale;
        }

        /// <summary>
        /// This runs after OnInitialize has created SceneComponent, so every other scene component,
        /// including ones loaded from XML, ends up parented to it.
        /// </summary>
        protected override void OnAfterInitialize()
        {
            base.OnAfterInitialize();

            // after all the other components have been initialized we let them 
            // register at the SceneComponent
            foreach (XComponent component in Components)
            {
                //If it is the scene componentwe can dismiss it!
                if (component != SceneComponent)
                {
                    //Well seems like this must be another scene component or at least
                    //it should be... lets check:
                    XSceneComponent scenecomp = component as XSceneComponent;
                    if (scenecomp != null)
                        scenecomp.SetParent(SceneComponent);
                }
            }

        }


        /// <summary>
        /// The components are destroyed before the list is cleared; the list is not modified inside
        /// the loop.
        /// </summary>
        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();

            // destroy all components
            foreach(XComponent cmp in components)
            {
                //I dont think that theres any reason to call SetOwner(null) here
                //because destroying the components should do the same...
                cmp.Destroy();
            }

            // reset the component array
            components.Clear();
        }

        protected override bool checkResourcesReady()
        {
            // Every component has to report IsReady and the base check has to pass; with no
            // components only the base check decides.
            bool areComponentsReady = false;

            areComponentsReady = true;

            foreach (XComponent comp in components)
                areComponentsReady = areComponentsReady && comp.IsReady;

            if (base.checkResourcesReady())
                return areComponentsReady;
            else
                return false;
        }
    }
}
