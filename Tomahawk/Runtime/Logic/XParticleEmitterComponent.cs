using Tomahawk.Serialization.SerialBoost;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Tomahawk.Runtime.Scene;

using Tomahawk.Runtime.Rendering.Particles;

using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering;

namespace Tomahawk.Runtime.Logic
{
    public class XParticleEmitterComponent : XRenderableComponent
    {
        public class ParticleEmitter
        {
            /// Name of the emitter.
            [XmlElement("Name")]
            public string name = "";
            /// Particles per second.
            [XmlElement("ParticlesPerSecond")]
            public float particlesPerSecond;
            /// Internal render group names to tell the emitter where it should be rendered.
            protected string renderGroups = "Color";
            /// Name of the settings to use.
            [XmlElement("Settings")]
            public string settings = "";
            /// The source which emits the particles.
            [XmlElement("Source")]
            public ParticleSource source;
            /// Whether the emitter is enabled to emit new particles, if disabled will only update the remaining particles.
            [XmlElement("Enabled")]
            public bool enabled;

            /// Emitters scene node, attached to the components scene node.
            private SceneNode sceneNode;
            /// The particle system that particles are added to.
            private ParticleSystem particleSystem;
            /// Time between particles being emitted.
            private float timeBetweenParticles;
            /// Time left over from the previous update cycle (of emitting N particles with respect to the time between particles.
            private float timeLeftOver;
            /// Tracks the previous position.
            private Vector3 previousPosition = Vector3.Zero;

            /// Internal render group names to tell the emitter where it should be rendered.
            [XmlElement("RenderGroups")]
            public string RenderGroups
            {
                get
                {
                    return this.renderGroups;
                }

                set
                {
                    this.renderGroups = value;
                    if (sceneNode != null)
                    {
                        sceneNode.RenderGroupNames = this.RenderGroups;
                    }
                }
            }

            /// Returns true if all that is required is ready.
            public bool IsReady
            {
                get
                {
                    return particleSystem != null && particleSystem.IsReady;
                }
            }

            /// Sets/gets the previous position of the emitter.
            /// Used primarily when attached to an entity which moves -- this is to preserve the trail.
            public Vector3 PreviousPosition
            {
                get
                {
                    return this.previousPosition;
                }
                set
                {
                    this.previousPosition = value;
                }
            }

            /// Gets the particle system being updated with the emitter.
            public ParticleSystem ParticleSystem
            {
                get
                {
                    return this.particleSystem;
                }
            }

            /// <summary>
            /// Initialize emitter.
            /// </summary>
            /// <param name="node">Scene node to attach emitter to.</param>
            /// <param name="resourcePool">Physical resource pool to internally load physical resources from.</param>
            public void Initialize(SceneNode node, string resourcePool)
            {
                // With a null node nothing is created and the particle system stays null, so
                // IsReady stays false and Update throws once a source is set.
                if (node != null)
                {
                    // instance particle system
                    particleSystem = new ParticleSystem(settings, resourcePool);

                    // set time between particles
                    timeBetweenParticles = (particlesPerSecond > 0) ? 1 / particlesPerSecond : float.MaxValue;

                    // set previous position to origin
                    previousPosition = Vector3.Zero;

                    // instance scene node
                    sceneNode = node.CreateChildSceneNode();

                    // attach particle system
                    sceneNode.Attach(particleSystem);

                    // set render group names
                    sceneNode.RenderGroupNames = this.RenderGroups;
                }
            }

            /// <summary>
            /// Update the emitter.
            /// </summary>
            /// <param name="worldMatrix">World matrix of the emitter.</param>
            /// <param name="elapsedTime">Elapsed time.</param>
            public void Update(ref Matrix worldMatrix, float elapsedTime)
            {
                // get translation
                Vector3 t = worldMatrix.Translation;

                // emit new particles (if source defined) and update particle system
                if (source != null && elapsedTime > 0)
                {
                    // get the velocity of the emitter
                    Vector3 eVelocity = (t - previousPosition) / elapsedTime;

                    // calculate number of new particles to generate
                    float timeToSpend = timeLeftOver + elapsedTime;
                    // Starts negative so the first emission lands at elapsed-time offset (step
                    // minus leftover), continuing the previous frame's spacing.
                    float currentTime = -timeLeftOver;

                    // generate new particles
                    while (timeToSpend > timeBetweenParticles)
                    {
                        // add to spent values
                        currentTime += timeBetweenParticles;
                        timeToSpend -= timeBetweenParticles;

                        // ensure emitter is enabled
                        if (enabled)
                        {
                            // interpolate position
                            float weight = (currentTime) / elapsedTime;

                            // set position interpolated at weighted position
                            worldMatrix.Translation = Vector3.Lerp(previousPosition, t, weight);

                            // emit new particle relative to emitter position
                            particleSystem.AddParticle(source.GenerateParticlePosition(ref worldMatrix), source.GenerateParticleVelocity(ref worldMatrix) + eVelocity);
                        }
                    }
                    // restore the translation, so the next emitter reads the same world matrix
                    worldMatrix.Translation = t;

                    // set time left over
                    timeLeftOver = timeToSpend;

                    // update particle system
                    particleSystem.Update(elapsedTime);
                }

                // set previous position
                previousPosition = t;
            }
        }

        /// Particle emitters to use with this particle emitter instance.
        [XmlElement("Emitters")]
        public SerializableList<ParticleEmitter> emitters = new SerializableList<ParticleEmitter>();

        /// For transient emitters -- time left before removing the actor
        protected float timeout = -1;

        /// Gets/sets whether all particle emitters should be enabled or disabled.
        [XmlIgnore]
        public bool Enabled
        {
            // True only when every emitter is enabled; an empty list gives true.
            get
            {
                bool enabled = true;
                for (int i = 0; i < emitters.Count; i++)
                {
                    enabled &= emitters[i].enabled;
                }

                return enabled;
            }
            set
            {
                for (int i = 0; i < emitters.Count; i++)
                {
                    emitters[i].enabled = value;
                }
            }
        }
        /// Set a time for the emitters before removal
        public void SetTimeout(float elapsedTime)
        {
            this.timeout = elapsedTime;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public XParticleEmitterComponent()
        {
            this.UpdateRequired = true;
        }
        /// <summary>
        /// Checks if all particle emitters are ready.
        /// </summary>
        /// <returns>True if all particle emitters are ready.</returns>
        protected override bool checkResourcesReady()
        {
            // All emitters must be ready as well as the base resources; with no emitters only the
            // base check matters.
            bool ready = true;
            for (int i = 0; i < emitters.Count; i++)
            {
                ready &= emitters[i].IsReady;
            }

            return base.checkResourcesReady() && ready;
        }

        /// <summary>
        /// Initializes all emitters.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            for (int i = 0; i < emitters.Count; i++)
            {
                emitters[i].Initialize(this.SceneNode, this.ResourcePool);
            }
        }

        /// Set all previous positions
        protected override void OnPostBeginPlay()
        {
            base.OnPostBeginPlay();

            for (int i = 0; i < emitters.Count; i++)
            {
                // Starts each trail at the node's world position so the first frame does not
                // compute a jump from the origin.
                emitters[i].PreviousPosition = this.SceneNode.WorldMatrix.Translation;
            }
        }

        /// Updates all emitters.
        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);

            // update in terms of timeout
            if (timeout > 0)
            {
                this.timeout -= elapsedTime;
                if (timeout <= 0)
                {
                    this.Enabled = false;
                }
            }

            // update emitters
            Matrix world = this.SceneNode.WorldMatrix;
            for (int i = 0; i < emitters.Count; i++)
            {
                emitters[i].Update(ref world, elapsedTime);
            }
        }
    }
}
