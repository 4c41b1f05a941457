// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.GameTime).
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The timing of one frame: game time (steps of the game loop) and real (wall clock) time.
    /// </summary>
    public class GameTime
    {
        private TimeSpan totalRealTime;
        private TimeSpan elapsedRealTime;
        private TimeSpan totalGameTime;
        private TimeSpan elapsedGameTime;
        private bool isRunningSlowly;

        public GameTime(TimeSpan totalRealTime, TimeSpan elapsedRealTime, TimeSpan totalGameTime,
            TimeSpan elapsedGameTime, bool isRunningSlowly)
        {
            this.totalRealTime = totalRealTime;
            this.elapsedRealTime = elapsedRealTime;
            this.totalGameTime = totalGameTime;
            this.elapsedGameTime = elapsedGameTime;
            this.isRunningSlowly = isRunningSlowly;
        }

        public TimeSpan TotalRealTime
        {
            get { return this.totalRealTime; }
        }

        public TimeSpan ElapsedRealTime
        {
            get { return this.elapsedRealTime; }
        }

        public TimeSpan TotalGameTime
        {
            get { return this.totalGameTime; }
        }

        public TimeSpan ElapsedGameTime
        {
            get { return this.elapsedGameTime; }
        }

        public bool IsRunningSlowly
        {
            get { return this.isRunningSlowly; }
        }
    }
}
