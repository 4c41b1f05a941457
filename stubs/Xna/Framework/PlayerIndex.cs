// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.PlayerIndex).

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The four controller slots.
    /// </summary>
    public enum PlayerIndex
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3
    }
}
