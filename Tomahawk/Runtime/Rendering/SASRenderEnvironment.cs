/*
 * Carries the per-frame and per-object values that effects read: transforms, timing, material
 * texture maps and three light slots. It also holds an internal cache of the last bound buffers
 * and dirty flags for derived matrices. RenderManager resets the cache around each command pass
 * and marks the per-object matrices dirty before each command.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering
{
    public sealed class SASRenderEnvironment
    {
        /// <summary>
        /// A struct held in a field, so calls such as environment.cache.ResetAll() mutate it in
        /// place; reading it through a property would act on a copy.
        /// </summary>
        internal struct RenderStateCache
        {
            internal struct MatrixCache
            {
                internal bool dirty;
                internal Matrix matrix;
            }

            internal VertexBuffer vertexBuffer;
            internal IndexBuffer indexBuffer;
            internal VertexDeclaration vertexDeclaration;
            internal int streamOffset;
            internal MatrixCache worldView;
            internal MatrixCache viewProjection;
            internal MatrixCache worldViewProjection;
            internal MatrixCache viewInverse;
            internal MatrixCache worldInverse;
            internal MatrixCache worldViewInverse;
            internal MatrixCache worldInverseTranspose;
            internal MatrixCache worldViewInverseTranspose;

            internal void ResetBuffers()
            {
                vertexBuffer = null;
                indexBuffer = null;
                vertexDeclaration = null;
                // -1 cannot equal any real stream offset, so the next command always rebinds its
                // vertex source.
                streamOffset = -1;
            }

            /// <summary>
            /// Only the matrices without a world term are marked here; ResetPerObjectMatrices
            /// covers those built from world.
            /// </summary>
            internal void ResetPerFrameMatrices()
            {
                viewProjection.dirty = true;
                viewInverse.dirty = true;
            }

            internal void ResetPerObjectMatrices()
            {
                worldView.dirty = true;
                worldViewProjection.dirty = true;
                worldInverse.dirty = true;
                worldViewInverse.dirty = true;
                worldInverseTranspose.dirty = true;
                worldViewInverseTranspose.dirty = true;
            }

            internal void ResetAll()
            {
                ResetBuffers();
                ResetPerFrameMatrices();
                ResetPerObjectMatrices();
            }
        }

        public struct LightDefinition
        {
            public Vector4 position;
            public Vector4 direction;
            public Vector4 diffuse;
            public Vector4 specular;
            public Vector4 ambient;
        }

        public Matrix world;
        public Matrix view;
        public Matrix projection;

        public float time = 0;
        public float elapsedTime = 0;

        /// <summary>
        /// Filled from each command's material just before its per-object update.
        /// </summary>
        public Texture DiffuseMap = null;
        public Texture NormalMap = null;
        public Texture SpecularMap = null;
        public Texture EnvironmentMap = null;
        public Texture LightMap = null;

        public LightDefinition light0;
        public LightDefinition light1;
        public LightDefinition light2;

        internal RenderStateCache cache = new RenderStateCache();

        public SASRenderEnvironment()
        {
        }
    }
}
