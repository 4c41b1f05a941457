// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Content.ContentLoadException).
using System;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Thrown when an asset cannot be found or read.
    /// </summary>
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message)
            : base(message)
        {
        }
    }
}
