using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace Tomahawk.Runtime.Storage
{
    /// <summary>
    /// Game component that shows the storage device selector for a player and keeps the chosen
    /// device. A canceled selection or a disconnected device is reported through events, whose
    /// handlers decide through EventResponse whether the player is asked again.
    /// </summary>
    public class StorageDeviceManager : GameComponent
    {
        #region Fields

        private StorageDevice device;
        private PlayerIndex player = PlayerIndex.One;

        /// <summary>
        /// Set by PromptForDevice; the selector is shown on the next update the guide allows it.
        /// </summary>
        private bool showSelector;

        /// <summary>
        /// Set when a Prompt response asks the player whether to choose again.
        /// </summary>
        private bool showPrompt;

        /// <summary>
        /// True while the selector or the prompt is on screen.
        /// </summary>
        private bool guideShown;

        #endregion

        #region Events

        /// <summary>
        /// Raised when a connected device was chosen.
        /// </summary>
        public event EventHandler DeviceSelected;

        /// <summary>
        /// Raised when the selector closed without a device.
        /// </summary>
        public event EventHandler<StorageDeviceEventArgs> DeviceSelectorCanceled;

        /// <summary>
        /// Raised when the chosen device is no longer connected.
        /// </summary>
        public event EventHandler<StorageDeviceEventArgs> DeviceDisconnected;

        /// <summary>
        /// Raised when the player answered the "choose again?" prompt.
        /// </summary>
        public event EventHandler<StorageDevicePromptEventArgs> DevicePromptClosed;

        #endregion

        #region Properties

        /// <summary>
        /// The chosen device, or null while none is chosen.
        /// </summary>
        public StorageDevice Device
        {
            get { return this.device; }
        }

        /// <summary>
        /// The player the selector is shown for.
        /// </summary>
        public PlayerIndex Player
        {
            get { return this.player; }
            set { this.player = value; }
        }

        #endregion

        public StorageDeviceManager(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Asks for a device: the selector is shown on a following update.
        /// </summary>
        public void PromptForDevice()
        {
            this.showSelector = true;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // A device that went away is dropped and reported.
            if (this.device != null && !this.device.IsConnected)
            {
                this.ReportNoDevice(this.DeviceDisconnected);
            }

            // Only one guide dialog can be open at a time.
            if (this.guideShown || Guide.IsVisible)
            {
                return;
            }

            if (this.showSelector)
            {
                this.showSelector = false;
                this.guideShown = true;
                Guide.BeginShowStorageDeviceSelector(this.player, this.OnSelectorClosed, null);
            }
            else if (this.showPrompt)
            {
                this.showPrompt = false;
                this.guideShown = true;
                Guide.BeginShowMessageBox(this.player, "No storage device",
                    "No storage device is selected. Do you want to select one?",
                    new List<string> { "Yes", "No" }, 0, MessageBoxIcon.Alert, this.OnPromptClosed, null);
            }
        }

        private void OnSelectorClosed(IAsyncResult result)
        {
            this.device = Guide.EndShowStorageDeviceSelector(result);
            this.guideShown = false;

            if (this.device != null && this.device.IsConnected)
            {
                if (this.DeviceSelected != null)
                {
                    this.DeviceSelected(this, EventArgs.Empty);
                }
            }
            else
            {
                this.ReportNoDevice(this.DeviceSelectorCanceled);
            }
        }

        private void OnPromptClosed(IAsyncResult result)
        {
            int? choice = Guide.EndShowMessageBox(result);
            this.guideShown = false;

            // The first button ("Yes") asks for a device again.
            StorageDevicePromptEventArgs args = new StorageDevicePromptEventArgs();
            args.PromptForDevice = choice.HasValue && choice.Value == 0;
            if (this.DevicePromptClosed != null)
            {
                this.DevicePromptClosed(this, args);
            }
            if (args.PromptForDevice)
            {
                this.showSelector = true;
            }
        }

        /// <summary>
        /// Drops the device and raises the event, whose handlers choose what happens next
        /// (Prompt unless they say otherwise).
        /// </summary>
        private void ReportNoDevice(EventHandler<StorageDeviceEventArgs> handler)
        {
            this.device = null;
            StorageDeviceEventArgs args = new StorageDeviceEventArgs();
            args.EventResponse = StorageDeviceSelectorEventResponse.Prompt;
            if (handler != null)
            {
                handler(this, args);
            }

            switch (args.EventResponse)
            {
                case StorageDeviceSelectorEventResponse.Force:
                    this.showSelector = true;
                    break;
                case StorageDeviceSelectorEventResponse.Prompt:
                    this.showPrompt = true;
                    break;
            }
        }
    }
}
