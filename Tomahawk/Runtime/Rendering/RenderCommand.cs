/*
 * Holds one draw call's buffers, material, world matrix and draw-range context, so RenderManager
 * can pool it and queue it per effect. Execute checks that the material has an effect with a
 * current technique and that no set buffer is disposed. It then binds only the device state that
 * differs from the environment's cache, fills the context and hands it to the technique's
 * DrawMesh.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Objects;
using Tomahawk.Runtime.Scene;

namespace Tomahawk.Runtime.Rendering
{
    internal sealed class RenderCommand
    {
        internal SASMaterial material;
        internal VertexBuffer vertexBuffer;
        internal IndexBuffer indexBuffer;
        internal VertexDeclaration vertexDeclaration;
        internal int streamOffset;

        internal Matrix world = Matrix.Identity;
        internal SASScript.Context context = SASScript.Context.EmptyContext;

        public delegate void ExecuteCommandDelegate(SASMaterial material);
        public event ExecuteCommandDelegate OnExecuteCommand;

        private void RaiseOnExecuteCommand(SASMaterial material)
        {
            if (OnExecuteCommand != null)
                OnExecuteCommand(material);
        }

        /// <summary>
        /// Resets references, including event subscribers, before the command returns to the pool;
        /// world and streamOffset are left alone because every builder writes them.
        /// </summary>
        internal void Clear()
        {
            material = null;
            vertexBuffer = null;
            indexBuffer = null;
            vertexDeclaration = null;
            OnExecuteCommand = null;
            context = SASScript.Context.EmptyContext;
        }

        internal bool Execute(SASRenderEnvironment environment, GraphicsDevice device)
        {
            var effect = material != null ? material.Effect : null;
            if (effect == null || effect.CurrentTechnique == null)
                return false;

            // Validate the contents of the command before executing it
            if (indexBuffer != null && indexBuffer.IsDisposed)
                return false;
            if (vertexBuffer != null && vertexBuffer.IsDisposed)
                return false;
            if (vertexDeclaration != null && vertexDeclaration.IsDisposed)
                return false;

            RaiseOnExecuteCommand(material);

            // The cache holds the last bound values, so consecutive commands that share buffers
            // skip redundant device calls. It is reset at the start and end of each
            // ExecuteCommands pass.
            if (indexBuffer != environment.cache.indexBuffer)
            {
                device.Indices = indexBuffer;
                environment.cache.indexBuffer = indexBuffer;
            }

            if (vertexDeclaration != environment.cache.vertexDeclaration)
            {
                device.VertexDeclaration = vertexDeclaration;
                environment.cache.vertexDeclaration = vertexDeclaration;
            }

            if (vertexBuffer != environment.cache.vertexBuffer ||
                streamOffset != environment.cache.streamOffset)
            {
                // The stride is read from stream 0 of the declaration, so a declaration is needed
                // whenever the vertex source changes.
                device.Vertices[0].SetSource(vertexBuffer, streamOffset, vertexDeclaration.GetVertexStrideSize(0));
                environment.cache.vertexBuffer = vertexBuffer;
                environment.cache.streamOffset = streamOffset;
            }

            var sceneEnvironment = Engine.Instance.RenderManager.Environment;

            // The context carries the render manager's scene-wide environment, not the environment
            // passed in, to the technique.
            context.sasEnvironment = sceneEnvironment;
            context.sasEffect = effect;
            context.sasTechnique = effect.CurrentTechnique;
            context.device = device;

            effect.CurrentTechnique.DrawMesh(ref context);
            return true;
        }
    }
}
