using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.PuzzleMode.UI
{
    // The scenes of puzzle mode. Those with no members of their own keep only the XUIScene
    // layout.

    public class NotificationScene : XUIScene
    {
    }

    public class PackageListScene : XUIScene
    {
    }

    public class PuzzleOptionsScene : XUIScene
    {
    }

    public class UserListScene : XUIScene
    {
    }

    /// <summary>
    /// The puzzle mode menu, with the colours of its story, bonus and user tabs.
    /// </summary>
    public class PuzzleModeScene : XUIScene
    {
        public XStyleManager.FontColor StoryTabColor;
        public XStyleManager.FontColor BonusTabColor;
        public XStyleManager.FontColor UserTabColor;
    }
}
