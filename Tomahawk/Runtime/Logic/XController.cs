using System;

using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// Base class of controllers.
    /// </summary>
    public abstract class XController : XObject
    {
        /// <summary>
        /// This stays null until ControlledPawn is set, and a subclass decides what sending a
        /// command does while it is null.
        /// </summary>
        XPawn controlledPawn = null;

        /// <summary>
        /// Sends a command to the controlled pawn.
        /// </summary>
        /// <param name="command">The command to send.</param>
        public abstract void SendCommand(XPawn.PawnCommand command);

        /// <summary>
        /// The pawn controlled by this controller.
        /// </summary>
        public XPawn ControlledPawn
        {
            get { return controlledPawn; }
            set { controlledPawn = value; }
        }

        /// <summary>
        /// Exception thrown to indicate the controller has no pawn attached and can not send commands.
        /// </summary>
        public class NoPawnAsignedException : XObject.LogicException
        {
            /// <summary>
            /// The message names the runtime type of the command, so a subclass of PawnCommand is
            /// reported under its own name.
            /// </summary>
            public NoPawnAsignedException(XPawn.PawnCommand command)
                : base("The controller has no pawn assigned to pass on the given command: " + command.GetType().FullName, null)
            {}
        }
    }
}
