// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Game): the game loop, with the terminal as window.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Runs the game: creates the graphics device, initializes, then updates and draws every
    /// TargetElapsedTime until Exit is called or the window (standard input) closes.
    /// </summary>
    public class Game : IDisposable
    {
        private GameServiceContainer services = new GameServiceContainer();
        private GameComponentCollection components = new GameComponentCollection();
        private ContentManager content;
        private GameWindow window;
        private TimeSpan targetElapsedTime = TimeSpan.FromTicks(166667);
        private bool isFixedTimeStep = true;
        private List<IGameComponent> notYetInitialized = new List<IGameComponent>();
        private bool inRun;
        private bool initialized;
        private bool exitRequested;

        public Game()
        {
            this.content = new ContentManager(this.services);
            this.window = new GameWindow(this);
            this.components.ComponentAdded += this.OnComponentAdded;
            this.components.ComponentRemoved += this.OnComponentRemoved;
        }

        public GameServiceContainer Services
        {
            get { return this.services; }
        }

        public GameComponentCollection Components
        {
            get { return this.components; }
        }

        public ContentManager Content
        {
            get { return this.content; }
            set { this.content = value; }
        }

        public GameWindow Window
        {
            get { return this.window; }
        }

        /// <summary>
        /// The device of the registered GraphicsDeviceManager, null before it is created.
        /// </summary>
        public GraphicsDevice GraphicsDevice
        {
            get
            {
                GraphicsDeviceManager manager = this.services.GetService(typeof(GraphicsDeviceManager)) as GraphicsDeviceManager;
                return (manager != null) ? manager.GraphicsDevice : null;
            }
        }

        public bool IsFixedTimeStep
        {
            get { return this.isFixedTimeStep; }
            set { this.isFixedTimeStep = value; }
        }

        public TimeSpan TargetElapsedTime
        {
            get { return this.targetElapsedTime; }
            set
            {
                if (value <= TimeSpan.Zero)
                    throw new ArgumentOutOfRangeException("value", "The target elapsed time must be greater than zero.");
                this.targetElapsedTime = value;
            }
        }

        /// <summary>
        /// Runs the loop; returns once Exit was called, after EndRun.
        /// </summary>
        public void Run()
        {
            this.exitRequested = false;
            GraphicsDeviceManager manager = this.services.GetService(typeof(GraphicsDeviceManager)) as GraphicsDeviceManager;
            if (manager != null)
                manager.CreateDevice();

            this.Initialize();
            this.initialized = true;
            this.inRun = true;
            this.BeginRun();

            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan totalGameTime = TimeSpan.Zero;
            TimeSpan lastRealTime = TimeSpan.Zero;
            TimeSpan nextTick = TimeSpan.Zero;
            while (!this.exitRequested)
            {
                // Each tick waits for its time slot, so the loop runs at most once per TargetElapsedTime.
                TimeSpan wait = nextTick - clock.Elapsed;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                TimeSpan now = clock.Elapsed;
                bool runningSlowly = now - nextTick > this.targetElapsedTime;
                nextTick = (runningSlowly ? now : nextTick) + this.targetElapsedTime;

                // The window closes once standard input has ended and all its keys were delivered.
                if (!Keyboard.NextFrame())
                {
                    this.Exit();
                    break;
                }

                TimeSpan elapsedGameTime = this.isFixedTimeStep ? this.targetElapsedTime : now - lastRealTime;
                totalGameTime += elapsedGameTime;
                GameTime gameTime = new GameTime(now, now - lastRealTime, totalGameTime, elapsedGameTime, runningSlowly);
                lastRealTime = now;

                this.Update(gameTime);
                if (!this.exitRequested && this.BeginDraw())
                {
                    this.Draw(gameTime);
                    this.EndDraw();
                }
            }

            this.EndRun();
            this.inRun = false;
        }

        /// <summary>
        /// Ends the loop after the current frame.
        /// </summary>
        public void Exit()
        {
            this.exitRequested = true;
        }

        /// <summary>
        /// Initializes the components added so far (and those they add), then loads content.
        /// </summary>
        protected virtual void Initialize()
        {
            while (this.notYetInitialized.Count > 0)
            {
                IGameComponent component = this.notYetInitialized[0];
                this.notYetInitialized.RemoveAt(0);
                component.Initialize();
            }
            this.LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        protected virtual void BeginRun()
        {
        }

        protected virtual void EndRun()
        {
        }

        /// <summary>
        /// Updates the enabled components by UpdateOrder (OrderBy is stable and takes its copy of the
        /// components before the first one runs).
        /// </summary>
        protected virtual void Update(GameTime gameTime)
        {
            foreach (IUpdateable updateable in this.components.OfType<IUpdateable>().OrderBy(u => u.UpdateOrder))
            {
                if (updateable.Enabled)
                    updateable.Update(gameTime);
            }
        }

        /// <summary>
        /// Draws the visible components by DrawOrder.
        /// </summary>
        protected virtual void Draw(GameTime gameTime)
        {
            foreach (IDrawable drawable in this.components.OfType<IDrawable>().OrderBy(d => d.DrawOrder))
            {
                if (drawable.Visible)
                    drawable.Draw(gameTime);
            }
        }

        /// <summary>
        /// A frame is drawn only while a device exists.
        /// </summary>
        protected virtual bool BeginDraw()
        {
            return this.GraphicsDevice != null;
        }

        protected virtual void EndDraw()
        {
            this.GraphicsDevice.Present();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the components and unloads the game's content.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            foreach (IGameComponent component in new List<IGameComponent>(this.components))
            {
                IDisposable disposable = component as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            if (this.initialized)
            {
                this.initialized = false;
                this.UnloadContent();
            }
            GraphicsDeviceManager manager = this.services.GetService(typeof(GraphicsDeviceManager)) as GraphicsDeviceManager;
            if (manager != null)
                manager.Dispose();
        }

        /// <summary>
        /// Components added while the game runs are initialized at once, the others by Initialize.
        /// </summary>
        private void OnComponentAdded(object sender, GameComponentCollectionEventArgs e)
        {
            if (this.inRun)
                e.GameComponent.Initialize();
            else
                this.notYetInitialized.Add(e.GameComponent);
        }

        private void OnComponentRemoved(object sender, GameComponentCollectionEventArgs e)
        {
            this.notYetInitialized.Remove(e.GameComponent);
        }
    }
}
