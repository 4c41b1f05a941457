using RotoGame.Storage.Puzzle;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.PuzzleGame.RestartHints
{
    /// <summary>
    /// Base of the conditions on the board that bring up the hint to restart the puzzle. RuleAnd
    /// and RuleOr join them into a tree.
    /// </summary>
    public abstract class RestartHint
    {
        public bool forceGenerateBS;
    }

    /// <summary>
    /// Holds when all of its rules hold.
    /// </summary>
    public class RuleAnd : RestartHint
    {
        public SerializableList<RestartHint> Rules;
    }

    /// <summary>
    /// Holds when any of its rules holds.
    /// </summary>
    public class RuleOr : RestartHint
    {
        public SerializableList<RestartHint> Rules;
    }

    /// <summary>
    /// A condition on the black pieces left on the board. Has no data of its own.
    /// </summary>
    public class BlackPiecesRemaining : RestartHint
    {
    }

    /// <summary>
    /// Counts the pieces in an area of the board, of a colour and type when UseColor and UseType
    /// say so, against the less-than, more-than and exact counts whose Use flag is set.
    /// </summary>
    public class PiecesInArea : RestartHint
    {
        /// <summary>
        /// The board cells from X1, Y1 to X2, Y2.
        /// </summary>
        public struct Area
        {
            public int X1;
            public int X2;
            public int Y1;
            public int Y2;
        }

        public Area BoardArea;
        public Challenge.BrickColors Color;
        public bool UseColor;
        public Challenge.BrickTypes Type;
        public bool UseType;
        public int LessThan;
        public bool UseLessThan;
        public int MoreThan;
        public bool UseMoreThan;
        public int Exact;
        public bool UseExact;
    }
}
