///////////////////////////////////////////////////////////////////////////////
// XLightningBoltComponent.cs
//
// Scene Component for lightning bolts
//
///////////////////////////////////////////////////////////////////////////////

using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Scene;
using Tomahawk.Runtime.Rendering.LightningBolts;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// XLightningBoltComponent
    /// </summary>
    public class XLightningBoltComponent : XRenderableComponent
    {
        /// <summary>
        /// LightningBoltEmitter
        /// </summary>
        public class LightningBoltEmitter
        {
            /// <summary>
            /// Name of the bolt settings; Initialize passes it to the LightningBolt constructor
            /// along with the resource pool, so changing it after Initialize does not affect the
            /// existing bolt.
            /// </summary>
            [XmlElement("Settings")]
            public string settings;

            /// <summary>
            /// Copied into the bolt's Enabled flag on every Update; while false the bolt is neither
            /// reoriented nor updated. The component's Enabled property and its timeout write this
            /// field on all emitters.
            /// </summary>
            [XmlElement("Enabled")]
            public bool enabled;

            /// <summary>
            /// Read only in Initialize as the bolt's starting source; after that, move the bolt
            /// through Source. Defaults to the origin.
            /// </summary>
            [XmlElement("StartPoint")]
            public Vector3 startPoint = Vector3.Zero;

            /// <summary>
            /// Read only in Initialize as the bolt's starting destination; after that, use
            /// Destination.
            /// </summary>
            [XmlElement("EndPoint")]
            public Vector3 endPoint = Vector3.Zero;

            [XmlElement("RenderGroups")]
            public string RenderGroups
            {
                get { return renderGroups; }
                // The name is stored first and then pushed to the node. A value set before
                // Initialize, while the node is still null, is applied when Initialize creates the
                // node; a later value reaches the node at once.
                set
                {
                    renderGroups = value;

                    // fix the scene node capability
                    if (sceneNode != null) sceneNode.RenderGroupNames = RenderGroups;
                }
            }

            /// <summary>
            /// Render group used when none is serialized.
            /// </summary>
            protected string renderGroups = "Color";

            private SceneNode sceneNode = null;

            /// <summary>
            /// Stays null until Initialize runs with a non-null node. IsReady, Source and
            /// Destination check for null, but Update does not, so Update needs a bolt from an
            /// earlier Initialize.
            /// </summary>
            private LightningBolt lightningBolt = null;
            [XmlIgnore]
            public LightningBolt LightningBolt
            {
                get { return lightningBolt; }
            }

            [XmlIgnore]
            public bool IsReady
            {
                // False before the bolt exists and until the bolt itself reports ready;
                // checkResourcesReady combines this across emitters.
                get { return (lightningBolt != null && lightningBolt.IsReady); }
            }

            public Vector3 Source
            {
                get
                {
                    // Before Initialize there is no bolt, so this getter returns the origin and
                    // the setter drops the value.
                    if (lightningBolt == null) return Vector3.Zero;

                    return lightningBolt.Source;
                }
                set
                {
                    if (lightningBolt != null)
                        lightningBolt.Source = value;
                }
            }

            public Vector3 Destination
            {
                get
                {
                    if (lightningBolt == null) return Vector3.Zero;

                    return lightningBolt.Destination;
                }
                set
                {
                    if (lightningBolt != null)
                        lightningBolt.Destination = value;
                }
            }

            /// <summary>
            /// Initialize
            /// </summary>
            public void Initialize(SceneNode node, string resourcePool)
            {
                if (node != null)
                {
                    // The bolt starts with Vector3.Forward as its camera direction; each enabled
                    // Update replaces it with the real camera direction.
                    lightningBolt = new LightningBolt(startPoint, endPoint, Vector3.Forward, settings, resourcePool);

                    // Each emitter gets its own child of the component's node, so the bolt is
                    // placed relative to the owner's transform.
                    sceneNode = node.CreateChildSceneNode();
                    sceneNode.Attach(lightningBolt);
                    sceneNode.RenderGroupNames = RenderGroups;
                }
            }

            /// <summary>
            /// Update
            /// </summary>
            public void Update(ref Matrix worldMatrix, float elapsedTime)
            {
                lightningBolt.Enabled = enabled;
                if (enabled)
                {
                    Matrix offInverseWorld;
                    // Inverting the owner's world matrix turns the camera's world-space view
                    // direction into the emitter's local frame, and TransformNormal ignores
                    // translation. Example: with the owner yawed 90 degrees about Y, a camera
                    // looking along world -Z gives local +X.
                    Matrix.Invert(ref worldMatrix, out offInverseWorld);
                
                    Vector3 temp = Engine.Instance.CameraManager.ActiveCamera.ViewVector;
                    Vector3 objectForward = Vector3.Zero;
                    Vector3.TransformNormal(ref temp, ref offInverseWorld, out objectForward);

                    lightningBolt.CameraForward = objectForward;
                    lightningBolt.Update(elapsedTime);
                }
            }
        } // LightningBoltEmitter

        /// <summary>
        /// Serialized under Emitters; each entry is initialized and updated in list order.
        /// </summary>
        [XmlElement("Emitters")]
        public SerializableList<LightningBoltEmitter> emitters = new SerializableList<LightningBoltEmitter>();
        /// <summary>
        /// Seconds left before every emitter is switched off. The default of -1, or any value of
        /// zero or less, means no countdown.
        /// </summary>
        protected float timeout = -1.0f;

        [XmlIgnore()]
        public bool Enabled
        {
            // True only when every emitter is enabled, and true when there are no emitters.
            // Example: emitters with enabled true and false give false.
            get
            {
                bool isEnabled = true;
                for (int i = 0; i < emitters.Count; i++)
                {
                    isEnabled &= emitters[i].enabled;
                }

                return isEnabled;
            }
            set
            {
                for (int i = 0; i < emitters.Count; i++)
                {
                    emitters[i].enabled = value;
                }
            }
        }

        /// <summary>
        /// XLightningBoltComponent
        /// </summary>
        public XLightningBoltComponent() : base()
        {
            // force thread(s) to run updates
            UpdateRequired = true;
        }

        /// <summary>
        /// SetTimeout
        /// </summary>
        public void SetTimeout(float elapsedTime)
        {
            // Counting starts with the next OnUpdate. A value of 2 disables all emitters once 2
            // seconds of elapsedTime have passed, and 0 or a negative value cancels a pending
            // countdown.
            timeout = elapsedTime;
        }

        /// <summary>
        /// checkResourcesReady
        /// </summary>
        protected override bool checkResourcesReady()
        {
            // With no emitters this stays true, so the base check alone decides the result.
            bool resourcesReady = true;
            
            // let emitters check to see if they're ready
            for (int i = 0; i < emitters.Count; i++)
            {
                resourcesReady &= emitters[i].IsReady;
            }

            // check base resources as well
            if (base.checkResourcesReady())
            {
                return resourcesReady;
            }
            else return false;
        }

        /// <summary>
        /// OnInitialize
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            for (int i = 0; i < emitters.Count; i++)
            {
                // A null SceneNode leaves the emitter without a bolt, and its IsReady then stays
                // false.
                emitters[i].Initialize(SceneNode, ResourcePool);
            }
        }

        /// <summary>
        /// OnPostBeginPlay
        /// </summary>
        protected override void OnPostBeginPlay()
        {
            base.OnPostBeginPlay();
        }

        /// <summary>
        /// OnUpdate
        /// </summary>
        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);

            // check timeout
            if (timeout > 0.0f)
            {
                // Counts down only while positive, so the disable runs once. Example: a timeout of
                // 0.5 with two frames of 0.3 leaves 0.2 and then -0.1, and the emitters are
                // disabled on the second frame.
                timeout -= elapsedTime;
                if (timeout <= 0.0f)
                {
                    this.Enabled = false;
                }
            }

            // Read once per frame and shared by reference, so every bolt is oriented against the
            // same world transform.
            Matrix worldMatrix = SceneNode.WorldMatrix;

            for (int i = 0; i < emitters.Count; i++)
            {
                // This still runs on the frame the timeout fires, so each bolt receives Enabled =
                // false that same frame.
                emitters[i].Update(ref worldMatrix, elapsedTime); 
            }
        }
    } // XLightningBoltComponent
}
