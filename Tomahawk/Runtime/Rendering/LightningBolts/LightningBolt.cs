using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Resources.LightningBolts;
using Tomahawk.Runtime.Rendering.Interfaces;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Objects;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Rendering.LightningBolts
{
    /// <summary>
    /// A lightning bolt between two points in the scene node's space. Its shape is a set of
    /// segments made by subdividing the straight line from Source to Destination as the descriptor's
    /// Topology says, made anew AnimationFramerate times per second. Each segment is drawn as a
    /// quad of the segment's width that faces the camera.
    /// </summary>
    public class LightningBolt : Entity, IRenderable
    {
        /// <summary>
        /// One straight piece of the bolt.
        /// </summary>
        private struct Segment
        {
            public Vector3 start;
            public Vector3 end;
            public float width;

            public Segment(Vector3 start, Vector3 end, float width)
            {
                this.start = start;
                this.end = end;
                this.width = width;
            }
        }

        #region Fields

        private static Random random = new Random();

        private string settings;
        private LightningDescriptor descriptor;
        private SASLightningBolt material;

        private Vector3 source;
        private Vector3 destination;
        private Vector3 cameraForward;
        private bool enabled = true;

        private List<Segment> segments = new List<Segment>();
        private LightningVertex[] vertices;
        private DynamicVertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private VertexDeclaration vertexDeclaration;

        /// <summary>
        /// Seconds since the shape was last made.
        /// </summary>
        private float animationTime;
        private bool shapeDirty = true;
        private RenderManager.Layers layer = RenderManager.Layers.Transparency;

        #endregion

        #region Properties

        public Vector3 Source
        {
            get { return this.source; }
            set { this.source = value; this.shapeDirty = true; }
        }

        public Vector3 Destination
        {
            get { return this.destination; }
            set { this.destination = value; this.shapeDirty = true; }
        }

        /// <summary>
        /// The camera's view direction in the scene node's space; the quads face it.
        /// </summary>
        public Vector3 CameraForward
        {
            get { return this.cameraForward; }
            set { this.cameraForward = value; }
        }

        /// <summary>
        /// A disabled bolt is not drawn.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public VertexBuffer VertexBuffer { get { return this.vertexBuffer; } }

        public IndexBuffer IndexBuffer { get { return this.indexBuffer; } }

        public VertexDeclaration VertexDeclaration { get { return this.vertexDeclaration; } }

        #endregion

        /// <summary>
        /// The settings name the descriptor's XML file, read through SerialBoost.
        /// </summary>
        public LightningBolt(Vector3 source, Vector3 destination, Vector3 cameraForward, string settings, string pool)
        {
            this.ResourcePool = pool;
            this.source = source;
            this.destination = destination;
            this.cameraForward = cameraForward;
            this.settings = settings;
        }

        /// <summary>
        /// Reads the descriptor, builds the material and makes buffers big enough for the most
        /// segments the topology can give.
        /// </summary>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.descriptor = (LightningDescriptor)SerialBoost.Instance.Deserialize(typeof(LightningDescriptor), this.settings);
            if (this.descriptor == null)
                return false;

            SASEffect effect = new SASEffect();
            effect.Initialize(SASLightningBolt.EffectFile, contentManager);
            this.material = new SASLightningBolt(effect, this.descriptor);

            // Colours go to the shader when it has parameters for them.
            SASParameter interior = effect.Parameters["InteriorColor"];
            if (interior != null)
            {
                Color color = this.descriptor.InteriorColor;
                interior.SetColorValue(ref color);
            }
            SASParameter exterior = effect.Parameters["ExteriorColor"];
            if (exterior != null)
            {
                Color color = this.descriptor.ExteriorColor;
                exterior.SetColorValue(ref color);
            }

            // A Jitter step doubles the segments; a JitterAndFork step also adds a fork to each.
            int maxSegments = 1;
            foreach (LightningSubdivisionOp op in this.descriptor.Topology)
            {
                maxSegments *= (op == LightningSubdivisionOp.JitterAndFork) ? 3 : 2;
            }

            int[] indices = new int[maxSegments * 6];
            for (int i = 0; i < maxSegments; i++)
            {
                // Two triangles per quad: (start-, start+, end-) and (start+, end+, end-).
                indices[i * 6 + 0] = i * 4 + 0;
                indices[i * 6 + 1] = i * 4 + 1;
                indices[i * 6 + 2] = i * 4 + 2;
                indices[i * 6 + 3] = i * 4 + 1;
                indices[i * 6 + 4] = i * 4 + 3;
                indices[i * 6 + 5] = i * 4 + 2;
            }

            this.vertices = new LightningVertex[maxSegments * 4];
            this.segments.Capacity = maxSegments;

            lock (Engine.ResourceLock)
            {
                this.vertexDeclaration = new VertexDeclaration(graphics, LightningVertex.VertexElements);
                this.vertexBuffer = new DynamicVertexBuffer(graphics, LightningVertex.SizeInBytes * this.vertices.Length, BufferUsage.WriteOnly);
                this.indexBuffer = new IndexBuffer(graphics, typeof(int), indices.Length, BufferUsage.WriteOnly);
                this.indexBuffer.SetData<int>(indices, 0, indices.Length);
            }

            this.shapeDirty = true;
            return true;
        }

        /// <summary>
        /// Makes a new shape when the end points moved or the animation frame is over, then turns
        /// the quads towards the camera and uploads them.
        /// </summary>
        public void Update(float elapsedTime)
        {
            this.animationTime += elapsedTime;
            float framerate = this.descriptor.AnimationFramerate;
            if (this.shapeDirty || (framerate > 0 && this.animationTime >= 1.0f / framerate))
            {
                this.GenerateShape();
                this.animationTime = 0;
                this.shapeDirty = false;
            }

            for (int i = 0; i < this.segments.Count; i++)
            {
                Segment segment = this.segments[i];
                Vector3 side = this.Sideways(segment.end - segment.start) * (segment.width * 0.5f);

                // U runs along the segment, V across it; the gradient goes from -1 at one edge to
                // 1 at the other, 0 being the centre line.
                this.vertices[i * 4 + 0] = MakeVertex(segment.start - side, 0, 0, -1);
                this.vertices[i * 4 + 1] = MakeVertex(segment.start + side, 0, 1, 1);
                this.vertices[i * 4 + 2] = MakeVertex(segment.end - side, 1, 0, -1);
                this.vertices[i * 4 + 3] = MakeVertex(segment.end + side, 1, 1, 1);
            }

            if (this.segments.Count > 0)
            {
                this.vertexBuffer.SetData<LightningVertex>(this.vertices, 0, this.segments.Count * 4);
            }
        }

        /// <summary>
        /// Queues the bolt when it is enabled and its material has a technique for the current
        /// render group.
        /// </summary>
        public void Render(ref Matrix worldMatrix, GraphicsDevice device)
        {
            if (!this.enabled || this.segments.Count == 0 ||
                !this.material.Effect.IsTechniqueAvailable(SASEffect.currentRenderGroup))
                return;

            RenderManager renderManager = Engine.Instance.RenderManager;
            RenderCommand command = renderManager.BuildRenderCommand(this, this.segments.Count * 4, this.segments.Count * 2, ref worldMatrix, this.material);
            renderManager.AddCommand(command, this.layer);
        }

        /// <summary>
        /// Starts from the straight line and applies every subdivision step: each segment is split
        /// at SubdivisionFraction and the new joint moved sideways by up to JitterDeviation of the
        /// segment's length, the deviation shrinking by JitterDecayRate per step. A JitterAndFork
        /// step also adds a thinner fork leaving the joint towards the segment's end.
        /// </summary>
        private void GenerateShape()
        {
            LightningDescriptor desc = this.descriptor;
            this.segments.Clear();
            this.segments.Add(new Segment(this.source, this.destination, desc.Width));

            float deviation = desc.JitterDeviation;
            foreach (LightningSubdivisionOp op in desc.Topology)
            {
                int count = this.segments.Count;
                for (int i = 0; i < count; i++)
                {
                    Segment segment = this.segments[i];
                    Vector3 direction = segment.end - segment.start;
                    float length = direction.Length();
                    Vector3 across = this.Sideways(direction);

                    Vector3 joint = segment.start + direction * desc.SubdivisionFraction +
                        across * (RandomSigned() * deviation * length);

                    this.segments[i] = new Segment(segment.start, joint, segment.width);
                    this.segments.Add(new Segment(joint, segment.end, segment.width));

                    if (op == LightningSubdivisionOp.JitterAndFork)
                    {
                        Vector3 forkDirection = (segment.end - joint) +
                            across * (RandomSigned() * deviation * length);
                        float forkLength = forkDirection.Length();
                        if (forkLength > 0)
                        {
                            forkDirection = forkDirection * (desc.ForkLengthPercentage * length / forkLength);
                        }
                        this.segments.Add(new Segment(joint, joint + forkDirection, segment.width * desc.ForkDecayRate));
                    }
                }
                deviation *= desc.JitterDecayRate;
            }
        }

        /// <summary>
        /// Unit vector across the direction, in the plane facing the camera; zero when the
        /// direction is zero.
        /// </summary>
        private Vector3 Sideways(Vector3 direction)
        {
            Vector3 side;
            Vector3.Cross(ref direction, ref this.cameraForward, out side);
            if (side.Length() < 1e-6f)
            {
                // Looking along the bolt: any direction across it will do.
                Vector3 up = Vector3.UnitY;
                Vector3.Cross(ref direction, ref up, out side);
                if (side.Length() < 1e-6f)
                {
                    Vector3 right = Vector3.UnitX;
                    Vector3.Cross(ref direction, ref right, out side);
                }
            }
            if (side.Length() > 0)
            {
                side.Normalize();
            }
            return side;
        }

        private static float RandomSigned()
        {
            return (float)(random.NextDouble() * 2.0 - 1.0);
        }

        private static LightningVertex MakeVertex(Vector3 position, float u, float v, float gradient)
        {
            LightningVertex vertex;
            vertex.Position = position;
            vertex.TextureCoordinates = new Vector2(u, v);
            vertex.ColorGradient = new Vector2(gradient, u);
            return vertex;
        }
    }
}
