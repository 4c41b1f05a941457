namespace Tomahawk.Runtime.Debug.Exceptions
{
    /// <summary>
    /// How serious an engine exception is. Only Critical ones get past the world update loop.
    /// </summary>
    public enum ExceptionSeverity
    {
        Warning,
        Error,
        Critical
    }
}
