using System;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Debug.Exceptions
{
    public class XEngineException : Exception
    {
        /// <summary>
        /// The severity to be determined for this exception
        /// </summary>
        private ExceptionSeverity severity;

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>The severity.</value>
        public ExceptionSeverity Severity
        {
            get { return severity; }
            set { severity = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XEngineException"/> class.
        /// </summary>
        /// <param name="severity">The severity to be determined for this exception</param>
        /// <param name="msg">The message.</param>
        /// <param name="innerException">The inner exception (if any)</param>
        public XEngineException(ExceptionSeverity severity, string msg, Exception innerException)
            : base(msg, innerException)
        {
            // Constructing the exception logs it straight away, even if it is never thrown.
            this.severity = severity;

            String stype = "";
            // Red is the default, so any severity outside the three cases logs red with no prefix.
            Color color = Color.Red;
            switch (severity)
            {
                case ExceptionSeverity.Critical:
                    stype = "CRITICAL ERROR: ";
                    break;
                case ExceptionSeverity.Error:
                    stype = "ERROR: ";
                    break;
                case ExceptionSeverity.Warning:
                    stype = "WARNING: ";
                    color = Color.Yellow;
                    break;
            }
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine(stype + msg, color);
        }
    }
}
