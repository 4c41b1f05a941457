using Tomahawk.Runtime.Logic;

namespace RotoGame.Logic.PuzzleGame.Decoration
{
    /// <summary>
    /// The machinery around the puzzle board, with the limits and speeds of its animations.
    /// </summary>
    public class Decoration : XActor
    {
        public float MotorsAnimMaxApperture;
        public float MotorsAnimMaxAngle;
        public float AxesMaxDisplacement;
        public float MotorsAnimDuration;
        public float DisplayAnimSpeed;
        public float CounterAnimSpeed;
        public float ClockMaxAngle;
        public float ClockMinAngle;
        public float ClockworkAnimStandbySpeed;
        public float ClockworkAnimWorkingSpeed;
    }

    /// <summary>
    /// The decorative rotor. Adds no members of its own.
    /// </summary>
    public class Rotor : XActor
    {
    }
}
