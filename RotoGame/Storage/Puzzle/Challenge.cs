using RotoGame.Logic.PuzzleGame.RestartHints;

namespace RotoGame.Storage.Puzzle
{
    /// <summary>
    /// A challenge: the puzzle to solve, the rules it is played under, its hint and the restart
    /// hints that tell when it can no longer be solved.
    /// </summary>
    public class Challenge
    {
        public enum BrickColors
        {
        }

        public enum BrickTypes
        {
        }

        public enum Movements
        {
        }

        public enum TurnsLimitType
        {
        }

        public bool UseOldRotor;
        public string ChallengeName;
        public string Title;
        public string Description;
        public int Version;
        public string Author;
        public Puzzle Puzzle;
        public Rule Rules;
        public string Hint;
        public RuleOr RestartHint;
        public string HelpScene;
    }
}
