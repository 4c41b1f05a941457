using RotoGame.Storage;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.Unlockables
{
    /// <summary>
    /// The artworks and medals the player can unlock.
    /// </summary>
    public class UnlockableDefinitions
    {
        /// <summary>
        /// An artwork: its image and thumbnail.
        /// </summary>
        public class UnlockableArtwork
        {
            public SaveGame.Artworks ArtworkId;
            public string ImageAsset;
            public string Thumbnail;
        }

        /// <summary>
        /// A medal: its name and description.
        /// </summary>
        public class UnlockableMedal
        {
            public SaveGame.Medals MedalId;
            public string MedalName;
            public string MedalDescription;
        }

        public SerializableList<UnlockableArtwork> Artworks;
        public SerializableList<UnlockableMedal> Medals;
    }

    /// <summary>
    /// The scene that shows the unlocked artworks and medals. Adds no members of its own.
    /// </summary>
    public class UnlockablesScene : XUIScene
    {
    }
}
