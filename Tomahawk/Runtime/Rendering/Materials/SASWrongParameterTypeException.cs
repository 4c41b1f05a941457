/*
 * Exception type for a wrong SAS parameter, optionally wrapping the exception that caused it.
 */
using System;

namespace Tomahawk.Runtime.Rendering.Materials
{
  public class SASWrongParameterTypeException : Exception
  {
    public SASWrongParameterTypeException()
    {
    }

    public SASWrongParameterTypeException(Exception inner)
        : base("Wrong SAS parameter", inner)
    {
    }
  }
}
