using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Console;

namespace Tomahawk.Runtime.Storage
{
    /// <summary>
    /// Manager for the selection of storage devices and reading/writing game content on to
    /// these devices. 
    /// </summary>
    public class StorageManager
    {    
        #region Fields
        /// <summary>
        /// Whether or not saving/reading is disabled.
        /// </summary>
        public bool? SaveDisabled { get; set; }

        /// <summary>
        /// Indicates that a game storage device is selected.
        /// </summary>
        bool GameDeviceSelected { get; set; }

        /// <summary>
        /// Indicates that all devices are selected.
        /// </summary>
        public bool AllDevicesSelected
        {
            get
            {
                // Only the game device exists, so its selection alone decides this.
                return GameDeviceSelected;
            }
        }

        /// <summary>
        /// Test to see if prompting for storage devices 
        /// and saving to a chosen device is complete and available.
        /// </summary>
        public bool ReadyToOperate
        {
            get 
            {
                // With no device selected, SaveDisabled set to true still counts as ready, because
                // every operation skips its work in that state. False or unset means the manager
                // is still waiting for a device.
                if (!AllDevicesSelected)
                {
                    if (SaveDisabled.HasValue)
                        return SaveDisabled.Value;
                    else
                        return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Indicates whether we are busy saving or loading.
        /// </summary>
        public bool Busy { get { return busy; } }

        /// <summary>
        /// Game storage device manager interacts with the device.
        /// </summary>
        StorageDeviceManager gameStorageDeviceManager;

        /// <summary>
        /// Handle on the instance of the game this selector is for.
        /// </summary>
        Game game;

        /// <summary>
        /// Initialized / Uninitialized flag.
        /// </summary>
        bool initialized;

        /// <summary>
        /// Is saving/loading.
        /// </summary>
        bool busy;

        /// <summary>
        /// Indicates selection process.
        /// </summary>
        bool promptingForDevices;

        /// <summary>
        /// Indicates device prompting.
        /// </summary>
        bool gameDevicePrompted;
        #endregion
        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="game">
        /// The game instance that this manager is associated with</param>
        public StorageManager(Game game)
        {
            this.game = game;
            initialized = false;
            GameDeviceSelected = false;
        }

        /// <summary>
        /// Resets the controller.
        /// </summary>
        public void Reset()
        {
            if (initialized)
            {
                initialized = false;

                // Remove device managers from the game components
                if (gameStorageDeviceManager != null)
                {
                    // Removed from Components before Dispose so the game no longer updates a
                    // disposed component.
                    game.Components.Remove(gameStorageDeviceManager);
                    gameStorageDeviceManager.Dispose();
                    // With the field cleared, every storage operation skips its work until
                    // Initialize runs again.
                    gameStorageDeviceManager = null;
                }

                // Reset everything
                SaveDisabled = null;
                // Together with SaveDisabled going back to null, this makes ReadyToOperate false
                // until a device is chosen or saving is disabled again.
                GameDeviceSelected = false;
            }
        }

        /// <summary>
        /// Initialize the storage manager.
        /// </summary>
        public void Initialize()
        {
            // Guarded so that a second call neither adds a second device manager nor subscribes
            // the handlers twice.
            if (!initialized)
            {
                // Create game device managers
                gameStorageDeviceManager = new StorageDeviceManager(game);

                // Add device managers to the game components
                game.Components.Add(gameStorageDeviceManager);

                // hook events of device managers
                gameStorageDeviceManager.DeviceDisconnected += gameStorageDeviceManager_DeviceDisconnected;
                gameStorageDeviceManager.DevicePromptClosed += gameStorageDeviceManager_DevicePromptClosed;
                gameStorageDeviceManager.DeviceSelected += gameStorageDeviceManager_DeviceSelected;
                gameStorageDeviceManager.DeviceSelectorCanceled += gameStorageDeviceManager_DeviceSelectorCanceled;

                initialized = true;
            }
        }

        /// <summary>
        /// Event handler that handles a selector cancellation event. In particular we need to make sure
        /// we force a new device selection to occur in this case.
        /// </summary>
        private void gameStorageDeviceManager_DeviceSelectorCanceled(object sender, StorageDeviceEventArgs e)
        {
            GameDeviceSelected = false;
            // Clearing the flag keeps ReadyToOperate false. Force is handed back to the device
            // manager so that a new selection is required.
            e.EventResponse = StorageDeviceSelectorEventResponse.Force;
        }

        /// <summary>
        /// Event handler that handles a device disconnection event. In particular we need to make sure
        /// we force a new device selection to occur in this case.
        /// </summary>
        private void gameStorageDeviceManager_DeviceDisconnected(object sender, StorageDeviceEventArgs e)
        {
            GameDeviceSelected = false;

            // Same response as a cancel: the manager stays unready and a new selection is forced.
            e.EventResponse = StorageDeviceSelectorEventResponse.Force;
        }

        /// <summary>
        /// Event handler that handles the selection of a device. This is where we can change things
        /// right before a device is selected (say, device specific actions that need to occur).
        /// </summary>
        private void gameStorageDeviceManager_DeviceSelected(object sender, EventArgs e)
        {
            GameDeviceSelected = true;
        }

        /// <summary>
        /// Event handler that handles the closing of the prompt GUI. This is where we can change things
        /// right before a device is selected (say, device specific actions that need to occur to wrap up
        /// the storage selection process).
        /// </summary>
        private void gameStorageDeviceManager_DevicePromptClosed(object sender, StorageDevicePromptEventArgs e)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Start prompting for storage devices.
        /// Set our flags and do most of the work prompting for devices
        /// to the class' Update().
        /// </summary>
        public void PromptForDevice()
        {
            // Update does the actual prompting. Clearing gameDevicePrompted lets the next Update
            // open the prompt once.
            promptingForDevices = true;
            gameDevicePrompted = false;
        }

        /// <summary>
        /// Save data to a serializable object.
        /// </summary>
        /// <typeparam name="T">Any class which inherits from <see cref="ISerializable"/>.</typeparam>
        /// <param name="saveObject">The object which contains the data to be saved.</param>
        /// <param name="folderName">Top level parent folder in which to save the 
        /// serializable object.</param>
        /// <param name="destinationFileName">The file name to which we wish to save our object.</param>
        public void Save<T>(T saveObject, string folderName, string destinationFileName)
            where T : ISerializable
        {
            // Busy is set before the lock is taken, so it also reads true while this call waits
            // for another storage user.
            busy = true;

            // if we are ready to save
            lock (Engine.StorageUseLock)
            {
                try
                {
                    // Reading the field once into a local keeps the null check and its later use
                    // on the same instance.
                    StorageDeviceManager deviceManager = gameStorageDeviceManager;
                    if (deviceManager != null && deviceManager.Device != null)
                    {
                        // Work happens only when SaveDisabled is explicitly false. Null (never
                        // set, or after Reset) and true both return without writing or raising an
                        // error.
                        if (SaveDisabled.HasValue && !SaveDisabled.Value)
                        {
                            // Open a storage container
                            using (StorageContainer container = deviceManager.Device.OpenContainer(folderName))
                            {
                                // Create a path to our file.
                                string filename = Path.Combine(container.Path, destinationFileName);

                                // Open the file
                                using (FileStream stream = File.Open(filename, FileMode.Create, FileAccess.Write))
                                {
                                    // save
                                    saveObject.WriteToFile(stream);

                                    ConsoleComponent.WriteLine("Object succesfully save to file: " + filename, Color.White);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Every failure inside the lock surfaces as StorageException, with the
                    // original exception as InnerException.
                    throw new StorageException(e);
                }
            }
            busy = false;
        }

        /// <summary>
        /// Copies a file within storage device.
        /// </summary>
        /// <param name="folderName">Top level parent folder in which to save the 
        /// serializable object.</param>
        /// <param name="sourceFile">Source file.</param>
        /// <param name="destFile">destination file.</param>
        public void CopyFile(string folderName, string sourceFile, string destFile)
        {
            busy = true;
            lock (Engine.StorageUseLock)
            {
                StorageDeviceManager deviceManager = gameStorageDeviceManager;
                if (deviceManager != null && deviceManager.Device != null)
                {
                    if (SaveDisabled.HasValue && !SaveDisabled.Value)
                    {
                        try
                        {
                            // Open a storage container
                            StorageContainer container = deviceManager.Device.OpenContainer(folderName);

                            // Create paths to our file.
                            string filename = Path.Combine(container.Path, sourceFile);
                            string fileDestination = Path.Combine(container.Path, destFile);
                            if (File.Exists(filename))
                            {
                                // Overwrite is true, so an existing destination is replaced. A
                                // missing source copies nothing and raises no error.
                                File.Copy(filename, fileDestination, true);
                            }

                            container.Dispose();

                        }
                        catch (Exception e)
                        {
                            throw new StorageException(e);
                        }
                    }
                }
            }
            busy = false;
        }

        /// <summary>
        /// Save data to a serializable object.
        /// </summary>
        /// <param name="saveObject">The object which contains the data to be saved.</param>
        /// <param name="folderName">Top level parent folder in which to save the 
        /// serializable object.</param>
        /// <param name="destinationFileName">The file name to which we wish to save our object.</param>
        public void SaveObject(object saveObject, string folderName, string destinationFileName)
        {
            busy = true;

            // if we are ready to save
            lock (Engine.StorageUseLock)
            {
                StorageDeviceManager deviceManager = gameStorageDeviceManager;
                if (deviceManager != null && deviceManager.Device != null)
                {
                    if (SaveDisabled.HasValue && !SaveDisabled.Value)
                    {
                        try
                        {
                            // Open a storage container
                            using (StorageContainer container = deviceManager.Device.OpenContainer(folderName))
                            {
                                // Create a path to our file.
                                string filename = Path.Combine(container.Path, destinationFileName);

                                // Open the file
                                using (FileStream stream = File.Open(filename, FileMode.Create, FileAccess.Write))
                                {
                                    // save
                                    using (MemoryStream memStream = SerialBoost.Instance.Serialize(saveObject))
                                    {
                                        // GetBuffer returns the whole backing array, which can be
                                        // longer than the data, so Length limits the write to the
                                        // serialized bytes. The int cast assumes the data stays
                                        // under 2 GB.
                                        stream.Write(memStream.GetBuffer(), 0, (int)memStream.Length);

                                        ConsoleComponent.WriteLine("Object succesfully save to file: " +
                                            filename, Color.White);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            throw new StorageException(e);
                        }
                    }
                }
            }
            busy = false;
        }

        /// <summary>
        /// Load data from a specified serializable file.
        /// </summary>
        /// <typeparam name="T">Any class which inherits from <see cref="ISerializable"/>.</typeparam>
        /// <param name="loadObject">The object which receives the loaded data.</param>
        /// <param name="folderName">Top level parent folder from which to load the 
        /// serializable object.</param>
        /// <param name="sourceFileName">The file name from which we wish to load our object.</param>
        public void Load<T>(ref T loadObject, string folderName, string sourceFileName)
            where T : ISerializable
        {
            busy = true;

            // if we are ready to load
            lock (Engine.StorageUseLock)
            {
                try
                {
                    StorageDeviceManager deviceManager = gameStorageDeviceManager;
                    if (deviceManager != null && deviceManager.Device != null)
                    {
                        if (SaveDisabled.HasValue && !SaveDisabled.Value)
                        {
                            // Open a storage container
                            using (StorageContainer container = deviceManager.Device.OpenContainer(folderName))
                            {
                                // Create a path to our file.
                                string filename = Path.Combine(container.Path, sourceFileName);

                                // Open the file
                                if (File.Exists(filename))
                                {
                                    // Reached only when the file exists. Otherwise loadObject
                                    // keeps what it held and no error is raised.
                                    using (FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read))
                                    {
                                        // load
                                        loadObject.ReadFromFile(stream);

                                        ConsoleComponent.WriteLine("Object succesfully loaded from file: " +
                                            filename, Color.White);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new StorageException(e);
                }
            }
            busy = false;
        }

        /// <summary>
        /// Loads an object from storage as a generic object.
        /// </summary>
        /// <param name="objectType">The kind of object to be loaded.</param>
        /// <param name="folderName">Top level parent folder from which to load the 
        /// serializable object.</param>
        /// <param name="sourceFileName">The file name from which we wish to load our object.</param>
        /// <returns></returns>
        public object LoadObject(Type objectType, string folderName, string sourceFileName)
        {
            // Stays null when saving is not enabled, there is no device, or the file is absent, so
            // callers must handle a null result.
            object data = null;
            busy = true;

            // if we are ready to load
            lock (Engine.StorageUseLock)
            {
                StorageDeviceManager deviceManager = gameStorageDeviceManager;
                try
                {
                    if (deviceManager != null && deviceManager.Device != null)
                    {
                        if (SaveDisabled.HasValue && !SaveDisabled.Value)
                        {
                            // Open a storage container
                            using (StorageContainer container = deviceManager.Device.OpenContainer(folderName))
                            {
                                // Create a path to our file.
                                string filename = Path.Combine(container.Path, sourceFileName);

                                // Open the file
                                if (File.Exists(filename))
                                {
                                    data = SerialBoost.Instance.Deserialize(objectType, filename);

                                    ConsoleComponent.WriteLine("Object succesfully loaded from file: " +
                                        filename, Color.White);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new StorageException(e);
                }
            }
            busy = false;
            return data;
        }

        /// <summary>
        /// Delete a file from storage.
        /// </summary>
        /// <param name="folderName">Top level parent folder which holds the file.</param>
        /// <param name="sourceFileName">The file name of the file we wish to delete.</param>
        public void DeleteFile(string folderName, string sourceFileName)
        {
            lock (Engine.StorageUseLock)
            {
                StorageDeviceManager deviceManager = gameStorageDeviceManager;
                // Unlike the other operations, busy is set only after the lock is taken here, so
                // Busy stays false while this call waits.
                busy = true;
                try
                {
                    if (deviceManager != null && deviceManager.Device != null)
                    {
                        if (SaveDisabled.HasValue && !SaveDisabled.Value)
                        {
                            // Open a storage container
                            StorageContainer container = deviceManager.Device.OpenContainer(folderName);

                            // Create a path to our file.
                            string filename = Path.Combine(container.Path, sourceFileName);

                            // Delete the file
                            if (File.Exists(filename))
                            {
                                File.Delete(filename);
                            }
                            ConsoleComponent.WriteLine("File succesfully deleted: " +
                                filename, Color.White);

                            container.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new StorageException(e);
                }
            }
            busy = false;
        }

        /// <summary>
        /// Update the selection process.
        /// </summary>
        public void Update()
        {
            // Runs every frame but does nothing until PromptForDevice is called.
            if (promptingForDevices)
            {
                // if the game device isn't selected yet
                if (!GameDeviceSelected)
                {
                    // and havent been yet
                    if (!gameDevicePrompted)
                    {
                        // Set before prompting so the prompt opens only once per PromptForDevice
                        // call, even while the selection stays pending for many frames.
                        gameDevicePrompted = true;
                        // use the default player to prompt
                        gameStorageDeviceManager.Player = Engine.Instance.PlayerManager.DefaultPlayer.GamepadIndex;
                        gameStorageDeviceManager.PromptForDevice();
                    }
                }
                else
                {
                    // Reached only after the DeviceSelected handler sets the flag. After a cancel
                    // or a disconnect, gameDevicePrompted stays true, so any new prompt comes from
                    // the Force response and not from here.
                    promptingForDevices = false;
                }
            }
        }
        #endregion

        #region Storage Exceptions
        /// <summary>
        /// Exception that is thrown while performing storage operations.
        /// </summary>
        public class StorageException : Exception
        {
            /// <summary>
            /// The message is fixed; the actual cause is carried in InnerException.
            /// </summary>
            public StorageException(Exception inner)
                : base("Error while using storage!", inner)
            {
            }
        }
        #endregion
    }
}
