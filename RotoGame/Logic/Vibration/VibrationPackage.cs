using Tomahawk.Runtime.Input;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.Vibration
{
    /// <summary>
    /// A named set of gamepad rumble effects.
    /// </summary>
    public class VibrationPackage
    {
        public string PackageName;
        public SerializableList<InputManager.RumbleEffect> RumbleEffects;
    }
}
