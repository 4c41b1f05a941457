namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// A text message sent by a scene to whoever listens (XUIScene.SceneNotification).
    /// </summary>
    public delegate void ControlNotification(string message);

    /// <summary>
    /// Raised when the user activates a control, e.g. a pressed button.
    /// </summary>
    public delegate void ControlUserActivation(XUIControl sender);
}
