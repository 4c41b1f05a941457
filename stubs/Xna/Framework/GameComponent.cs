// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework game components and their interfaces).
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A part of the game that the game initializes.
    /// </summary>
    public interface IGameComponent
    {
        void Initialize();
    }

    /// <summary>
    /// A part of the game updated every frame while enabled.
    /// </summary>
    public interface IUpdateable
    {
        bool Enabled { get; }
        int UpdateOrder { get; }
        void Update(GameTime gameTime);
    }

    /// <summary>
    /// A part of the game drawn every frame while visible.
    /// </summary>
    public interface IDrawable
    {
        bool Visible { get; }
        int DrawOrder { get; }
        void Draw(GameTime gameTime);
    }

    /// <summary>
    /// Base for components updated by the game loop.
    /// </summary>
    public class GameComponent : IGameComponent, IUpdateable, IDisposable
    {
        private Game game;
        private bool enabled = true;
        private int updateOrder;

        public GameComponent(Game game)
        {
            this.game = game;
        }

        public Game Game
        {
            get { return this.game; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public int UpdateOrder
        {
            get { return this.updateOrder; }
            set { this.updateOrder = value; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.game != null)
                this.game.Components.Remove(this);
        }
    }

    /// <summary>
    /// A game component that also draws and owns graphics content.
    /// </summary>
    public class DrawableGameComponent : GameComponent, IDrawable
    {
        private bool visible = true;
        private int drawOrder;
        private bool initialized;

        public DrawableGameComponent(Game game)
            : base(game)
        {
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return this.Game.GraphicsDevice; }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        public int DrawOrder
        {
            get { return this.drawOrder; }
            set { this.drawOrder = value; }
        }

        /// <summary>
        /// Loads the component's content the first time; the device exists by then.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (!this.initialized)
            {
                this.initialized = true;
                this.LoadContent();
            }
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.initialized)
            {
                this.initialized = false;
                this.UnloadContent();
            }
            base.Dispose(disposing);
        }
    }
}
