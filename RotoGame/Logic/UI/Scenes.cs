/*
 * Gives each of the game's screens, from the main and pause menus to the challenge results and
 * debug selectors, a type of its own derived from XUIScene, so the screens differ only by type
 * while all their behaviour comes from that base class.
 */
using Tomahawk.Runtime.Logic.UI;

namespace RotoGame.Logic.UI
{
    // The game's menus and screens. None has members of its own: each keeps only the XUIScene
    // layout.

    public class BuyScene : XUIScene
    {
    }

    public class ChallengeDebugInGame : XUIScene
    {
    }

    public class ChallengeDebugMenuScene : XUIScene
    {
    }

    public class ChallengeFailedScene : XUIScene
    {
    }

    public class ChallengeSolvedScene : XUIScene
    {
    }

    public class Confirmation : XUIScene
    {
    }

    public class DebugMenuScene : XUIScene
    {
    }

    public class DebugSelectChallengeScene : XUIScene
    {
    }

    public class DebugSelectReplay : XUIScene
    {
    }

    public class DebugSelectRouteScene : XUIScene
    {
    }

    public class MainMenu : XUIScene
    {
    }

    public class MapDebugMenuScene : XUIScene
    {
    }

    public class OptionsMenu : XUIScene
    {
    }

    public class PauseMenu : XUIScene
    {
    }

    public class ReplayPuzzleScene : XUIScene
    {
    }

    public class RotoUIScene : XUIScene
    {
    }

    public class StartUpSaveFeature : XUIScene
    {
    }

    public class StartUpWellcome : XUIScene
    {
    }

    public class TrialModeScene : XUIScene
    {
    }
}
