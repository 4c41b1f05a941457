using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic
{
    /// <summary>
    /// The game's code for the social network and the code of each puzzle published there.
    /// </summary>
    public class FBManager
    {
        /// <summary>
        /// The code of one puzzle, by the puzzle's id.
        /// </summary>
        public class FBPuzzle
        {
            public string PuzzleId;
            public string PuzzleFbCode;
        }

        public int FbGameCode;
        public SerializableList<FBPuzzle> PuzzleList;
    }
}
