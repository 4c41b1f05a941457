/*
 * Counts updates and draws, and once per second turns the counts into update and frame rates, kept
 * twice: against game time and against real time. OnUpdate increments the update counters and
 * checks both one-second windows. OnDraw2D increments the frame counters that those windows
 * publish, so the FPS figures change only during an update. Both methods also track a minimum and
 * maximum instantaneous rate from the step's game time; a stored extreme resets once it is more
 * than a second old. OnDraw2D prints three lines through the overlay's text drawing.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Components
{
    public class FramerateComponent : OverlayComponent
    {
        /// <summary>
        /// Set by Register only when enabled, otherwise left at its previous value (null if never
        /// enabled); a second enabled Register replaces it while both components stay in the game.
        /// </summary>
        private static FramerateComponent instance;

        private int gameUpdateRate;
        private int gameUpdateCounter;
        
        private int gameFrameRate;
        private int gameFrameCounter;

        private int realUpdateRate;
        private int realUpdateCounter;

        private int realFrameRate;
        private int realFrameCounter;

        private int minFps;
        private int maxFps;

        private int minUps;
        private int maxUps;

        private TimeSpan elapsedGameTime = TimeSpan.Zero;
        private TimeSpan elapsedRealTime = TimeSpan.Zero;

        TimeSpan minFpsTimeStamp = TimeSpan.Zero;
        TimeSpan maxFpsTimeStamp = TimeSpan.Zero;

        TimeSpan minUpsTimeStamp = TimeSpan.Zero;
        TimeSpan maxUpsTimeStamp = TimeSpan.Zero;

        public static FramerateComponent Instance
        {
            get { return instance; }
        }

        //Registers a framerate component to the specified game
        public static void Register(Game game, ref FramerateParameters parameters)
        {
            if (parameters.enabled)
            {
                Vector2 tempPos = Vector2.Zero;

                tempPos.X = parameters.X;
                tempPos.Y = parameters.Y;

                instance = new FramerateComponent(tempPos, game);
                game.Components.Add(instance);
            }
        }

        protected FramerateComponent(Vector2 basePos, Game game)
            : base(basePos, game)
        {
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            //Track the number of updates
            gameUpdateCounter++;
            realUpdateCounter++;

            //Track elapsed times
            elapsedGameTime += gameTime.ElapsedGameTime;
            elapsedRealTime += gameTime.ElapsedRealTime;

            //Track the frames and updates per second
            if (elapsedGameTime > TimeSpan.FromSeconds(1.0f))
            {
                // Subtracting one second instead of zeroing keeps the overshoot, so the time past
                // the boundary counts toward the next window: 1.02 s leaves 0.02 s.
                elapsedGameTime -= TimeSpan.FromSeconds(1.0f);

                gameFrameRate = gameFrameCounter;
                gameFrameCounter = 0;

                gameUpdateRate = gameUpdateCounter;
                gameUpdateCounter = 0;
            }

            if (elapsedRealTime > TimeSpan.FromSeconds(1.0f))
            {
                elapsedRealTime -= TimeSpan.FromSeconds(1.0f);

                realFrameRate = realFrameCounter;
                realFrameCounter = 0;

                realUpdateRate = realUpdateCounter;
                realUpdateCounter = 0;
            }

            //Track minimum and maximum
            if (gameTime.ElapsedGameTime > TimeSpan.FromSeconds(0.0f))
            {
                // The guard above skips a zero-length step, where the division would give
                // infinity; a 16 ms step gives 62.5, cast to 62.
                int timeFps = (int)(1.0 / gameTime.ElapsedGameTime.TotalSeconds);

                // A stored extreme is replaced when it is more than a second old or the new rate
                // beats it; since minUps starts at 0, it reads 0 until the first second of game
                // time has passed.
                if (gameTime.TotalGameTime - minUpsTimeStamp > TimeSpan.FromSeconds(1.0f) || minUps > timeFps)
                {
                    minUps = timeFps;
                    minUpsTimeStamp = gameTime.TotalGameTime;
                }

                if (gameTime.TotalGameTime - maxUpsTimeStamp > TimeSpan.FromSeconds(1.0f) || maxUps < timeFps)
                {
                    maxUps = timeFps;
                    maxUpsTimeStamp = gameTime.TotalGameTime;
                }
            }
        }

        protected override void OnDraw2D(GameTime gameTime)
        {
            gameFrameCounter++;
            realFrameCounter++;

            if (gameTime.ElapsedGameTime > TimeSpan.FromSeconds(0.0f))
            {
                int timeFps = (int)(1.0 / gameTime.ElapsedGameTime.TotalSeconds);

                if (gameTime.TotalGameTime - minFpsTimeStamp > TimeSpan.FromSeconds(1.0f) || minFps > timeFps)
                {
                    minFps = timeFps;
                    minFpsTimeStamp = gameTime.TotalGameTime;
                }

                if (gameTime.TotalGameTime - maxFpsTimeStamp > TimeSpan.FromSeconds(1.0f) || maxFps < timeFps)
                {
                    maxFps = timeFps;
                    maxFpsTimeStamp = gameTime.TotalGameTime;
                }
            }

            string timeDebugText = String.Format("Time: {0} ({1})", gameTime.TotalGameTime, gameTime.TotalRealTime);
            string fpsDebugText = String.Format("FPS: {0} ({1}) [{2} - {3}]", gameFrameRate, realFrameRate, minFps, maxFps);
            string upsDebugText = String.Format("UPS: {0} ({1}) [{2} - {3}]", gameUpdateRate, realUpdateRate, minUps, maxUps);

            // Red marks trouble: the time line turns red when the game reports running slowly, and
            // the rate lines turn red below 25 per second.
            Color timeColor = gameTime.IsRunningSlowly ? Color.Red : Color.White;
            // Lines sit 10 units apart, measured from the base position given at registration.
            DrawString(0.0f, 0.0f, timeDebugText, ref timeColor);

            Color fpsColor = gameFrameRate < 25 ? Color.Red : Color.White;
            DrawString(0.0f, 10.0f, fpsDebugText, ref fpsColor);

            Color upsColor = gameUpdateRate < 25 ? Color.Red : Color.White;
            DrawString(0.0f, 20.0f, upsDebugText, ref upsColor);
        }

        protected override void OnDraw3D(GameTime gameTime)
        {
        }
    }
}
