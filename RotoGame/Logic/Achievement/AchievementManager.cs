using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.Achievement
{
    /// <summary>
    /// Holds the checkers that decide when each achievement is earned.
    /// </summary>
    public class AchievementManager
    {
        public SerializableList<AchievementChecker> AchievementCheckers;
    }
}
