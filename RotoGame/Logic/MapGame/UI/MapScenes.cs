using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.MapGame.UI
{
    // The scenes of the map adventure. Those with no members of their own keep only the
    // XUIScene layout.

    public class CursorScene : XUIScene
    {
    }

    public class EditorInfoScene : XUIScene
    {
    }

    public class EditorScene : XUIScene
    {
    }

    public class HudScene : XUIScene
    {
    }

    public class ObjectFoundScene : XUIScene
    {
    }

    public class ShowChapterTitleModeScene : XUIScene
    {
    }

    /// <summary>
    /// The scene that shows the map dialogs, the characters kept at characterMargin from the edges.
    /// </summary>
    public class DialogScene : XUIScene
    {
        public struct CharacterMargin
        {
            public float Vertical;
            public float Horizontal;
        }

        public CharacterMargin characterMargin;
    }

    /// <summary>
    /// The scene that shows a full image, placed at ImagePosition.
    /// </summary>
    public class ShowImageModeScene : XUIScene
    {
        public XUIPlaceableControl.PositioningInfo ImagePosition;
    }
}
