using System;
using System.Runtime.CompilerServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using Tomahawk.Runtime.Rendering.Interfaces;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Objects;

namespace Tomahawk.Runtime.Rendering.Particles
{
    /// <summary>
    /// Particles live in a fixed ring of MaxParticles vertices that is reused in place. AddParticle
    /// always keeps one slot empty so that a full ring can be told apart from an empty one. At most
    /// MaxParticles - 1 particles are alive at once.
    /// </summary>
    public sealed class ParticleSystem : Entity, IRenderable
    {
        
        #region Particle System Public Instance Properties

        public SASParticles SasParticles { get { return sasParticles; } }

        public ParticleVertex[] Particles { get { return particles; } }

        public DynamicVertexBuffer VertexBuffer { get { return vertexBuffer; } }

        public VertexDeclaration VertexDeclaration { get { return vertexDeclaration; } }

        public static Random Random { get { return random; } }

        public RenderManager.Layers Layer
        {
            get
            {
                return layer;
            }

            set
            {
                layer = value;
            }
        }

        #endregion

        #region Private Members
        
        private SASParticles sasParticles;
        
        private ParticleVertex[] particles;
        private DynamicVertexBuffer vertexBuffer;
        private VertexDeclaration vertexDeclaration;

        /// <summary>
        /// Name of the asset
        /// </summary>
        private string assetName = "";
        /// <summary>
        /// Fired when the material is prepared for rendering the particles
        /// </summary>
        public event RenderMaterialDelegate OnPrepareMaterial;
        #endregion
        
        #region Particle System PRIVATE variable holders

        /// <summary>
        /// Ring indices, read forward with wrap-around: [firstActive, firstNew) is uploaded and
        /// drawn. [firstNew, firstFree) is added but not yet uploaded. [firstFree, firstRetired) is
        /// free. [firstRetired, firstActive) is retired but may still be read by the GPU. Two equal
        /// indices mean that region is empty.
        /// </summary>
        private int firstActiveParticle;
        private int firstNewParticle;
        private int firstFreeParticle;
        private int firstRetiredParticle;
        /// <summary>
        /// Clock in the same units as elapsedTime. A live particle's Time holds the value of this
        /// clock when it was emitted.
        /// </summary>
        private float currentTime;
        /// <summary>
        /// Counts Render calls. A retired particle stores this count in Time, so frames since
        /// retirement can be measured.
        /// </summary>
        private int drawCounter;

        private static Random random = new Random();

        private RenderCommand.ExecuteCommandDelegate ExecuteRenderCommandDelegate;
        private RenderManager.Layers layer = RenderManager.Layers.Transparency;

        #endregion
        #region Particle System Constructor

        /// <summary>
        /// Constructor sets up the common parts of the particle system.
        /// </summary>
        /// <param name="assetName">Physical name of the particle definition file</param>
        /// <param name="pool">Resource pool group for management</param>
        public ParticleSystem(string assetName, string pool)
        {  
            ResourcePool = pool;
            this.assetName = assetName;
            ExecuteRenderCommandDelegate = OnExecuteRenderCommand;
        }
        #endregion
        #region Particle System Initialize and Load

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            sasParticles = Engine.Instance.ParticlesManager.Load(assetName, contentManager);
            // Returning false leaves the particle array and buffers unallocated.
            if (sasParticles == null)
            {
                return false;
            }

            lock (Engine.ResourceLock)
            {
                // Create a dynamic vertex buffer.
                particles = new ParticleVertex[sasParticles.Settings.MaxParticles];

                // Create the particle vertex and index buffers.
                vertexDeclaration = new VertexDeclaration(graphics, ParticleVertex.VertexElements);
                // Byte size is stride times slot count. For example, a 32-byte vertex with 1000
                // slots needs 32000 bytes.
                int BufferSize = ParticleVertex.SizeInBytes * particles.Length;
                vertexBuffer = new DynamicVertexBuffer(graphics, BufferSize, BufferUsage.WriteOnly | BufferUsage.Points);
            }

            return true;
        }

        #endregion


        #region Particle System Update Method

        /// <summary>
        /// Updates the particle system.
        /// </summary>
        public void Update(float elapsedTime)
        {
            currentTime += elapsedTime;

            // Retire must run before free. Particles retired this frame get stamped, and
            // FreeRetiredParticles stops at the updated firstActive.
            RetireActiveParticles();

            FreeRetiredParticles();

            // If we let our timer go on increasing for ever, it would eventually
            // run out of floating point precision, at which point the particles
            // would render incorrectly. An easy way to prevent this is to notice
            // that the time value doesn't matter when no particles are being drawn,
            // so we can reset it back to zero any time the active queue is empty.

            if (firstActiveParticle == firstFreeParticle)
            {
                // The reset only happens when both the active and pending regions are empty, so no
                // stored emission time refers to the old clock.
                currentTime = 0;
            }

            // drawCounter is reset only when no retired particle holds a stamp taken from it.
            // Otherwise their ages would go negative and freeing would be delayed.
            if (firstRetiredParticle == firstActiveParticle)
            {
                drawCounter = 0;
            }
        }

        /// <summary>
        /// Helper for checking when active particles have reached the end of
        /// their life. It moves old particles from the active area of the queue
        /// to the retired section.
        /// </summary>
        private void RetireActiveParticles()
        {
            float particleDuration = sasParticles.Settings.Duration;

            while (firstActiveParticle != firstNewParticle)
            {
                // Is this particle old enough to retire?
                float particleAge = currentTime - particles[firstActiveParticle].Time;

                // Particles sit in emission order, so the first one that is still young ends the
                // scan.
                if (particleAge < particleDuration)
                {
                    break;
                }

                // From here on, Time holds the draw count at retirement instead of an emission
                // time.
                particles[firstActiveParticle].Time = drawCounter;

                firstActiveParticle++;

                if (firstActiveParticle >= particles.Length)
                {
                    firstActiveParticle = 0;
                }
            }
        }

        /// <summary>
        /// Helper for checking when retired particles have been kept around long
        /// enough that we can be sure the GPU is no longer using them. It moves
        /// old particles from the retired area of the queue to the free section.
        /// </summary>
        private void FreeRetiredParticles()
        {
            while (firstRetiredParticle != firstActiveParticle)
            {
                // Has this particle been unused long enough that
                // the GPU is sure to be finished with it?
                int age = drawCounter - (int)particles[firstRetiredParticle].Time;

                // The GPU is never supposed to get more than two frames behind the CPU.
                // We add one to that to allow for some extra safety.
                if (age < 3)
                {
                    break;
                }

                // Move the particle from the retired area to the free area.
                firstRetiredParticle++;

                if (firstRetiredParticle >= particles.Length)
                {
                    firstRetiredParticle = 0;
                }
            }
        }

        #endregion
        #region OnExecuteRenderCommand
        /// <summary>
        /// Event handler for the render command
        /// </summary>
        public void OnExecuteRenderCommand(SASMaterial material)
        {
            // Set the effect's current time, so it can animate the particles.
            material.Effect.Parameters["CurrentTime"].SetFloatValue(ref currentTime);
            // Fire material preparation event
            if (OnPrepareMaterial != null) { OnPrepareMaterial(this, material); }
        }
        #endregion
        #region Particle System Draw Method
        /// <summary>
        /// Draws the particle system.
        /// </summary>
        public void Render(ref Matrix worldMatrix, GraphicsDevice device)
        {
            // After content loss the whole array is uploaded again, free and retired slots
            // included.
            if (vertexBuffer.IsContentLost)
            {
                vertexBuffer.SetData(particles);
            }
            // If there are any particles waiting in the newly added queue,
            // we'd better upload them to the GPU ready for drawing.
            if (firstNewParticle != firstFreeParticle)
            {
                AddNewParticlesToVertexBuffer();
            }

            // If there are any active particles, draw them now!
            if (firstActiveParticle != firstFreeParticle)
            {
                RenderManager RManager = Engine.Instance.RenderManager;
                // With 100 slots, active at 90 and free at 10, the range wraps. It is drawn as
                // 90..99 (10 vertices) and 0..9 (10 vertices).
                if (firstActiveParticle < firstFreeParticle)
                {
                    // If the active particles are all in one consecutive range,
                    // we can draw them all in a single call.
                    RenderCommand command = Engine.Instance.RenderManager.
                        BuildRenderCommand(this, firstActiveParticle, firstFreeParticle - firstActiveParticle, ref worldMatrix, sasParticles);
                    command.OnExecuteCommand += ExecuteRenderCommandDelegate;
                    RManager.AddCommand(command, layer);
                }
                else
                {
                    // If the active particle range wraps past the end of the queue
                    // back to the start, we must split them over two draw calls.
                    RenderCommand command = Engine.Instance.RenderManager.
                        BuildRenderCommand(this, firstActiveParticle, particles.Length - firstActiveParticle, ref worldMatrix, sasParticles);

                    command.OnExecuteCommand += ExecuteRenderCommandDelegate;
                    RManager.AddCommand(command, layer);

                    // When firstFree is 0 the range ends exactly at the array end, and a second
                    // call would draw nothing.
                    if (firstFreeParticle > 0)
                    {
                        RenderCommand command2 = Engine.Instance.RenderManager.
                            BuildRenderCommand(this, 0, firstFreeParticle, ref worldMatrix, sasParticles);

                        command2.OnExecuteCommand += ExecuteRenderCommandDelegate;
                        RManager.AddCommand(command2, layer);
                    }
                }
            }

            // This runs on every Render call, even when nothing is drawn, so retirement ages keep
            // advancing.
            drawCounter++;
        }
        #endregion
        #region Particle System UploadParticlesToGPU Method
        /// <summary>
        /// Helper for uploading new particles from our managed
        /// array to the GPU vertex buffer.
        /// </summary>
        private void AddNewParticlesToVertexBuffer()
        {
            int stride = ParticleVertex.SizeInBytes;

            // NoOverwrite is used because only the new region is written. Slots reach that region
            // only after sitting retired for at least three Render calls.
            if (firstNewParticle < firstFreeParticle)
            {
                // If the new particles are all in one consecutive range,
                // we can upload them all in a single call.
                vertexBuffer.SetData(firstNewParticle * stride, particles,
                                              firstNewParticle,
                                              firstFreeParticle - firstNewParticle,
                                              stride, SetDataOptions.NoOverwrite);
            }
            else
            {
                // If the new particle range wraps past the end of the queue
                // back to the start, we must split them over two upload calls.
                vertexBuffer.SetData(firstNewParticle * stride, particles,
                                              firstNewParticle,
                                              particles.Length - firstNewParticle,
                                              stride, SetDataOptions.NoOverwrite);

                if (firstFreeParticle > 0)
                {
                    vertexBuffer.SetData(0, particles,
                                                  0, firstFreeParticle,
                                                         stride, SetDataOptions.NoOverwrite);
                }
            }
            // Move the particles we just uploaded from the new queue to the active queue.
            firstNewParticle = firstFreeParticle;
        }
        #endregion
        #region Particle System AddParticle Method

        /// <summary>
        /// Adds a new particle to the system.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            // Figure out where in the circular queue to allocate the new particle.
            int nextFreeParticle = firstFreeParticle + 1;

            // Wrap around to the start of the ring.
            if (nextFreeParticle >= particles.Length)
            {
                nextFreeParticle = 0;
            }

            // If there are no free particles, we just have to give up.
            if (nextFreeParticle == firstRetiredParticle)
            {
                // Taking this slot would make firstFree equal firstRetired, which reads as an
                // empty free region. The particle is silently dropped instead.
                return;
            }

            velocity *= sasParticles.Settings.EmitterVelocitySensitivity;
            // Next(255) returns 0..254, so no channel ever gets 255. The single static generator
            // is shared by every particle system.
            Color random = new Color((byte)ParticleSystem.Random.Next(255),
                                                      (byte)ParticleSystem.Random.Next(255),
                                                      (byte)ParticleSystem.Random.Next(255),
                                                      (byte)ParticleSystem.Random.Next(255));
                                   
            // Fill in the particle vertex structure.
            particles[firstFreeParticle].Position = position;
            particles[firstFreeParticle].Velocity = velocity;
            particles[firstFreeParticle].Random = random;
            // The emission time is on the same clock that is sent to the effect as CurrentTime.
            particles[firstFreeParticle].Time = currentTime;

            firstFreeParticle = nextFreeParticle;
        }

        #endregion

    }
}
