/*
 * An error-severity canvas exception that names the runtime types of a renderer and of a primitive
 * it rejects; both arguments are dereferenced, so neither may be null.
 */
using System;

using Tomahawk.Runtime.Debug.Exceptions;

namespace Tomahawk.Runtime.Canvas
{
    public class InvalidPrimitiveType : CanvasManager.CanvasException
    {
        public InvalidPrimitiveType(ICanvasPrimitiveRenderer renderer, ICanvasPrimitive primitive)
            : base(ExceptionSeverity.Error, String.Format("Invalid primitive type. {0} does not support primitives of type {1}",
            renderer.GetType().Name, primitive.GetType().Name))
        {
        }
    }
}
