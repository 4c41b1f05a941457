using Tomahawk.Runtime.Debug.Exceptions;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// Base of the exceptions raised by the UI system; like every engine exception it is logged
    /// to the console when built.
    /// </summary>
    public class UIBaseException : XEngineException
    {
        public UIBaseException(ExceptionSeverity severity, string msg)
            : base(severity, msg, null)
        { }
    }
}
