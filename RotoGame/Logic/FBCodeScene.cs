using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic
{
    /// <summary>
    /// The scene that shows the social network codes. Adds no members of its own.
    /// </summary>
    public class FBCodeScene : XUIScene
    {
    }
}
