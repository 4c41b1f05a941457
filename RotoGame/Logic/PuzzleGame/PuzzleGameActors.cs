using Tomahawk.Runtime.Logic;

namespace RotoGame.Logic.PuzzleGame
{
    /// <summary>
    /// A piece on the rotor board. Adds no members of its own.
    /// </summary>
    public class Piece : XActor
    {
    }

    /// <summary>
    /// The rotor: its width, the scale of its pieces and the pause before a puzzle is concluded.
    /// </summary>
    public class Rotor : XActor
    {
        public float rotorWidth;
        public float pieceScale;
        public float PrePuzzleConclusionDuration;
    }

    /// <summary>
    /// The board the rotor turns on. Adds no members of its own.
    /// </summary>
    public class RotorGameBoard : XActor
    {
    }

    /// <summary>
    /// The player's pawn in a puzzle. Adds no members of its own.
    /// </summary>
    public class SinglePlayerPawn : XPlayerPawn
    {
        /// <summary>
        /// The puzzle pawn knows no command type.
        /// </summary>
        protected override void processCommand(PawnCommand command)
        {
            throw new UnknownCommandException(command);
        }
    }
}
