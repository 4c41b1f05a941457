using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.Notification
{
    /// <summary>
    /// The scene of notifications shown over any other. Adds no members of its own.
    /// </summary>
    public class GlobalNotificationScene : XUIScene
    {
    }
}
