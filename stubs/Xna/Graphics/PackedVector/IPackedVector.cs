// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.PackedVector).
namespace Microsoft.Xna.Framework.Graphics.PackedVector
{
    /// <summary>
    /// A value packed into a fixed number of bits.
    /// </summary>
    public interface IPackedVector
    {
    }
}
