using Microsoft.Xna.Framework.Input;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.UI
{
    /// <summary>
    /// A hint shown over the game until one of its deactivation events happens.
    /// </summary>
    public class HintScene : XUIScene
    {
        public SerializableList<HintDeactEvent> HintDeactEvents;
    }

    /// <summary>
    /// Base of the events that dismiss a hint.
    /// </summary>
    public abstract class HintDeactEvent
    {
    }

    /// <summary>
    /// A key pressed on the keyboard.
    /// </summary>
    public class KeyboardDeactEvent : HintDeactEvent
    {
        public Keys Key;
    }

    /// <summary>
    /// A gamepad button pressed by the players PlayerFilter lets through.
    /// </summary>
    public class PlayerGamepadButtonDeactEvent : HintDeactEvent
    {
        public XUIScene.PlayerInputFilter PlayerFilter;
        public InputManager.THGamePadButtons PadButton;
    }

    /// <summary>
    /// A thumbstick moved by the players PlayerFilter lets through.
    /// </summary>
    public class PlayerThumbStickDeactEvent : HintDeactEvent
    {
        public XUIScene.PlayerInputFilter PlayerFilter;
        public InputManager.AnalogSticks Stick;
    }
}
