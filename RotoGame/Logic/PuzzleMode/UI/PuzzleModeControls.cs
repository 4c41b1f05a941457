using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;

namespace RotoGame.Logic.PuzzleMode.UI
{
    /// <summary>
    /// The button of a puzzle in a group sheet. Adds no members of its own.
    /// </summary>
    public class PuzzleButton : XUIButton
    {
    }

    /// <summary>
    /// An image in a group sheet. Adds no members of its own.
    /// </summary>
    public class PuzzleImage : XUIImage
    {
    }

    /// <summary>
    /// A tab of the puzzle mode menu: the image shown when selected and its caption.
    /// </summary>
    public class UITab : XUIPlaceableControl
    {
        public ImageComponent SelectedImage;
        public TextComponent TextComponent;
        public PositioningInfo TextPosition;
    }

    /// <summary>
    /// The sheet of a puzzle group: its background, title, description and lock, the list of its
    /// puzzles with their lock and solved icons, and the styles they are written in.
    /// </summary>
    public class UIPuzzleGroupSheet : XUIPlaceableControl
    {
        public string BgImageTexture;
        public PositioningInfo BgImagePosition;
        public PositioningInfo GroupTitlePosition;
        public PositioningInfo GroupDescPosition;
        public PositioningInfo GroupLockPosition;
        public string GroupLockTexture;
        public PositioningInfo PuzzleInfoPosition;
        public PositioningInfo PuzzleListPosition;
        public string GroupTitleStyle;
        public string GroupDescStyle;
        public string PuzzleButtonStyle;
        public string PuzzleDescStyle;
        public string PuzzleLockImage;
        public PositioningInfo PuzzleLockPosition;
        public int PuzzleButtonSeparation;
        public string SilverIconTexture;
        public string GoldenIconTexture;
        public PositioningInfo SolvedIconPosition;
    }

    /// <summary>
    /// The group sheet of the user's puzzles, with a legend and icons to scroll the list.
    /// </summary>
    public class UIPuzzleUserSheet : UIPuzzleGroupSheet
    {
        public string LeyendTexture;
        public PositioningInfo LeyendPosition;
        public string ListUpIcon;
        public PositioningInfo ListUpIconPosition;
        public string ListDownIcon;
        public PositioningInfo ListDownIconPosition;
    }
}
