using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.Credits
{
    /// <summary>
    /// One entry of the credits: its text, or the asset of an image.
    /// </summary>
    public abstract class CreditsElement
    {
        public string Value;
    }

    /// <summary>
    /// A category title.
    /// </summary>
    public class CategoryElement : CreditsElement
    {
    }

    /// <summary>
    /// An image.
    /// </summary>
    public class ImageElement : CreditsElement
    {
    }

    /// <summary>
    /// A line of text.
    /// </summary>
    public class LineElement : CreditsElement
    {
    }

    /// <summary>
    /// A gap between entries.
    /// </summary>
    public class SeparatorElement : CreditsElement
    {
    }

    /// <summary>
    /// The credits in the order they roll.
    /// </summary>
    public class CreditsSequence
    {
        public SerializableList<CreditsElement> Elements;
    }

    /// <summary>
    /// The scene that rolls the credits sequence named by SequenceArchetype.
    /// </summary>
    public class CreditsScene : XUIScene
    {
        public string SequenceArchetype;
    }
}
