using Microsoft.Xna.Framework.Content;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Resources;

namespace Tomahawk.Runtime
{
	/// <summary>
	/// The base class for all GameStates in a Tomahawk game.
	/// </summary>
    public abstract class GameState
    {
		public delegate void GameStateNotification(string Result);
        public event GameStateNotification OnNotification;

		/// <summary>
		/// The local ContentManager from the GameState.
		/// </summary>
		private ContentManager contentManager;
        public ContentManager ContentManager
        {
            get { return contentManager; }
        }

        /// <summary>
        /// Engine.Instance must exist before any state is constructed.
        /// </summary>
        public GameState()
        {
            contentManager = new AdvancedContentManager(Engine.Instance.Services, (int) ResourceManager.ResourcePool.GameState);
        }

        protected void Notify(string Result)
        {
            if (OnNotification != null)
                OnNotification(Result);
        }

        /// <summary>
        /// Load this GameState. It will automatically unload other states if needed.
        /// </summary>
        public void Load()
        {
            // The previous state is unloaded and its marked pools released before this state
            // initializes, so both states' content never coexists.
            GameState lastGameState = Engine.Instance.CurrentGameState;

            if (lastGameState != null)
            {
                Engine.Instance.NotifyBeforeUnload(lastGameState);
                lastGameState.Unload();
                Engine.Instance.ResourceManager.UnloadPendantPools();
            }

            // OnInitialize runs before this becomes the current state and OnLoad runs after.
            OnInitialize();
            Engine.Instance.setCurrentGameState(this);
            OnLoad();
        }

		/// <summary>
		/// Unloads this GameState and all the objects and resources.
		/// </summary>
        public void Unload()
        {
            // OnDestroy runs first, while world objects, materials and content are still alive.
            OnDestroy();
            OnUnload();

            XWorld.Instance.DestroyAllPendantObjects();
            Engine.Instance.MaterialManager.Clear();
            Engine.Instance.ParticlesManager.Clear();
            Engine.Instance.RenderManager.ClearRenderCommandPool();
            Engine.Instance.RenderManager.ClearCommands();
            contentManager.Unload();
            // Unload is allowed only once per instance. After it, ContentManager is null and the
            // instance cannot be reused.
            contentManager = null;
        }

        protected abstract void OnLoad();
        protected abstract void OnUnload();
        protected abstract void OnInitialize();
        
		/// <summary>
		/// Called before the unloading of the objects and resources.
		/// This is your last chance to dispose in a clean way any
		/// GameState particular variables, objects or handlers.
		/// </summary>
		protected abstract void OnDestroy();
    }
}
