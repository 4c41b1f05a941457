using RotoGame.Storage;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.Achievement
{
    /// <summary>
    /// Base of the checkers: each one watches for the condition of the achievement it names.
    /// </summary>
    public abstract class AchievementChecker
    {
        public int AchievementId;
    }

    /// <summary>
    /// Earned once the given number of artworks is unlocked.
    /// </summary>
    public class ArtworkUnlockChecker : AchievementChecker
    {
        public int ArtworkAmount;
    }

    /// <summary>
    /// Earned when the given chapter is reached.
    /// </summary>
    public class ChapterChecker : AchievementChecker
    {
        public SaveGame.GameChapters Chapter;
    }

    /// <summary>
    /// Earned when the required puzzles are solved without undoing a move.
    /// </summary>
    public class NotUndoPuzzleChecker : AchievementChecker
    {
        public SerializableList<string> Required;
    }

    /// <summary>
    /// Earned by playing a puzzle made by another user.
    /// </summary>
    public class OtherUserPuzzleChecker : AchievementChecker
    {
    }

    /// <summary>
    /// Earned when the required puzzles are solved and none of the forbidden ones.
    /// </summary>
    public class PuzzleChecker : AchievementChecker
    {
        public SerializableList<string> Required;
        public SerializableList<string> Forbidden;
    }

    /// <summary>
    /// Earned with a puzzle of the player's own making.
    /// </summary>
    public class UserPuzzleChecker : AchievementChecker
    {
    }
}
