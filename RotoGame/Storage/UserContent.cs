using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage
{
    /// <summary>
    /// The puzzles the player has made or received, and their high scores.
    /// </summary>
    public class UserContent
    {
        public int Version;
        public SerializableList<UserCreatedPuzzle> UserCreatedPuzzles;
        public Highscores HighScores;
    }

    /// <summary>
    /// A puzzle made by a user, and the file it is kept in.
    /// </summary>
    public class UserCreatedPuzzle
    {
        public string PuzzleId;
        public bool Solved;
        public bool Deleted;
        public bool Shared;
        public string Author;
        public string Title;
        public string Description;
        public string FileName;
    }
}
