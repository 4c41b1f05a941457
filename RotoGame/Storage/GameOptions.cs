using Tomahawk.Runtime.Localization;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage
{
    /// <summary>
    /// The options of the game, kept for all players, and the save game file of each player.
    /// </summary>
    public class GameOptions
    {
        /// <summary>
        /// The save game file of the player signed in as PlayerGamertag.
        /// </summary>
        public class SaveGameIndex
        {
            public string PlayerGamertag;
            public string SaveGameFile;
        }

        public int MusicVolume;
        public int FXVolume;
        public int Brightness;
        public int Contrast;
        public bool OnlineServicesEnabled;
        public bool VibrationEnabled;
        public LocalizationManager.Language Language;
        public SerializableList<SaveGameIndex> GameSaves;
    }
}
