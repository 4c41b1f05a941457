using Tomahawk.Runtime.LoadingScreens;

namespace RotoGame.Logic.LoadingScreens
{
    /// <summary>
    /// The screen shown while a puzzle loads. Adds no members of its own.
    /// </summary>
    public class PuzzleLoadingScreen : LoadingScreen
    {
    }

    /// <summary>
    /// The screen shown at start. Adds no members of its own.
    /// </summary>
    public class SplashScreen : LoadingScreen
    {
    }
}
