using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage
{
    /// <summary>
    /// The high scores, one entry per stage and author.
    /// </summary>
    public class Highscores
    {
        public class HighscoreEntry
        {
            public string StageId;
            public string Author;
            public int Score;
        }

        public SerializableList<HighscoreEntry> Entries;
    }
}
