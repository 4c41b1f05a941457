/*
 * A controller tied to a local player passes each command directly to its controlled pawn and
 * throws NoPawnAsignedException when no pawn is set.
 */
using Tomahawk.Runtime.Player;

using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// A controller controlled by a local player.
    /// </summary>
    public abstract class XLocalController : XController
    {
        protected PlayerManager.Player associatedPlayer = null;
        /// <summary>
        /// Excluded from XML serialization, so a loaded controller starts with no player.
        /// </summary>
        [XmlIgnore]
        public PlayerManager.Player AssociatedPlayer
        {
            get { return associatedPlayer; }
            set { associatedPlayer = value; }
        }

        /// <summary>
        /// Commands are never silently dropped.
        /// </summary>
        public override void SendCommand(XPawn.PawnCommand command)
        {
            if(ControlledPawn != null)
                ControlledPawn.ReceiveCommand(command);
            else
                throw new NoPawnAsignedException(command);
        }
    }
}
