// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.GraphicsDeviceManager and its event data).
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The settings a graphics device is about to be created or reset with.
    /// </summary>
    public class GraphicsDeviceInformation
    {
        private GraphicsAdapter adapter = GraphicsAdapter.DefaultAdapter;
        private DeviceType deviceType = DeviceType.Hardware;
        private PresentationParameters presentationParameters = new PresentationParameters();

        public GraphicsAdapter Adapter
        {
            get { return this.adapter; }
            set { this.adapter = value; }
        }

        public DeviceType DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        public PresentationParameters PresentationParameters
        {
            get { return this.presentationParameters; }
            set { this.presentationParameters = value; }
        }
    }

    /// <summary>
    /// Lets handlers change the settings before the device is created or reset.
    /// </summary>
    public class PreparingDeviceSettingsEventArgs : EventArgs
    {
        private GraphicsDeviceInformation graphicsDeviceInformation;

        public PreparingDeviceSettingsEventArgs(GraphicsDeviceInformation graphicsDeviceInformation)
        {
            this.graphicsDeviceInformation = graphicsDeviceInformation;
        }

        public GraphicsDeviceInformation GraphicsDeviceInformation
        {
            get { return this.graphicsDeviceInformation; }
        }
    }

    /// <summary>
    /// Creates and configures the game's graphics device; registers itself in the game's services.
    /// </summary>
    public class GraphicsDeviceManager : IDisposable
    {
        public static readonly int DefaultBackBufferWidth = 800;
        public static readonly int DefaultBackBufferHeight = 600;

        private GraphicsDevice device;
        private int preferredBackBufferWidth = DefaultBackBufferWidth;
        private int preferredBackBufferHeight = DefaultBackBufferHeight;
        private bool isFullScreen;
        private bool synchronizeWithVerticalRetrace = true;

        public event EventHandler DeviceCreated;
        public event EventHandler DeviceReset;
        public event EventHandler<PreparingDeviceSettingsEventArgs> PreparingDeviceSettings;

        public GraphicsDeviceManager(Game game)
        {
            if (game == null)
                throw new ArgumentNullException("game");
            // This stub registers the manager under its own class type only, while XNA registers
            // it under IGraphicsDeviceManager and IGraphicsDeviceService, so a service lookup by
            // either interface gives null here.
            game.Services.AddService(typeof(GraphicsDeviceManager), this);
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return this.device; }
        }

        public int PreferredBackBufferWidth
        {
            get { return this.preferredBackBufferWidth; }
            set { this.preferredBackBufferWidth = value; }
        }

        public int PreferredBackBufferHeight
        {
            get { return this.preferredBackBufferHeight; }
            set { this.preferredBackBufferHeight = value; }
        }

        public bool IsFullScreen
        {
            get { return this.isFullScreen; }
            set { this.isFullScreen = value; }
        }

        /// <summary>
        /// This stub stores the flag but never applies it; XNA sets the presentation interval from
        /// it when it prepares the device settings.
        /// </summary>
        public bool SynchronizeWithVerticalRetrace
        {
            get { return this.synchronizeWithVerticalRetrace; }
            set { this.synchronizeWithVerticalRetrace = value; }
        }

        /// <summary>
        /// Creates the device with the preferred settings, or resets the existing one to them.
        /// </summary>
        public void ApplyChanges()
        {
            if (this.device == null)
            {
                this.CreateDevice();
                return;
            }

            GraphicsDeviceInformation information = this.PrepareSettings();
            PresentationParameters pp = this.device.PresentationParameters;
            pp.BackBufferWidth = information.PresentationParameters.BackBufferWidth;
            pp.BackBufferHeight = information.PresentationParameters.BackBufferHeight;
            pp.IsFullScreen = information.PresentationParameters.IsFullScreen;
            pp.MultiSampleType = information.PresentationParameters.MultiSampleType;
            pp.MultiSampleQuality = information.PresentationParameters.MultiSampleQuality;
            this.device.Reset();
            if (this.DeviceReset != null)
                this.DeviceReset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called by Game.Run before Initialize; does nothing once the device exists.
        /// </summary>
        internal void CreateDevice()
        {
            if (this.device != null)
                return;

            GraphicsDeviceInformation information = this.PrepareSettings();
            // This stub creates the device with no window handle, while XNA passes the handle of
            // the game's window.
            this.device = new GraphicsDevice(information.Adapter, information.DeviceType, IntPtr.Zero,
                information.PresentationParameters);
            if (this.DeviceCreated != null)
                this.DeviceCreated(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (this.device != null)
            {
                this.device.Dispose();
                this.device = null;
            }
        }

        /// <summary>
        /// The preferred settings, after PreparingDeviceSettings handlers had their say.
        /// </summary>
        private GraphicsDeviceInformation PrepareSettings()
        {
            GraphicsDeviceInformation information = new GraphicsDeviceInformation();
            information.PresentationParameters.BackBufferWidth = this.preferredBackBufferWidth;
            information.PresentationParameters.BackBufferHeight = this.preferredBackBufferHeight;
            information.PresentationParameters.IsFullScreen = this.isFullScreen;
            if (this.PreparingDeviceSettings != null)
                this.PreparingDeviceSettings(this, new PreparingDeviceSettingsEventArgs(information));
            return information;
        }
    }
}
