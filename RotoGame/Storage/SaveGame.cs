using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage
{
    /// <summary>
    /// A player's progress: the chapter and map reached, the state of the maps, the puzzles
    /// solved and what has been unlocked.
    /// </summary>
    public class SaveGame
    {
        public enum GameChapters
        {
        }

        public enum Artworks
        {
        }

        public enum Medals
        {
        }

        public GameChapters CurrentGameChapter;
        public int Version;
        public SerializableList<PuzzleResult> PuzzleResults;
        public string CurrentMap;
        public SerializableList<MapState> MapStates;
        public string ReentryPoIName;
        public string PendantReveal;
        public string ChallengePlayed;
        public string PuzzleModeState;
        public SerializableList<string> UnlockedPuzzleGroups;
        public SerializableList<Artworks> UnlockedArtworks;
        public SerializableList<Medals> UnlockedMedals;
        public bool UsingOldRotor;
        public bool UndoUsedInAdventure;
    }

    /// <summary>
    /// The best result of a puzzle: time and moves used, by whom, and the file of its replay.
    /// </summary>
    public class PuzzleResult
    {
        public string PuzzleId;
        public float TimeUsed;
        public int MovementsUsed;
        public string ReplayFile;
        public string Author;
    }

    /// <summary>
    /// The saved state of the objects of one map.
    /// </summary>
    public class MapState
    {
        public string MapName;
        public SerializableList<MapObjectState> States;
    }

    /// <summary>
    /// The saved state of one map object.
    /// </summary>
    public class MapObjectState
    {
        public string Name;
        public bool Visible;
        public bool Visited;
        public bool Enabled;
        public int Sprite;
    }
}
