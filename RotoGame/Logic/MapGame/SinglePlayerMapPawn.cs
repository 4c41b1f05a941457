using Tomahawk.Runtime.Logic;

namespace RotoGame.Logic.MapGame
{
    /// <summary>
    /// The player's pawn on the map. Adds no members of its own.
    /// </summary>
    public class SinglePlayerMapPawn : XPlayerPawn
    {
        /// <summary>
        /// The map pawn knows no command type.
        /// </summary>
        protected override void processCommand(PawnCommand command)
        {
            throw new UnknownCommandException(command);
        }
    }
}
