using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.PuzzleMode
{
    /// <summary>
    /// A puzzle of puzzle mode: the challenge it plays, and how many puzzles must be solved before
    /// it opens.
    /// </summary>
    public class Puzzle
    {
        public string Challenge;
        public string Title;
        public string Description;
        public int RequiredPuzzles;
    }

    /// <summary>
    /// A group of puzzles, opened by solving RequiredPuzzles puzzles, and maybe locked in the
    /// trial version.
    /// </summary>
    public class PuzzleGroup
    {
        public string Id;
        public string Title;
        public string Description;
        public SerializableList<Puzzle> PuzzleList;
        public int RequiredPuzzles;
        public bool ShowUnlock;
        public bool LockedInTrialMode;
    }

    /// <summary>
    /// A package of puzzle groups and the way its groups are locked.
    /// </summary>
    public class PuzzlePackage
    {
        public enum LockModes
        {
        }

        public string PackageName;
        public SerializableList<PuzzleGroup> PuzzleGroups;
        public LockModes LockMode;
    }
}
