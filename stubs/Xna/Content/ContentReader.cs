// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Content.ContentReader).
using System.IO;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Reads one asset file; the content type readers read from it (or from its BaseStream).
    /// </summary>
    public sealed class ContentReader : BinaryReader
    {
        internal ContentReader(Stream input)
            : base(input)
        {
        }
    }
}
