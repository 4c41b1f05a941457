using RotoGame.Storage;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.MapGame.Objects
{
    /// <summary>
    /// A map of the adventure: its pieces, the speakers and dialogs told on it, the camera limits,
    /// the music of each chapter and the background.
    /// </summary>
    public class Map : PlaneObjectBase
    {
        /// <summary>
        /// Camera heights over the map.
        /// </summary>
        public struct CameraProperties
        {
            public float defaultCameraHeight;
            public float maxCameraHeight;
            public float minCameraHeight;
        }

        /// <summary>
        /// The music played in a chapter.
        /// </summary>
        public struct ChapterScore
        {
            public SaveGame.GameChapters Chapter;
            public RotoGameManager.MusicScores Score;
        }

        public SerializableList<string> MapPieces;
        public SerializableList<DialogSpeaker> Speakers;
        public SerializableList<MapDialog> Dialogs;
        public string LocalizationPackagePath;
        public CameraProperties DefaultCameraProperties;
        public float cameraDistanceFactor;
        public SerializableList<ChapterScore> musicScores;
        public string FxBank;
        public string MapBg;
        public string MapBg2;
        public string MapBgMaterial;
    }

    /// <summary>
    /// A piece of the map, holding the rooms named in Rooms.
    /// </summary>
    public class MapPiece : PlaneObjectBase
    {
        public SerializableList<string> Rooms;
    }

    /// <summary>
    /// A room of the map and its points of interest.
    /// </summary>
    public class Room : PlaneObjectBase
    {
        public SerializableList<PointOfInterest> pointsOfInterest;
    }

    /// <summary>
    /// The cursor that moves over the map.
    /// </summary>
    public class Cursor : PlaneObjectBase
    {
        public string CursorBgTexture;
    }
}
