using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage
{
    /// <summary>
    /// The kinds of move a replay records.
    /// </summary>
    public enum MovementType
    {
    }

    /// <summary>
    /// The moves made solving a challenge, to be played back.
    /// </summary>
    public class Replay
    {
        public string Author;
        public string ChallengeName;
        public SerializableList<ReplayMovement> Movements;
    }

    /// <summary>
    /// One move and the time it was made at.
    /// </summary>
    public class ReplayMovement
    {
        public float TimeElapsed;
        public MovementType Movement;
    }
}
