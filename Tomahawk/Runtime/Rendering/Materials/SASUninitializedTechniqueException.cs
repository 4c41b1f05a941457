/*
 * An exception type that carries nothing beyond the base Exception defaults.
 */
using System;

namespace Tomahawk.Runtime.Rendering.Materials
{
    public class SASUninitializedTechniqueException : Exception
    {
        public SASUninitializedTechniqueException() : base()
        {
        }
    }
}
