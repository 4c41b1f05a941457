using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.PuzzleGame.UI
{
    /// <summary>
    /// The scene that suggests restarting the puzzle. Adds no members of its own.
    /// </summary>
    public class RestartHintScene : XUIScene
    {
    }

    /// <summary>
    /// The scene that plays a video. Adds no members of its own.
    /// </summary>
    public class VideoScene : XUIScene
    {
    }
}
