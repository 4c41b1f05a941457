/*
 * A unit quad centred at the origin in the XY plane, drawn with a SAS material. The constructor
 * copies the definition. OnLoad loads the material and any named texture maps, then builds vertex
 * and index buffers in one of two layouts. Render does not draw; it queues a render command with
 * the RenderManager on the quad's layer, and only if the material's effect has a technique for the
 * current render group. When that command executes, it calls OnExecuteRenderCommand, which raises
 * OnPrepareMaterial so subscribers can adjust the material.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Rendering.Materials;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Runtime.Rendering.Interfaces;

namespace Tomahawk.Runtime.Rendering.Objects
{
    public class MaterialQuad : MaterialEntity, IRenderable
    {
        /// <summary>
        /// Chooses which vertex struct and declaration OnLoad builds.
        /// </summary>
        public enum QuadVertexFormat
        {
            PositionTexture, PositionTextureNormal
        };

        private MaterialQuadDefinition materialDefinition;
        /// <summary>
        /// Holds content names passed to the content manager; OnLoad skips any map name that is
        /// null or empty.
        /// </summary>
        public class MaterialQuadDefinition
        {
            public string materialName;
            public string diffuseMapName;
            public string normalMapName;
            public string specularMapName;
            public string environmentMapName;
            public string lightMapName;

            public QuadVertexFormat format = QuadVertexFormat.PositionTextureNormal;
        }

        public struct QuadVertexPositionTexture
        {
            /// <summary>
            /// Two Vector3 fields of 12 bytes each give 24 bytes.
            /// </summary>
            public static int SizeInBytes { get { return 24; } }

            public Vector3 Position;
            public Vector3 UVW;

            public QuadVertexPositionTexture(Vector3 pos, Vector3 uvw)
            {
                Position = pos;
                UVW = uvw;
            }

            public static readonly VertexElement[] VertexElements = new[]
            {
                new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
                new VertexElement(0, 12, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0)                            
            };
        }

        public struct QuadVertexPositionTextureNormal
        {
            /// <summary>
            /// Five Vector3 fields of 12 bytes each give 60 bytes.
            /// </summary>
            public static int SizeInBytes { get { return 60; } }

            public Vector3 Position;
            public Vector3 UVW;
            public Vector3 Normal;
            public Vector3 Tangent;
            public Vector3 Binormal;

            public QuadVertexPositionTextureNormal(Vector3 pos, Vector3 uvw, Vector3 normal, Vector3 tangent, Vector3 binormal)
            {
                Position = pos;
                UVW = uvw;
                Normal = normal;
                Tangent = tangent;
                Binormal = binormal;
            }

            /// <summary>
            /// Offsets step by 12 bytes in the same order as the struct fields: position 0, texture
            /// 12, normal 24, tangent 36, binormal 48.
            /// </summary>
            public static readonly VertexElement[] VertexElements = new[]
            {
                new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
                new VertexElement(0, 12, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0),                
                new VertexElement(0, 24, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Normal, 0),
                new VertexElement(0, 36, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Tangent, 0),
                new VertexElement(0, 48, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Binormal, 0),
            };
        }

        private VertexBuffer myVertices;
        public VertexBuffer Vertices
        {
            get
            {
                return myVertices;
            }
        }

        private IndexBuffer myIndices;
        public IndexBuffer Indices
        {
            get
            {
                return myIndices;
            }
        }

        private VertexDeclaration declaration;
        public VertexDeclaration Declaration
        {
            get
            {
                return declaration;
            }
        }

        protected SASMaterial material;
        /// <summary>
        /// The constructor overwrites this default with its layer argument.
        /// </summary>
        protected RenderManager.Layers layer = RenderManager.Layers.Standard;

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

        /// <summary>
        /// Returns the diffuse texture width in pixels as a float. It returns 0 when the material
        /// is not loaded yet or when the diffuse map is null or not a Texture2D.
        /// </summary>
        public float DiffuseMapWidth
        {
            get
            {
                if (material != null)
                {
                    Texture2D diffuseTexture = material.DiffuseMap as Texture2D;
                    if (diffuseTexture != null) return diffuseTexture.Width;
                }
                return 0f;
            }
        }

        /// <summary>
        /// Same rules as DiffuseMapWidth, but for the height.
        /// </summary>
        public float DiffuseMapHeight
        {
            get
            {
                if (material != null)
                {
                    Texture2D diffuseTexture = material.DiffuseMap as Texture2D;
                    if (diffuseTexture != null) return diffuseTexture.Height;
                }
                return 0f;
            }
        }

        /// <summary>
        /// Created once in the constructor, so the same delegate instance is attached to every
        /// render command that Render builds.
        /// </summary>
        private RenderCommand.ExecuteCommandDelegate ExecuteRenderCommandDelegate;

        public MaterialQuad(RenderManager.Layers layer, MaterialQuadDefinition materialDefinition, string pool)
        {
            this.ResourcePool = pool;
            this.layer = layer;

            this.ExecuteRenderCommandDelegate = new RenderCommand.ExecuteCommandDelegate(OnExecuteRenderCommand);
            // Copies every field, so later changes to the caller's definition object do not affect
            // what OnLoad loads.
            this.materialDefinition = new MaterialQuadDefinition()
            {
                format = materialDefinition.format,
                materialName = materialDefinition.materialName,
                diffuseMapName = materialDefinition.diffuseMapName,
                normalMapName = materialDefinition.normalMapName,
                specularMapName = materialDefinition.specularMapName,
                environmentMapName = materialDefinition.environmentMapName,
                lightMapName = materialDefinition.lightMapName
            };
        }
        
        /// <summary>
        /// Order matters: the material is loaded first because the texture maps are assigned onto
        /// it. The buffers are built afterwards under the engine resource lock. This method either
        /// returns true or throws.
        /// </summary>
        protected override bool OnLoad(GraphicsDevice graphics, Microsoft.Xna.Framework.Content.ContentManager contentManager)
        {
            material = Engine.Instance.MaterialManager.Load<SASEffect>(materialDefinition.materialName, contentManager);

            // A material name that the material manager cannot resolve stops loading before any
            // textures or buffers are created.
            if (material == null) throw new Exception("The mesh references an invalid material");

            // Each map is replaced only when its name is non-empty; otherwise the material keeps
            // whatever map it already had.
            if (materialDefinition.diffuseMapName != null && materialDefinition.diffuseMapName != "")
            {
                material.DiffuseMap = contentManager.Load<Texture>(materialDefinition.diffuseMapName);
            }
            if (materialDefinition.normalMapName != null && materialDefinition.normalMapName != "")
            {
                material.NormalMap = contentManager.Load<Texture>(materialDefinition.normalMapName);
            }
            if (materialDefinition.specularMapName != null && materialDefinition.specularMapName != "")
            {
                material.SpecularMap = contentManager.Load<Texture>(materialDefinition.specularMapName);
            }
            if (materialDefinition.environmentMapName != null && materialDefinition.environmentMapName != "")
            {
                material.EnvironmentMap = contentManager.Load<Texture>(materialDefinition.environmentMapName);
            }
            if (materialDefinition.lightMapName != null && materialDefinition.lightMapName != "")
            {
                material.LightMap = contentManager.Load<Texture>(materialDefinition.lightMapName);
            }

            // Buffer and declaration creation is serialised with any other code that takes
            // Engine.ResourceLock.
            lock (Engine.ResourceLock)
            {
                switch (materialDefinition.format)
                {
                    case QuadVertexFormat.PositionTexture:
                        // Corners are top-left, top-right, bottom-left, bottom-right. V grows
                        // downward as Y goes from 0.5 to -0.5, so the texture appears upright with
                        // Y pointing up.
                        QuadVertexPositionTexture[] pveVertices = new QuadVertexPositionTexture[]
                        {
                            new QuadVertexPositionTexture() { Position = new Vector3(-0.5f, 0.5f, 0), UVW = new Vector3(0, 0, 0) },
                            new QuadVertexPositionTexture() { Position = new Vector3(0.5f, 0.5f, 0), UVW = new Vector3(1, 0, 0) },
                            new QuadVertexPositionTexture() { Position = new Vector3(-0.5f, -0.5f, 0), UVW = new Vector3(0, 1, 0) },
                            new QuadVertexPositionTexture() { Position = new Vector3(0.5f, -0.5f, 0), UVW = new Vector3(1, 1, 0) },
                        };

                        // WriteOnly suits a buffer that is filled once and never read back.
                        myVertices = new VertexBuffer(graphics, typeof(QuadVertexPositionTexture), 4, BufferUsage.WriteOnly);
                        myVertices.SetData<QuadVertexPositionTexture>(pveVertices, 0, 4);

                        declaration = new VertexDeclaration(graphics, QuadVertexPositionTexture.VertexElements);
                        break;
                    case QuadVertexFormat.PositionTextureNormal:
                        // Every vertex has normal +Z, tangent +X (the direction U grows) and
                        // binormal +Y, which together give a flat tangent frame for normal
                        // mapping.
                        QuadVertexPositionTextureNormal[] pvneVertices = new QuadVertexPositionTextureNormal[]
                        {
                            new QuadVertexPositionTextureNormal() { Position = new Vector3(-0.5f, 0.5f, 0), UVW = new Vector3(0, 0, 0), Normal = new Vector3(0, 0, 1), Tangent = new Vector3(1, 0, 0), Binormal = new Vector3(0, 1, 0) },
                            new QuadVertexPositionTextureNormal() { Position = new Vector3(0.5f, 0.5f, 0), UVW = new Vector3(1, 0, 0), Normal = new Vector3(0, 0, 1), Tangent = new Vector3(1, 0, 0), Binormal = new Vector3(0, 1, 0) },
                            new QuadVertexPositionTextureNormal() { Position = new Vector3(-0.5f, -0.5f, 0), UVW = new Vector3(0, 1, 0), Normal = new Vector3(0, 0, 1), Tangent = new Vector3(1, 0, 0), Binormal = new Vector3(0, 1, 0) },
                            new QuadVertexPositionTextureNormal() { Position = new Vector3(0.5f, -0.5f, 0), UVW = new Vector3(1, 1, 0), Normal = new Vector3(0, 0, 1), Tangent = new Vector3(1, 0, 0), Binormal = new Vector3(0, 1, 0) },
                        };

                        myVertices = new VertexBuffer(graphics, typeof(QuadVertexPositionTextureNormal), 4, BufferUsage.WriteOnly);
                        myVertices.SetData<QuadVertexPositionTextureNormal>(pvneVertices, 0, 4);

                        declaration = new VertexDeclaration(graphics, QuadVertexPositionTextureNormal.VertexElements);
                        break;
                    // Reached only if the format holds a value outside the enum, for example an
                    // out-of-range cast.
                    default:
                        throw new Exception("Invalid vertex format for quad");
                }

                // Triangles 0,1,2 (top-left, top-right, bottom-left) and 1,3,2 (top-right,
                // bottom-right, bottom-left) share the 1–2 diagonal. The indices are 32-bit, and
                // the buffer below is typed int to match.
                int[] ib = new int[] { 0, 1, 2, 1, 3, 2 };

                myIndices = new IndexBuffer(graphics, typeof(int), 6, BufferUsage.WriteOnly);
                myIndices.SetData<int>(ib, 0, 6);            
            }

            return true;
        }

        /// <summary>
        /// Runs when a queued render command executes. It forwards the command's material, with
        /// this quad as the source, to OnPrepareMaterial subscribers.
        /// </summary>
        public void OnExecuteRenderCommand(SASMaterial material)
        {
            RaiseOnPrepareMaterial(this, material);
        }

        /// <summary>
        /// The material is read without a null check, so Render needs OnLoad to have run first. The
        /// world matrix is passed by reference into the render command.
        /// </summary>
        public void Render(ref Matrix worldMatrix, GraphicsDevice myDevice)
        {
            // Queues nothing when the effect has no technique for the active render group.
            if (material.Effect.IsTechniqueAvailable(SASEffect.currentRenderGroup))
            {
                RenderManager renderManager = Engine.Instance.RenderManager;
                RenderCommand renderCommand = Engine.Instance.RenderManager.BuildRenderCommand(this, ref worldMatrix, material);

                // The callback is attached before the command is added, so it is in place whenever
                // the manager executes the command.
                renderCommand.OnExecuteCommand += ExecuteRenderCommandDelegate;

                renderManager.AddCommand(renderCommand, layer);
            }
        }
    }
}
