// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Content.ContentTypeReader).
using System;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Reads assets of one type from a content file.
    /// </summary>
    public abstract class ContentTypeReader
    {
        internal abstract object ReadObject(ContentReader input, object existingInstance);
    }

    /// <summary>
    /// Reads assets of type T. Read is virtual: a reader that does not override it cannot read.
    /// </summary>
    public abstract class ContentTypeReader<T> : ContentTypeReader
    {
        internal override object ReadObject(ContentReader input, object existingInstance)
        {
            return this.Read(input, (existingInstance == null) ? default(T) : (T)existingInstance);
        }

        protected virtual T Read(ContentReader input, T existingInstance)
        {
            throw new NotSupportedException(this.GetType().Name + " cannot read " + typeof(T).Name + " assets.");
        }
    }
}
