using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.Help
{
    /// <summary>
    /// A page of the in-game help, with icons leading to the previous and next pages.
    /// </summary>
    public class IngameHelpScene : XUIScene
    {
        public string PrevHelpScene;
        public string NextHelpScene;
        public string PrevIconTexture;
        public XUIPlaceableControl.PositioningInfo PrevIconPosition;
        public string NextIconTexture;
        public XUIPlaceableControl.PositioningInfo NextIconPosition;
        public bool LastOnDemoMode;
    }
}
