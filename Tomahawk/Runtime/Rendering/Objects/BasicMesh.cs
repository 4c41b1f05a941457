/*
 * Renderable entity that loads a model by asset name when the entity loads, then draws all of that
 * model's meshes.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Rendering.Interfaces;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Runtime.Logic;

namespace Tomahawk.Runtime.Rendering.Objects
{
    public class BasicMesh : Entity, IRenderable
    {
        private string modelAsset = "";
        protected Model meshModel = null;

        public Model Model
        {
            get { return meshModel; }
        }

        public BasicMesh(string ModelAsset)
        {
            modelAsset = ModelAsset;
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // Always reports success; a missing asset surfaces as the content manager's exception
            // instead.
            meshModel = contentManager.Load<Model>(modelAsset);
            return true;
        }
        
        /// <summary>
        /// Needs OnLoad to have run first, as meshModel is null until then; each mesh draws with
        /// the effect settings it already holds.
        /// </summary>
        public void Render(ref Matrix worldMatrix, GraphicsDevice myDevice)
        {
            foreach (ModelMesh mesh in meshModel.Meshes)
            {
                foreach (Effect currentEffect in mesh.Effects)
                {
                }
                mesh.Draw();
            }
        }
    }
}
