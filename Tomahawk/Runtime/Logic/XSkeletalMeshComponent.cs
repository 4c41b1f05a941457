using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;

using Tomahawk.Runtime.Rendering.Interfaces;
using Tomahawk.Runtime.Rendering.Materials;
using XMas;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// Component responsible for holding an animated skeletal mesh.
    /// </summary>
    public class XSkeletalMeshComponent : XMaterialMeshComponent
    {
        #region Properties
        /// <summary>
        /// Path to animation system data in content.
        /// </summary>
        [XmlElement("AnimGraphName")]
        public string AnimGraphName
        {
            get
            {
                return animGraphName;
            }

            set
            {
                animGraphName = value;
            }
        }
        /// <summary>
        /// Animation update end event delegate.
        /// </summary>
        /// <param name="NodeName">Name of node targeted by track</param>
        /// <param name="AnimName">Name of animation that ended</param>
        /// <param name="bLoop">Looping status of animation</param>
        public delegate void OnAnimEndDelegate(string NodeName, string AnimName, bool bLoop);
        /// <summary>
        /// Animation end event.
        /// </summary>
        public event OnAnimEndDelegate OnAnimEndEvent;
        #endregion

        /// <summary>
        /// Skeletal mesh component default constructor.
        /// </summary>
        public XSkeletalMeshComponent()
            : base()
        {
            animationSystem = null;
        }
        /// <summary>
        /// Render interface callback to prepare material data.
        /// </summary>
        public void OnRenderMaterialPass(IRenderable source, SASMaterial material)
        {
            // Retrieve skin transforms from animation player.
            // Feed to effect.
            if (animationSystem != null)
            {
                Matrix[] matrixes = animationSystem.GetSkinTransforms();
                // Skin transforms are fed on every material pass. Before the animation system is
                // loaded, Bones is left untouched.
                material.Effect.Parameters["Bones"].SetMatrixArrayValue(ref matrixes);
            }
        }
        /// <summary>
        /// Relays end notifications from the animation system to this component's subscribers.
        /// </summary>
        private void OnAnimEnd(string NodeName, string AnimName, bool bLoop)
        {
            // Send to subscribers
            if (OnAnimEndEvent != null) { OnAnimEndEvent(NodeName, AnimName, bLoop); }
        }
        /// <summary>
        /// Set the reflexion object that will update RemoteData elements
        /// </summary>
        public void SetReflexionObject(object reflexionObject)
        {
            // Calls made before OnPreBeginPlay are dropped, because the animation system does not
            // exist yet.
            if (animationSystem != null)
            {
                animationSystem.ReflexionObject = reflexionObject;
            }
        }
        /// <summary>
        /// Load animation system if required.
        /// </summary>
        protected override void OnPreBeginPlay()
        {
            base.OnPreBeginPlay();
            
            // Retrieve the skeletal data
            CSkeletonData skeletonData = MeshModel.Model.Tag as CSkeletonData;
            // The model must carry CSkeletonData in its Tag. Any other model fails here before an
            // animation system is created.
            if (skeletonData == null)
            {
                throw new InvalidOperationException("This model does not contain a SkinningData tag.");
            }

            // The animation system exists only from here on. The render and update callbacks check
            // for null until then.
            animationSystem = XMAnimationSystem.LoadFromFile(animGraphName, skeletonData, null);
            // Register animation callback.
            animationSystem.OnAnimEndEvent += OnAnimEnd;
        }

        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);

            // Update animation system.
            if (animationSystem != null)
            {
                // elapsedTime is taken as seconds.
                animationSystem.Update(TimeSpan.FromSeconds(elapsedTime));
            }
        }

        protected override void OnInitialize()
        {
            // The bone upload hooks into the mesh's material preparation once, at initialisation.
            base.OnInitialize();
            
            // Subscribe to rendering material modifier
            MeshModel.OnPrepareMaterial += OnRenderMaterialPass;
        }

        /// <summary>
        /// Reference to animation system object.
        /// </summary>
        private XMAnimationSystem animationSystem;
        /// <summary>
        /// Path to animation system data.
        /// </summary>
        private string animGraphName;
    }
}
