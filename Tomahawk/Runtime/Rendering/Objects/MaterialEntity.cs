/*
 * Extends Entity with a Model reference and a material-preparation event. A subclass fires the
 * event through RaiseOnPrepareMaterial, passing the renderable and the material to every
 * subscriber.
 */
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Interfaces;

namespace Tomahawk.Runtime.Rendering.Objects
{
    public abstract class MaterialEntity : Entity
    {
        protected Model meshModel;

        public Model Model
        {
            get { return meshModel; }
        }

        private RenderMaterialDelegate mOnPrepareMaterial;
        public event RenderMaterialDelegate OnPrepareMaterial
        {
            // The Synchronized accessors lock on the instance, so handlers added or removed at the
            // same time are not lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mOnPrepareMaterial += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mOnPrepareMaterial -= value;
            }
        }
        protected void RaiseOnPrepareMaterial(IRenderable source, SASMaterial material)
        {
            // With no subscribers this does nothing.
            if (mOnPrepareMaterial != null) mOnPrepareMaterial(source, material);
        }
    }
}
