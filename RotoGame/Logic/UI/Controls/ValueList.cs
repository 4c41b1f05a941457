using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.UI.Controls
{
    /// <summary>
    /// A control that steps through a list of values with left and right buttons, its caption
    /// taking CaptionWidthFactor of the width.
    /// </summary>
    public class ValueList : XUIPlaceableControl
    {
        public TextComponent TextComponent;
        public TextComponent ValueTextComponent;
        public ImageComponent ImgLeftUnselected;
        public ImageComponent ImgLeftSelected;
        public ImageComponent ImgLeftPressed;
        public ImageComponent ImgRightUnselected;
        public ImageComponent ImgRightSelected;
        public ImageComponent ImgRightPressed;
        public SerializableList<string> Values;
        public PositioningInfo ButtonSize;
        public int TextVAling;
        public float CaptionWidthFactor;
    }
}
