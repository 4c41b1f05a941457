/*
 * Exception type for an uninitialized SAS parameter, optionally wrapping the exception that caused
 * it.
 */
using System;

namespace Tomahawk.Runtime.Rendering.Materials
{
  public class SASUninitializedParameterException : Exception
  {
    public SASUninitializedParameterException()
    {
    }

    public SASUninitializedParameterException(Exception inner)
        : base("Uninitialized SAS parameter", inner)
    {
    }
  }
}
