using Tomahawk.Runtime.Logic;

namespace RotoGame.Logic.RotoEditor
{
    // The objects of the puzzle editor. Those with no members of their own save nothing.

    public class BrickObject
    {
    }

    public class EditorCursor
    {
    }

    public class EditorObject
    {
    }

    /// <summary>
    /// Runs the puzzle editor, with the texts of LocalizationPackagePath.
    /// </summary>
    public class EditorManager
    {
        public string LocalizationPackagePath;
    }

    /// <summary>
    /// The player's pawn in the editor. Adds no members of its own.
    /// </summary>
    public class SinglePlayerEditorPawn : XPlayerPawn
    {
        /// <summary>
        /// The editor pawn knows no command type.
        /// </summary>
        protected override void processCommand(PawnCommand command)
        {
            throw new UnknownCommandException(command);
        }
    }
}
