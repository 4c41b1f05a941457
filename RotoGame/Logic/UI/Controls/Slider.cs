using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;

namespace RotoGame.Logic.UI.Controls
{
    /// <summary>
    /// A control that moves a cursor along a bar between MinValue and MaxValue, ValueIncrement at
    /// a time, with left and right buttons.
    /// </summary>
    public class Slider : XUIPlaceableControl
    {
        public TextComponent TextComponent;
        public ImageComponent ImgLine;
        public ImageComponent ImgLeftUnselected;
        public ImageComponent ImgLeftSelected;
        public ImageComponent ImgLeftPressed;
        public ImageComponent ImgRightUnselected;
        public ImageComponent ImgRightSelected;
        public ImageComponent ImgRightPressed;
        public ImageComponent ImgCursorUnselected;
        public ImageComponent ImgCursorSelected;
        public float MaxValue;
        public float MinValue;
        public float ValueIncrement;
        public PositioningInfo ButtonSize;
        public int BarHeight;
        public int TextVAling;
    }
}
