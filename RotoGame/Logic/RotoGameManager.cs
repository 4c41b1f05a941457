using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RotoGame.Logic
{
    /// <summary>
    /// The game's settings: the first map, the splash screen, the storage folders, the lights and
    /// the music.
    /// </summary>
    public class RotoGameManager
    {
        /// <summary>
        /// Music pieces a map chapter can play.
        /// </summary>
        public enum MusicScores
        {
        }

        /// <summary>
        /// Position and colours of the scene's two lights.
        /// </summary>
        public struct LightConfiguration
        {
            public Vector4 Light0Position;
            public Color Light0DiffuseColor;
            public Color Light0SpecularColor;
            public Color Light0AmbientColor;
            public Vector4 Light1Position;
            public Color Light1DiffuseColor;
            public Color Light1SpecularColor;
            public Color Light1AmbientColor;
        }

        public string InitialMap;
        public bool SplashScreenEnabled;
        public string SAVEGAME_FOLDER;
        public string USERCONTENT_FOLDER;
        public LightConfiguration Lights;
        public bool MusicEnabled;
        public bool AllPuzzlesUnlocked;
    }
}
