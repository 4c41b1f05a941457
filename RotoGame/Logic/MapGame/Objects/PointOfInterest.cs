using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.MapGame.Objects
{
    /// <summary>
    /// A point of interest of the map: its neighbours in the four directions and the actions run
    /// when it is chosen.
    /// </summary>
    public class PointOfInterest : PlaneObjectBase
    {
        /// <summary>
        /// The names of the neighbouring points of interest, and the points they name.
        /// </summary>
        public struct PoILinks
        {
            public string linkUp;
            public string linkDown;
            public string linkLeft;
            public string linkRight;
            public PointOfInterest linkUpRef;
            public PointOfInterest linkDownRef;
            public PointOfInterest linkLeftRef;
            public PointOfInterest linkRightRef;
        }

        public PoILinks Links;
        public SerializableList<MapObjectAction> primaryActions;
        public SerializableList<MapObjectAction> secondaryActions;
        public bool bVisited;
        public bool bVeryImportantPoi;
    }

    /// <summary>
    /// A point of interest that plays the Target challenge, with the actions run when it is won.
    /// </summary>
    public class PlayChallengePoI : PointOfInterest
    {
        public string Target;
        public SerializableList<MapObjectAction> rotorWonActions;
        public string visitedTexture;
        public string visitedBestTexture;
    }

    /// <summary>
    /// A point of interest that unlocks the Target artwork.
    /// </summary>
    public class UnlockArtworkPoI : PointOfInterest
    {
        public string Target;
    }
}
