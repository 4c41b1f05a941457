/*
 * Declares the actions that map objects, points of interest and map objects' startup lists carry,
 * as data classes with no behaviour of their own. Several hold lists of further actions
 * (ConditionalAction's two branches, MapExtensionAction's actions and endActions, and the Actions
 * of both show-mode actions), so actions nest into trees. PlayEffectAction links to the effect
 * types, and the chapter fields share the SaveGame.GameChapters enum.
 */
using RotoGame.Logic.MapGame.Effects;
using RotoGame.Storage;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.MapGame.Actions
{
    /// <summary>
    /// Base of the actions a map object runs; Target names the object the action works on.
    /// </summary>
    public abstract class MapObjectAction
    {
        /// <summary>
        /// Held as a plain string, and it is the only data of every subclass here that declares no
        /// fields.
        /// </summary>
        public string Target;
    }

    public class AutoWinChallengeAction : MapObjectAction
    {
    }

    public class CenterMapObjectAction : MapObjectAction
    {
        public bool bImmediateCentering;
    }

    public class CheckTrialVersionMapAction : MapObjectAction
    {
    }

    /// <summary>
    /// Runs TrueActions when the required challenges are solved, FalseActions otherwise.
    /// </summary>
    public class ConditionalAction : MapObjectAction
    {
        public SerializableList<string> RequiredChallenges;
        /// <summary>
        /// Either branch can hold any MapObjectAction, including another ConditionalAction, so
        /// conditions can nest to any depth.
        /// </summary>
        public SerializableList<MapObjectAction> TrueActions;
        public SerializableList<MapObjectAction> FalseActions;
    }

    public class DisablePoIAction : MapObjectAction
    {
    }

    public class EnablePoIAction : MapObjectAction
    {
    }

    public class HidePoIAction : MapObjectAction
    {
    }

    public class HideRoomAction : MapObjectAction
    {
    }

    public class HintAction : MapObjectAction
    {
    }

    public class LoadNewMapAction : MapObjectAction
    {
        public string RevealRoom;
    }

    public class MapExtensionAction : MapObjectAction
    {
        public bool DoesZoomOut;
        public float DistanceUp;
        public float TimeToReachDistance;
        public float TimeToWaitInExecuteActions;
        /// <summary>
        /// These two lists are kept apart, and each can hold any MapObjectAction subclass.
        /// </summary>
        public SerializableList<MapObjectAction> actions;
        public SerializableList<MapObjectAction> endActions;
    }

    public class NewRoomAction : MapObjectAction
    {
    }

    public class ObjectFoundAction : MapObjectAction
    {
    }

    public class PlayChallengeAction : MapObjectAction
    {
    }

    public class PlayDialogAction : MapObjectAction
    {
        /// <summary>
        /// Uses the same GameChapters enum as SetChapterAction and ChapterChecker.
        /// </summary>
        public SaveGame.GameChapters MaxChapter;
    }

    public class PlayEffectAction : MapObjectAction
    {
        /// <summary>
        /// Entries are MapObjectEffect subclasses such as SpriteBlendEffect, which carries a Target
        /// of its own apart from this action's Target.
        /// </summary>
        public SerializableList<MapObjectEffect> mapObjectEffects;
    }

    public class PlaySoundAction : MapObjectAction
    {
        public string Sound;
        public bool bWaitToEnd;
    }

    public class PoiRevealFxAction : MapObjectAction
    {
        public string FxName;
    }

    public class RevealMapPieceAction : MapObjectAction
    {
    }

    public class RevealPoIAction : MapObjectAction
    {
        public bool PlayRevealFx;
    }

    public class RevealRoomAction : MapObjectAction
    {
    }

    public class SelectPoIAction : MapObjectAction
    {
    }

    public class SetChapterAction : MapObjectAction
    {
        /// <summary>
        /// Uses the same enum as PlayDialogAction.MaxChapter.
        /// </summary>
        public SaveGame.GameChapters GameChapter;
    }

    public class ShowChapterTitleModeAction : MapObjectAction
    {
        public float fTimeToShowImage;
        public string ChapterTitle;
        public string ChapterIndex;
        /// <summary>
        /// Nested actions, typed like ShowImageModeAction.Actions.
        /// </summary>
        public SerializableList<MapObjectAction> Actions;
    }

    public class ShowCreditsMapAction : MapObjectAction
    {
    }

    public class ShowImageModeAction : MapObjectAction
    {
        public float fTimeToShowImage;
        public string Texture;
        public SerializableList<MapObjectAction> Actions;
    }

    public class ShowMapPieceAction : MapObjectAction
    {
    }

    public class ShowPoIAction : MapObjectAction
    {
    }
}
