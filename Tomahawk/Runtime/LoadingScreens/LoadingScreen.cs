/*
 * Shows a loading screen while a loading delegate runs on a worker thread. Initialize creates the
 * canvas and loads the controls. Show makes the instance the single static active screen, and the
 * engine then calls the static Update and Draw each frame. The first update captures the back
 * buffer as a background and prepares the sprite batch, localization and timeline. After that, the
 * worker starts once IsReady allows it. Draw renders the tinted screenshot and controls. When the
 * worker has set loadingDone and IsDone agrees, Draw runs the finish callback, frees the
 * screenshot and clears the active screen. Screens are read from and written to XML through
 * SerialBoost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xna = Microsoft.Xna.Framework;
using Xna_Graphics = Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Input;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Runtime.LoadingScreens;
using System.Threading;
using Tomahawk.Runtime.Console;
using Tomahawk.Serialization;
using System.Xml.Serialization;
using System.IO;
using Tomahawk.Runtime.Timeline;
using System.Xml;
using Tomahawk.Runtime.Audio;
using Tomahawk.Runtime.Canvas.Sprite;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Localization;

namespace Tomahawk.Runtime.LoadingScreens
{
    public class LoadingScreen : IDisposable
    {
        [XmlAttribute("BackgroundEnabled")]
        public bool BackgroundEnabled = true;
        [XmlElement("BackgroundColor")]
        public Xna_Graphics.Color BackgroundColor = Xna_Graphics.Color.White;
        [XmlElement("Timeline")]
        public Tomahawk.Runtime.Timeline.Timeline Timeline = new Tomahawk.Runtime.Timeline.Timeline();
        [XmlElement("Controls")]
        public SerializableList<UIControl> Controls = new SerializableList<UIControl>();

        /// <summary>
        /// Holds the engine's frame interval while DoLoading changes it, so it can be restored
        /// afterwards.
        /// </summary>
        private TimeSpan targetElapsedTime = new TimeSpan();
        private Xna_Graphics.GraphicsDevice graphicsDevice;
        private ContentManager contentManager;
        private InputManager inputManager;
        private AudioManager audioManager;
        private UICanvas canvas;
        private Xna_Graphics.SpriteBatch spriteBatch;
        /// <summary>
        /// Copy of the last frame before the screen became active; it is drawn behind the controls.
        /// </summary>
        private Xna_Graphics.ResolveTexture2D screenshotTexture;
        private Xna.Rectangle screenRectangle = Xna.Rectangle.Empty;
        private int loadingProgress;
        private bool loadingDone;
        /// <summary>
        /// Filled by PostMessage from any thread and drained on the update thread, always under
        /// lock(this).
        /// </summary>
        private Queue<string> messages = new Queue<string>();
        /// <summary>
        /// Draw skips the screen while this is true, because the sprite batch and screen rectangle
        /// are only created by the first UpdateScreen.
        /// </summary>
        private bool firstUpdate = true;
        private Thread thread = null;
        /// <summary>
        /// Guards activeScreen. Update and Draw hold it for the whole call into the active screen.
        /// </summary>
        private static object activeScreenLock = new object();
        private static LoadingScreen activeScreen = null;
        
        public delegate void DoLoadingDelegate();
        public delegate void LoadingFinishedDelegate();

        private DoLoadingDelegate loadingDelegate;
        private LoadingFinishedDelegate loadingFinishedDelegate;
        [XmlIgnore]
        public Xna_Graphics.GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }
        [XmlIgnore]
        public ContentManager ContentManager
        {
            get { return contentManager; }
        }
        [XmlIgnore]
        public InputManager InputManager
        {
            get { return inputManager; }
        }
        [XmlIgnore]
        public AudioManager AudioManager
        {
            get { return audioManager; }
        }
        [XmlIgnore()]
        public UICanvas Canvas
        {
            get { return canvas; }
        }

        /// <summary>
        /// Can be called from the worker; the message reaches OnMessageReceived on the next
        /// UpdateScreen.
        /// </summary>
        public void PostMessage(string message)
        {
            lock (this)
            {
                messages.Enqueue(message);
            }
        }
        [XmlIgnore]
        public int LoadingProgress
        {
            get
            {
                lock (this)
                {
                    return loadingProgress;
                }
            }
            set
            {
                lock (this)
                {
                    loadingProgress = value;
                }
            }
        }
        [XmlIgnore]
        public static LoadingScreen ActiveScreen
        {
            get
            {
                lock (activeScreenLock)
                {
                    return activeScreen;
                }
            }
            private set
            {
                lock (activeScreenLock)
                {
                    // Only one screen can be active: setting a screen while any screen is set
                    // throws, even the same one. Clearing with null is always allowed.
                    if (value != null && activeScreen != null)
                        throw new Exception("There is already a loading screen active");
                    activeScreen = value;
                }
            }
        }
        [XmlIgnore()]
        public static bool Working
        {
            get
            {
                lock (activeScreenLock)
                {
                    return activeScreen != null;
                }
            }
        }
        protected bool LoadingDone
        {
            get { return loadingDone; }
        }
        public Thread WorkerThread
        {
            get { return thread; }
        }


        /// <summary>
        /// Passed to Timeline.Connect so that tracks can find their target controls by name.
        /// </summary>
        private object FindTargetObject(string name)
        {
            return FindControlByName<UIControl>(name);
        }

        /// <summary>
        /// Must run before Show, since UpdateScreen and DrawScreen use the canvas and content
        /// manager made here. Each call creates a new ContentManager.
        /// </summary>
        public void Initialize()
        {
            graphicsDevice = Engine.Instance.GraphicsDevice;
            canvas = new UICanvas(graphicsDevice);
            contentManager = new ContentManager(Engine.Instance.Services);
            inputManager = Engine.Instance.InputManager;
            audioManager = Engine.Instance.AudioManager;


            foreach (UIControl c in Controls)
            {
                c.Load(contentManager, Engine.Instance.LocalizationManager);
                c.AddToCanvas(canvas);
            }
            Timeline.Initialize();
        }

        private void LocalizeScreen(LocalizationManager localizationManager)
        {
            foreach (UIControl c in Controls)
            {
                c.Localize(contentManager, localizationManager);
            }
        }

        protected virtual void OnMessageReceived(string message)
        {
        }
        protected virtual void OnShow()
        { }
        protected virtual void OnUpdate(float elapsedTime)
        {
        }
        protected virtual void OnProcessInput(InputManager input)
        { 
        
        }

        /// <summary>
        /// Lets a subclass keep the screen up after the worker finishes; the default closes it as
        /// soon as loading is done.
        /// </summary>
        protected virtual bool IsDone()
        {
            return true;
        }
        /// <summary>
        /// Lets a subclass delay starting the worker; UpdateScreen asks it every frame until it
        /// returns true.
        /// </summary>
        protected virtual bool IsReady()
        {
            return true;
        }

        public static bool LoadingFinished
        {
            get
            {
                // Reads activeScreen without taking activeScreenLock, and returns true when no
                // screen is active.
                LoadingScreen screen = activeScreen;
                if (screen == null)
                    return true;
                return screen.LoadingDone;
            }
        }

        public void Show(DoLoadingDelegate loadingDelegate)
        {
            // This runs first, so if another screen is active the throw happens before any state
            // is changed.
            ActiveScreen = this;
            firstUpdate = true;
            this.loadingDelegate = loadingDelegate;
            loadingFinishedDelegate = null;
            loadingDone = false;
            thread = null;
            OnShow();
        }
        public void Show(DoLoadingDelegate loadingDelegate, LoadingFinishedDelegate loadingFinishedDelegate)
        {
            ActiveScreen = this;
            firstUpdate = true;
            this.loadingDelegate = loadingDelegate;
            this.loadingFinishedDelegate = loadingFinishedDelegate;
            loadingDone = false;
            // Resetting thread lets the next UpdateScreen start a new worker for this run.
            thread = null;
            OnShow();
        }

        /// <summary>
        /// Called by the engine. Holding activeScreenLock here means Dispose on another thread
        /// waits until the frame's update is finished.
        /// </summary>
        internal static void Update(float elapsedTime)
        {
            lock (activeScreenLock)
            {
                if (activeScreen != null)
                    activeScreen.UpdateScreen(elapsedTime);
            }
        }

        private void UpdateScreen(float elapsedTime)
        {
            if (firstUpdate)
            {
                // The screenshot is taken before this screen has drawn anything, so it holds the
                // last game frame.
                if (BackgroundEnabled)
                    TakeScreenshot();
                InitializeCanvas();
                LocalizeScreen(Engine.Instance.LocalizationManager);
                canvas.virtualCanvasScale = Engine.Instance.VirtualCanvasScale;
                Timeline.Connect(FindTargetObject);
                firstUpdate = false;
            }
            // Starts at most one worker per Show, because the thread field stays set until the
            // next Show.
            if (thread == null && IsReady())
            {
                ThreadStart ts = new ThreadStart(DoLoading);
                thread = new Thread(ts);
                thread.Start();
            }
            
            Engine.Instance.AudioManager.AudioEngine.Update();
            Engine.Instance.InputManager.Update(elapsedTime);
            if (Timeline != null)
            {
                Timeline.Update(elapsedTime);
            }

            // Same lock as PostMessage and LoadingProgress, so these hooks run while the worker
            // cannot post messages or change the progress.
            lock (this)
            {
                while (messages.Count() > 0)
                {
                    string message = messages.Dequeue();
                    OnMessageReceived(message);
                }

                OnProcessInput(Engine.Instance.InputManager);

                OnUpdate(elapsedTime);
            }
            
        }

        /// <summary>
        /// Searches each top-level control's tree in list order and returns the first match of type
        /// T, or null.
        /// </summary>
        protected T FindControlByName<T>(string name) where T : UIControl
        {
            foreach (UIControl c in Controls)
            {
                T control = c.FindControlByName<T>(name);
                if (control != null)
                    return control;
                
            }
            return null;
        }

        private void InitializeCanvas()
        {
            lock (Engine.ResourceLock)
            {
                spriteBatch = new Xna_Graphics.SpriteBatch(graphicsDevice);
                // Covers the whole back buffer. It is the target for the background and the root
                // rectangle passed to the controls' PreRender.
                screenRectangle = new Xna.Rectangle(0, 0, graphicsDevice.PresentationParameters.BackBufferWidth, graphicsDevice.PresentationParameters.BackBufferHeight);
            }
        }

        private void TakeScreenshot()
        {
            lock (Engine.ResourceLock)
            {
                // Releases the texture from an earlier run before making a new one.
                if (screenshotTexture != null)
                {
                    screenshotTexture.Dispose();
                }
                // Matches the back buffer's size and format with a single level, so
                // ResolveBackBuffer can copy into it.
                screenshotTexture = new Xna_Graphics.ResolveTexture2D(graphicsDevice,
                                                      graphicsDevice.PresentationParameters.BackBufferWidth,
                                                      graphicsDevice.PresentationParameters.BackBufferHeight,
                                                      1,
                                                      graphicsDevice.PresentationParameters.BackBufferFormat);
                graphicsDevice.ResolveBackBuffer(screenshotTexture);
            }
        }
        
        internal static void Draw()
        {
            lock (activeScreenLock)
            {
                // Waits for the first UpdateScreen, which creates what DrawScreen needs.
                if (activeScreen != null && !activeScreen.firstUpdate)
                    activeScreen.DrawScreen();
            }
        }

        /// <summary>
        /// Scratch values used by DrawScreen to compute the background tint.
        /// </summary>
        private Xna.Vector4 vC1, vC2, vC3;
        private Xna_Graphics.Color _bgColor;
        
        private void DrawScreen()
        {
            lock(Engine.ResourceLock)
            {
                // While the worker is still running, the screen clears and presents the frame
                // itself; once loading is done, both steps are skipped.
                if (!LoadingFinished)
                {
                    graphicsDevice.Clear(Xna_Graphics.ClearOptions.Target | Xna_Graphics.ClearOptions.DepthBuffer, Xna_Graphics.Color.Black, 0.0f, 0);
                }
                
                if (screenshotTexture != null)
                {
                    SpriteEffect effect = canvas.GetEffectAssignedToChannel("Background");
                    // With a Background channel effect, Immediate mode applies the effect's state
                    // to the draw; without one, Deferred mode is used.
                    spriteBatch.Begin(Xna_Graphics.SpriteBlendMode.AlphaBlend, effect != null ? Xna_Graphics.SpriteSortMode.Immediate : Xna_Graphics.SpriteSortMode.Deferred, Xna_Graphics.SaveStateMode.None);
                    if (effect != null)
                        effect.Begin();

                    // The tint is the component-wise product of the canvas overlay color and
                    // BackgroundColor, each scaled to 0..1. For example, an overlay alpha of 0
                    // gives a result alpha of 0 whatever BackgroundColor is.
                    vC1.X = canvas.overlayColor.R / 255.0f;
                    vC1.Y = canvas.overlayColor.G / 255.0f;
                    vC1.Z = canvas.overlayColor.B / 255.0f;
                    vC1.W = canvas.overlayColor.A / 255.0f;

                    vC2.X = BackgroundColor.R / 255.0f;
                    vC2.Y = BackgroundColor.G / 255.0f;
                    vC2.Z = BackgroundColor.B / 255.0f;
                    vC2.W = BackgroundColor.A / 255.0f;

                    Xna.Vector4.Multiply(ref vC1, ref vC2, out vC3);
                    // The casts truncate rather than round.
                    _bgColor.R = (byte)(vC3.X * 255.0f);
                    _bgColor.G = (byte)(vC3.Y * 255.0f);
                    _bgColor.B = (byte)(vC3.Z * 255.0f);
                    _bgColor.A = (byte)(vC3.W * 255.0f);


                    spriteBatch.Draw(screenshotTexture, screenRectangle, _bgColor);
                    spriteBatch.End();
                    if (effect != null)
                        effect.End();
                }
                bool anythingRendered = false;
                Xna.Vector2 scale = Xna.Vector2.One;
                

                foreach (UIControl control in Controls)
                {
                    // anythingRendered becomes true if any control reports drawing; it is passed
                    // to the canvas.
                    anythingRendered |= control.PreRender(ref screenRectangle, ref scale, 0.0f);
                }
                canvas.Render(anythingRendered);

                if (!LoadingFinished)
                {
                    graphicsDevice.Present();
                }
                // Closing requires both the worker to have finished and the subclass's IsDone.
                if(loadingDone && IsDone())
                {
                    if (loadingFinishedDelegate != null)
                    {
                        loadingFinishedDelegate.Invoke();
                    }
                    if (screenshotTexture != null)
                    {
                        screenshotTexture.Dispose();
                    }
                    screenshotTexture = null;
                    // Draw already holds activeScreenLock, and the setter takes it again; this
                    // works because Monitor locks are re-entrant on the same thread.
                    ActiveScreen = null;
                }
            }
        }

        private void DoLoading()
        {
            targetElapsedTime = Engine.Instance.TargetElapsedTime;
            try
            {
                // While loading, the engine's target frame interval is 0.1 seconds, which is ten
                // updates per second; finally restores it even on failure.
                Engine.Instance.TargetElapsedTime = TimeSpan.FromSeconds(0.1);

                ConsoleComponent.WriteLine("**********************************************************", Xna_Graphics.Color.Orange, true);
                ConsoleComponent.WriteLine("START LOADING", Xna_Graphics.Color.Orange, true);
                loadingDelegate();
            }
            catch (ThreadAbortException)
            {
                // An abort, such as one from Dispose, propagates, so loadingDone is never set.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is only logged, and loading still counts as done so the screen
                // can close.
                ConsoleComponent.WriteLine("LOADING FAILED: " + e.Message, Xna_Graphics.Color.Red, true);
            }
            finally
            {
                Engine.Instance.TargetElapsedTime = targetElapsedTime;
            }
            lock (this)
            {
                // Set under lock(this), but DrawScreen and LoadingFinished read it without that
                // lock.
                loadingDone = true;
            }
            ConsoleComponent.WriteLine("END LOADING", Xna_Graphics.Color.Orange, true);
            ConsoleComponent.WriteLine("**********************************************************", Xna_Graphics.Color.Orange, true);
        }

        /// <summary>
        /// T is not used; the instance itself is written, and FileMode.Create replaces any existing
        /// file.
        /// </summary>
        public void Serialize<T>(String file) where T : LoadingScreen
        {
            using (FileStream xmlFile = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                SerialBoost.Instance.Serialize(this).WriteTo(xmlFile);
            }
        }
        /// <summary>
        /// The file must hold XML for type T. SerialBoost handles the public fields marked above,
        /// with the program's subclasses of their controls, tracks and events, and skips the
        /// XmlIgnore properties.
        /// </summary>
        public static T Deserialize<T>(String file) where T : LoadingScreen
        {
            return (T)SerialBoost.Instance.Deserialize(typeof(T), file);
        }


        /// <summary>
        /// Aborts the worker if one was started, and clears ActiveScreen if this screen is the active one.
        /// </summary>
        public void Dispose()
        {
            // Aborting the worker means DoLoading never sets loadingDone for that run.
            lock (this)
            {
                if (thread != null)
                    thread.Abort();
            }
            lock (activeScreenLock)
            {
                if (activeScreen == this)
                    activeScreen = null;
            }
        }
    }
    
}
