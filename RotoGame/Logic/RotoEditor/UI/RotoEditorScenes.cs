using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.RotoEditor.UI
{
    // The scenes of the puzzle editor. None has members of its own.

    public class RotoEditorOptionsScene : XUIScene
    {
    }

    public class RotoEditorScene : XUIScene
    {
    }

    public class RulesScene : XUIScene
    {
    }

    public class SurpriseBrickScene : XUIScene
    {
    }
}
