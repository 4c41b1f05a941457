/*
 * Runs the game as a single engine object that derives from the XNA Game class and is reached
 * through a static instance. Run loads the engine configuration, sets up the graphics device and
 * trial-mode state, then hands control to the XNA loop. That loop calls Initialize, LoadContent,
 * then Update and Draw each frame, and finally EndRun. Initialize builds the managers that the
 * frame methods and the public properties read, so those properties return null until it has run.
 * Update and Draw both give way to LoadingScreen while a load is in progress. Events let game code
 * hook in around initialization and each update, replace scene drawing, and react to trial unlock
 * or game-state unload.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

using Tomahawk.Runtime.Audio;
using Tomahawk.Runtime.Canvas;
using Tomahawk.Runtime.Components;
using Tomahawk.Runtime.Console;
using Tomahawk.Runtime.CrashDump;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.Localization;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Networking;
using Tomahawk.Runtime.Physics;
using Tomahawk.Runtime.Player;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Particles;
using Tomahawk.Runtime.Resources;
using Tomahawk.Runtime.Scene;
using Tomahawk.Runtime.Storage;
using Tomahawk.Runtime.Threading;
using Tomahawk.Runtime.Utils;
using Tomahawk.Runtime.LoadingScreens;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Physics.Interfaces;


namespace Tomahawk.Runtime
{
    public class Engine : Game
    {
        public delegate void EngineNotification();
        public delegate void UpdateNotification(float elapsedTime);

        public delegate void CustomRenderingDelegate(GameTime gameTime, GraphicsDevice gd);
		public delegate void GameStateDelegate(GameState gameState);

        public event EngineNotification OnBeforeInitialize;
        public event EngineNotification OnAfterInitialize;
		public event EngineNotification OnTrialUnlock;
        public event UpdateNotification OnBeforeUpdate;
        public event UpdateNotification OnAfterUpdate;
		public event GameStateDelegate OnBeforeGamestateUnload;

        public event CustomRenderingDelegate OnCustomRendering;

        static private Profile UpdateSection = Profile.Get("Engine.Update");
        static private Profile DrawSection = Profile.Get("Engine.Draw");

		/// <summary>
		/// The graphics device object doubles as the lock for resource work, so locking it shares
		/// one monitor with any other code that locks the device. It goes through Instance, so it
		/// always means the singleton's device.
		/// </summary>
		public static object ResourceLock
		{
			get { return Instance.GraphicsDevice; }
		}

		/// <summary>
		/// Separate lock object for storage use, created once per process.
		/// </summary>
		static private object storageUseLock = new object();
		public static object StorageUseLock
		{
			get { return storageUseLock; }
		}
        #region SINGLETON
		/// <summary>
		/// Created by the static constructor the first time Engine is touched. The public setter
		/// lets another instance, such as a subclass built through the protected constructor,
		/// replace it; after that, Instance returns the replacement.
		/// </summary>
		protected static Engine instance = null;
        public static Engine Instance
        {
            get { return Engine.instance; }
            set { Engine.instance = value; }
        }
        static Engine()
        {
            Engine.instance = new Engine();
        }

        protected Engine() { }
        #endregion

        #region FIELDS
		
        GraphicsDeviceManager graphicsDeviceManager;

		ResourceManager resourceManager;
        InputManager inputManager;
        SceneManager sceneManager;
        CameraManager cameraManager;
        CanvasManager canvasManager;
        PhysicsManager physicsManager;
        AudioManager audioManager;
        RenderManager renderManager;
        MaterialManager materialManager;
        ParticlesManager particlesManager;
		PlayerManager playerManager;
		StorageManager storageManager;
        NetworkManager networkManager;
        LocalizationManager localizationManager;

        /// <summary>
        /// Run passes this type to XWorld when it creates the configuration, so changing
        /// EngineConfigType or EngineConfigArchetype only has an effect before Run is called.
        /// </summary>
        System.Type engineCofigType = typeof(XEngineConfiguration);
        private string engineConfigArchetype = @"Tomahawk.Content\Config\EngineConfig.xml";

		XEngineConfiguration engineConfiguration;
		GameState currentGameState;

        /// <summary>
        /// Ratio of real screen size to virtual canvas size, computed in Run; it stays (1,1) until
        /// then.
        /// </summary>
        Vector2 virtualCanvasScale = Vector2.One;

		/// <summary>
		/// Trial state seen in the previous Update, used to detect the frame on which a trial
		/// becomes a full game.
		/// </summary>
		bool isTrialModeLastValue = false;

        Color clearColor = Color.CornflowerBlue;
        float clearDepth = 1.0f;

		Color ambientColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        #endregion

        #region PROPERTIES
        public Type EngineConfigType
        {
            get { return this.engineCofigType; }
            set { this.engineCofigType = value; }
        }
        public string EngineConfigArchetype
        {
            get { return this.engineConfigArchetype; }
            set { this.engineConfigArchetype = value; }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Must be called once on the singleton to start the game. It returns only when the XNA
        /// loop ends, and any exception thrown inside the loop reaches the catch below.
        /// </summary>
        public void Run()
        {
			try
			{
				// The configuration must exist before anything else, because device settings,
				// vsync and the canvas check below all read it. The cast yields null if the
				// created object is not an XEngineConfiguration.
				this.engineConfiguration = XWorld.Instance.CreateObject(this.engineCofigType, "Configuration", this.engineConfigArchetype) as XEngineConfiguration;
				SerialBoost.Instance.UsePackages = this.engineConfiguration.SerialBoostEnabled;

				graphicsDeviceManager = new GraphicsDeviceManager(this);
                // These handlers are hooked before the device is created, so resets and the
                // multisampling choice are handled from the first device on.
                graphicsDeviceManager.DeviceReset += new EventHandler(OnDeviceReset);
				graphicsDeviceManager.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(this.OnPreparingDeviceSettings);
				this.graphicsDeviceManager.SynchronizeWithVerticalRetrace = this.engineConfiguration._Video.vsync;

				// Requests a 1280x720 fullscreen mode. If no supported display mode matches
				// exactly, nothing is applied.
				InitGraphicsMode(this.graphicsDeviceManager, 1280, 720, true);

                // Example: a 1280x720 screen with a 640x360 virtual canvas gives (2, 2) and
                // passes. A 640x480 canvas gives (2, 1.5) and throws below, since only uniform
                // scaling is allowed.
                virtualCanvasScale.X = (float)engineConfiguration._Video.screenWidth / (float)engineConfiguration._Video.virtualCanvasWidth;
                virtualCanvasScale.Y = (float)engineConfiguration._Video.screenHeight / (float)engineConfiguration._Video.virtualCanvasHeight;
                if (virtualCanvasScale.X != virtualCanvasScale.Y)
                {
                    throw new Exception("Unsupported virtual canvas size. Must be multiple of the screen size");
                }

				// Gamer services are added as a component here because Guide is used later for
				// trial mode, message boxes and compose messages.
				Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));

				if(engineConfiguration.SimulateTrialMode)
					Guide.SimulateTrialMode = true;

				isTrialModeLastValue = Guide.IsTrialMode;

				// Blocks inside the XNA loop until the game exits.
				base.Run();
			}
			catch(Exception ex)
			{
				// When the BSOD option is on, a separate crash screen game runs with the failed
				// engine's device and content. The exception is rethrown in either case.
				if (Engine.Instance.EngineConfiguration._BSOD.Enabled)
				{
					CrashDebugGame cdbg = new CrashDebugGame(ex, Engine.Instance.GraphicsDevice, Engine.Instance.Content);
					cdbg.Run();
				}

				throw ex;
			}
        }
		/// <summary>
		/// Runs before each device creation and applies the configured multisampling type. Quality
		/// 0 selects the lowest quality level of that type.
		/// </summary>
		void OnPreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
		{
			PresentationParameters pp = e.GraphicsDeviceInformation.PresentationParameters;

			MultiSampleType msType = Engine.Instance.EngineConfiguration._Video.multisampling;
			pp.MultiSampleQuality = 0;
			pp.MultiSampleType = msType;
		}

		/// <summary>
		/// Rendering surfaces are rebuilt after a device reset. The null checks cover resets that
		/// happen before Initialize has created the render manager.
		/// </summary>
		private void OnDeviceReset(object sender, EventArgs e)
		{
            if (RenderManager != null && GraphicsDevice != null)
            {
                RenderManager.ReloadSurfaces(GraphicsDevice);
            }
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The console is set up first so that output from the managers and events below can be
            // shown. Its prompt is pointed at HandleConsoleInput.
            ConsoleComponent.Register(this, ref this.engineConfiguration._Console);
            ConsoleComponent.WriteLine("###", Color.LightGreen);
            ConsoleComponent.WriteLine("### Tomahawk Engine Console", Color.LightGreen);
            ConsoleComponent.WriteLine("###", Color.LightGreen);
            ConsoleComponent.WriteLine("", Color.LightGreen);
            ConsoleComponent.Prompt(">> ", HandleConsoleInput);


            this.sceneManager = new SceneManager();
            // The physics manager exists only when physics is enabled; otherwise PhysicsManager
            // stays null. Update and EndRun skip it by checking the same flag.
            if (this.engineConfiguration._Physics.enabled)
            {
				this.physicsManager = new PhysicsManager();
            }
                      

            this.canvasManager = new CanvasManager(GraphicsDevice);
            this.inputManager = new InputManager();
            this.cameraManager = new CameraManager();
            this.audioManager = new AudioManager(engineConfiguration._Audio.settings);
            this.resourceManager = new ResourceManager(GraphicsDevice);
			this.playerManager = new PlayerManager();
            this.renderManager = new RenderManager();
            this.materialManager = new MaterialManager();
            this.particlesManager = new ParticlesManager();
            this.networkManager = new NetworkManager();
            this.localizationManager = new LocalizationManager();
			this.storageManager = new StorageManager(this);

            // Creates a camera named "default" that covers the full viewport. It needs the scene
            // manager created above and an existing device.
            Instance.SceneManager.CreateCamera(graphicsDeviceManager.GraphicsDevice.Viewport, "default");

            // Raised before base.Initialize, so any components that subscribers add here are still
            // initialized and get their content loaded by the base call.
            if (this.OnBeforeInitialize != null)
				this.OnBeforeInitialize();
            

            // Example: a TargetElapsed of 0.0166 with FixedStep on asks XNA to call Update about
            // 60 times a second.
            this.IsFixedTimeStep = engineConfiguration._GameLoop.FixedStep;
            this.TargetElapsedTime = TimeSpan.FromSeconds(engineConfiguration._GameLoop.TargetElapsed);
                        
            // Each overlay component registers itself with its settings from the configuration.
            // The settings are passed by reference, so Register can change the configuration's own
            // fields.
            FramerateComponent.Register(this, ref this.engineConfiguration._Overlay.framerate);
            FreeCamComponent.Register(this, ref this.engineConfiguration._Overlay.freeCam);
            InfoComponent.Register(this, ref this.engineConfiguration._Overlay.info);

			// Initializes the registered components and, through XNA, calls LoadContent before
			// returning.
			base.Initialize();

			// Set only after the render manager exists, because the setter writes into its
			// environment light.
			AmbientColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

			if (this.OnAfterInitialize != null)
				this.OnAfterInitialize();
        }
		/// <summary>
		/// Applies a back-buffer size only if it fits. A windowed size must not exceed the current
		/// desktop mode, and a fullscreen size must match a supported mode exactly. Returns true
		/// when the change was applied, and false with the device untouched otherwise.
		/// </summary>
		private bool InitGraphicsMode(GraphicsDeviceManager graphics, int iWidth, int iHeight, bool bFullScreen)
		{
			if (!bFullScreen)
			{

				if ((iWidth <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width)
				&& (iHeight <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height))
				{
					graphics.PreferredBackBufferWidth = iWidth;
					graphics.PreferredBackBufferHeight = iHeight;
					graphics.IsFullScreen = bFullScreen;
					graphics.ApplyChanges();
					return (true);
				}
			}
			else
			{
				DisplayModeCollection modes = GraphicsAdapter.DefaultAdapter.SupportedDisplayModes;

				foreach (DisplayMode dm in modes)
				{
					if (dm.Width == iWidth && dm.Height == iHeight)
					{
						graphics.PreferredBackBufferWidth = iWidth;
						graphics.PreferredBackBufferHeight = iHeight;
						graphics.IsFullScreen = bFullScreen;
						graphics.ApplyChanges();
						return (true);

					}
				}
			}
			return (false);
		}

        /// <summary>
        /// Handles each line typed at the console. The command table is built lazily when the first
        /// line arrives.
        /// </summary>
        private void HandleConsoleInput(string text)
        {
            if (!ConsoleCommand.IsCommandTableBuilt) { ConsoleCommand.BuidCommandTable(); }

            // Example: "spawn box 3" gives the words ["spawn", "box", "3"], and Execute receives
            // "spawn" plus the whole array, name included. Repeated spaces produce empty entries.
            string[] words = text.Split(new Char[] { ' ', '\t' });

            if (words.Length > 0)
            {
                string result = Tomahawk.Runtime.Console.ConsoleCommand.Execute(words[0], words);
                ConsoleComponent.WriteLine(result, Color.LightYellow);
            }

            // The prompt is registered again after every line, so further input keeps reaching
            // this method.
            ConsoleComponent.Prompt(">> ", HandleConsoleInput);
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // The scene and override shaders come from names in the video configuration. When
            // SceneShader is null, Draw falls back to drawing the scene and canvas directly.
            base.LoadContent();

            RenderManager.SceneShader = MaterialManager.Load<SASSceneEffect>(this.engineConfiguration._Video.sceneShaderName, Content);
            RenderManager.ObjectShaderOverride = MaterialManager.Load<SASEffect>(this.engineConfiguration._Video.objectShaderOverrideName, Content);
        }

		public Color ClearColor
		{
			get { return this.clearColor; }
			set { this.clearColor = value; }
		}

		public float ClearDepth
		{
			get { return this.clearDepth; }
			set { this.clearDepth = value; }
		}
		
		/// <summary>
		/// Setting the color also copies it into the render manager's first light, so the render
		/// manager must exist. Assigning only the field would not change rendering.
		/// </summary>
		public Color AmbientColor
		{
			get { return this.ambientColor; }
			set 
			{ 
				this.ambientColor = value;
				RenderManager.Environment.light0.ambient = value.ToVector4();
			}
		}

        #region Draw...
        /// <summary>
        /// While loading is still in progress, the loading screen draws itself here. Returning
        /// false makes XNA skip Draw and EndDraw for this frame.
        /// </summary>
        protected override bool BeginDraw()
        {
            if (LoadingScreen.Working && !LoadingScreen.LoadingFinished)
            {
                LoadingScreen.Draw();
                return false;
            }
            return base.BeginDraw();
        }
        /// <summary>
        /// Picks one of three drawing paths. A subscriber to OnCustomRendering replaces all scene
        /// drawing. A loaded scene shader draws the scene through its effect, between the pre- and
        /// post-render steps of both managers. Otherwise the scene is drawn directly with the
        /// canvas on top.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Environment times are set first so that every path below sees this frame's values.
            RenderManager.Environment.time = (float)gameTime.TotalGameTime.TotalSeconds;
            RenderManager.Environment.elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            GraphicsDevice device = this.graphicsDeviceManager.GraphicsDevice;

             XWorld.Instance.PreRender();

			if (this.OnCustomRendering != null)
            {
                this.OnCustomRendering(gameTime, device);
            }
            else if(RenderManager.SceneShader != null)
            {
                SASEffect.currentRenderGroup = SASEffect.RenderGroup.Color;
                SceneManager.PreRender(device);
                RenderManager.PreRender(device);

                // SCENE DRAWING
                RenderManager.SceneShader.Effect.DrawScene(device);

                RenderManager.PostRender(device);
                SceneManager.PostRender(device);
            }
            else
            {
                #region standard drawing
                // Clears the color buffer to ClearColor and the depth buffer to 1.0 before
                // drawing.
                this.graphicsDeviceManager.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, clearColor, 1.0f, 0);

                SASEffect.currentRenderGroup = SASEffect.RenderGroup.Color;
                SceneManager.PreRender(device);
                SceneManager.Render(device);
                SceneManager.PostRender(device);

                canvasManager.Render();
                #endregion
            }

            // Once loading has finished but the loading screen is still working, it is drawn over
            // the scene.
            if (LoadingScreen.Working && LoadingScreen.LoadingFinished)
            {
                LoadingScreen.Draw();
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Null until RenderShadows has run once.
        /// </summary>
        Texture2D txShadowMap;
        public Texture2D ShadowMapTexture
        {
            get{ return txShadowMap;}
        }
        RenderTarget2D rtShadowMap;
        private void SetupShadowMap(GraphicsDevice device)
        {
            rtShadowMap = new RenderTarget2D(device,512,512,1,SurfaceFormat.Color);
        }
        /// <summary>
        /// Sets opaque, depth-tested render states and creates the 512x512 shadow target on first
        /// use. It then clears the target to white, switches back to the back buffer and keeps the
        /// target's texture in ShadowMapTexture. The target is unbound before GetTexture, which
        /// needs it no longer set on the device.
        /// </summary>
        public void RenderShadows(GraphicsDevice device)
        {
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.AlphaTestEnable  = false;
            device.RenderState.DepthBufferEnable = true;
            device.RenderState.DepthBufferFunction = CompareFunction.LessEqual;
            device.RenderState.DepthBufferWriteEnable = true;
            if (rtShadowMap == null)
                SetupShadowMap(device);
            device.SetRenderTarget(0,rtShadowMap);
            graphicsDeviceManager.GraphicsDevice.Clear(Color.White);
            device.SetRenderTarget(0,null);
            txShadowMap = rtShadowMap.GetTexture();
        }
        #endregion
        /// <summary>
        /// Looked up in the game services on every access; returns null when no IPhysicsService is
        /// registered.
        /// </summary>
        public IPhysicsService PhysService
        {
            get { return (IPhysicsService)Services.GetService(typeof(IPhysicsService)); }
        }
        #region PROPERTIES
        public GraphicsDeviceManager GraphicDeviceManager
        {
            get { return this.graphicsDeviceManager; }
        }

        public SceneManager SceneManager
        {
            get { return sceneManager; }
        }
        public InputManager InputManager
        {
            get { return inputManager; }
        }
        public CameraManager CameraManager
        {
            get { return cameraManager; }
        }
		public CanvasManager CanvasManager
        {
			get { return canvasManager; }
        }
        public PhysicsManager PhysicsManager
        {
            get { return physicsManager; }
        }
        public AudioManager AudioManager
        {
            get { return audioManager; }
        }
		public ResourceManager ResourceManager
        {
			get { return resourceManager; }
        }

        public Vector2 VirtualCanvasScale
        {
            get { return virtualCanvasScale; }
        }

		public XEngineConfiguration EngineConfiguration
		{
            get { return this.engineConfiguration; }
		}

		public GameState CurrentGameState
		{
			get { return this.currentGameState; }
		}

		public RenderManager RenderManager
		{
			get { return this.renderManager; }
		}

		public MaterialManager MaterialManager
		{
			get { return this.materialManager; }
		}

		public ParticlesManager ParticlesManager
		{
			get { return this.particlesManager; }
		}

		public PlayerManager PlayerManager
		{
			get { return this.playerManager; }
		}

		public StorageManager StorageManager
		{
			get { return this.storageManager; }
		}

        public NetworkManager NetworkManager
        {
            get { return this.networkManager; }
        }

        public LocalizationManager LocalizationManager
        {
            get { return this.localizationManager; }
        }

		/// <summary>
		/// Reads Guide on every access, not the cached value used to detect unlocks.
		/// </summary>
		public bool IsTrialMode
		{
			get { return Guide.IsTrialMode; }
		}

		/// <summary>
		/// Multiplier applied to frame time in Update, so 0.5 gives half-speed game time. The
		/// gameTime passed to base.Update is not scaled.
		/// </summary>
		float timeSpeed = 1.0f;
		public float TimeSpeed
		{
			get { return this.timeSpeed; }
			set { this.timeSpeed = value; }
		}
        #endregion

        #region Methods...
        /// <summary>
        /// Update order matters. It runs the loading screen gate, storage, physics results, the
        /// before event, then audio, network, input, world and scene. After that come pending
        /// resources, the after event and finally the next physics step.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Example: a 0.016 s frame with TimeSpeed 0.5 hands 0.008 s to every system below.
            float elapsedTime = (float)(gameTime.ElapsedGameTime.TotalSeconds * this.timeSpeed);

            if (LoadingScreen.Working)
            {
                LoadingScreen.Update(elapsedTime);
                // While loading runs, only the loading screen advances; nothing else updates until
                // it reports finished.
                if (!LoadingScreen.LoadingFinished) return;
            }
           

			this.storageManager.Update();

            if (this.engineConfiguration._Physics.enabled)
            {
				// Waits for physics results and updates the world before any game logic runs this
				// frame.
				PhysicsManager.WaitForResults();
				PhysicsManager.UpdateWorld();
            }

            if (this.OnBeforeUpdate != null)
				this.OnBeforeUpdate(elapsedTime);


            audioManager.Update(elapsedTime);
            this.networkManager.Update(elapsedTime); 
            this.inputManager.Update(elapsedTime);
            XWorld.Instance.Update(elapsedTime);

            this.sceneManager.Update();

            this.lastElapsedTime = elapsedTime;

			// Queued resources are loaded through the current game state's content manager.
			// Nothing is loaded while no game state is set.
			if (currentGameState != null)
			{
				resourceManager.LoadPendantResources(currentGameState.ContentManager);
			}

            if (this.OnAfterUpdate != null)
                this.OnAfterUpdate(elapsedTime);

            // The next simulation step starts only after all logic and the after-update event have
            // run, using this frame's scaled time.
            if (this.engineConfiguration._Physics.enabled)
            {
                this.PhysicsManager.Simulate(elapsedTime);
            }

			// OnTrialUnlock fires once, on the frame the trial flag goes from true to false. The
			// stored value is refreshed every frame.
			if (this.isTrialModeLastValue && Guide.IsTrialMode == false && OnTrialUnlock != null)
				OnTrialUnlock();

			this.isTrialModeLastValue = Guide.IsTrialMode;

            base.Update(gameTime);
        }

		/// <summary>
		/// Scaled time of the last Update that got past the loading screen gate; it keeps its
		/// previous value while loading.
		/// </summary>
		float lastElapsedTime = 0.0f;
		public float LastElapsedTime
		{
			get { return lastElapsedTime; }
		}

		/// <summary>
		/// Only stores the reference and raises no event.
		/// </summary>
		internal void setCurrentGameState(GameState gameState)
		{
			currentGameState = gameState;
		}

        /// <summary>
        /// Managed threads are killed before Exit so that none keep running while the game shuts
        /// down.
        /// </summary>
        public void Stop()
        {
            ManagedThread.KillAllThreads();
            Exit();
        }
        #endregion
        #region Private Methods...
        void setDeviceStateDefault3D(GraphicsDevice device)
        {
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = Blend.One;
            device.RenderState.DestinationBlend = Blend.DestinationAlpha;

            device.SamplerStates[0].AddressU = TextureAddressMode.Wrap;
            device.SamplerStates[0].AddressV = TextureAddressMode.Wrap;
        }
        /// <summary>
        /// Disposes physics when it was enabled and disposes any active loading screen. It then
        /// saves the console to console.log through the storage manager before the base shutdown.
        /// </summary>
        protected override void EndRun()
        {
            if (this.engineConfiguration._Physics.enabled)
            {
                this.physicsManager.Dispose();
            }

            if (LoadingScreen.ActiveScreen != null)
            {
                LoadingScreen.ActiveScreen.Dispose();
            }
            if (ConsoleComponent.Instance != null)
            {
                Instance.StorageManager.Save<ConsoleComponent>(ConsoleComponent.Instance, "Console", "console.log");
            }
            base.EndRun();
        }

        /// <summary>
        /// Shows a message box for the default player's gamepad, or player one when there is none,
        /// with the first option focused and an alert icon. It returns at once, and popUpCallback
        /// ends the call.
        /// </summary>
        public void ShowSimplePopUpMessage(string Title, string Msg, IEnumerable<string>options)
        {
            PlayerIndex idx = PlayerIndex.One;
            if (playerManager.DefaultPlayer != null)
            {
                idx = playerManager.DefaultPlayer.GamepadIndex;
            }
            Guide.BeginShowMessageBox(idx, Title, Msg, options,0, MessageBoxIcon.Alert, popUpCallback, null);
        }
        /// <summary>
        /// Completes the asynchronous message box; the option index it returns is discarded.
        /// </summary>
        void popUpCallback(IAsyncResult ar)
        {
            Guide.EndShowMessageBox(ar);
        }

        /// <summary>
        /// Opens the compose-message screen with the text filled in and no recipients given, using
        /// the same player choice as the pop-up.
        /// </summary>
        public void ShowSendMessage(string MsgText)
        {
            PlayerIndex idx = playerManager.DefaultPlayer != null ? playerManager.DefaultPlayer.GamepadIndex : PlayerIndex.One;
            Guide.ShowComposeMessage(idx, MsgText, null);
        }
		#endregion
        #endregion

        /// <summary>
        /// Lets game-state code raise OnBeforeGamestateUnload with the state about to be unloaded.
        /// </summary>
        internal void NotifyBeforeUnload(GameState prevGameState)
        {
            if (this.OnBeforeGamestateUnload != null)
                this.OnBeforeGamestateUnload(prevGameState);
        }

        /// <summary>
        /// Stages are numbered 0 to 4, from Background to Hud.
        /// </summary>
        public enum RenderingStages
        {
            Background = 0,
            BeforeScene = 1,
            Scene = 2,
            AfterScene = 3,
            Hud = 4
        }
    }
}
