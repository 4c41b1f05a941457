namespace RotoGame.Logic
{
    /// <summary>
    /// Knows where the challenge files are kept.
    /// </summary>
    public class ChallengesManager
    {
        public string BasePath;
    }
}
