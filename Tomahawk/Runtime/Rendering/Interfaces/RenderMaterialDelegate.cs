using Tomahawk.Runtime.Rendering.Materials;

namespace Tomahawk.Runtime.Rendering.Interfaces
{
    /// <summary>
    /// Called right before a material draws source, so its effect parameters can be set.
    /// </summary>
    public delegate void RenderMaterialDelegate(IRenderable source, SASMaterial material);
}
