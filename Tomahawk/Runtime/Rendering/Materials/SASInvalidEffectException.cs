/*
 * Exception type with no message or data of its own.
 */
using System;


using Tomahawk.Runtime.Resources;

namespace Tomahawk.Runtime.Rendering.Materials
{
    public class SASInvalidEffectException : Exception
    {
        public SASInvalidEffectException()
        {
        }
    }
}
