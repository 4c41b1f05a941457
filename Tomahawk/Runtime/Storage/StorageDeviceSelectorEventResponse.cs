namespace Tomahawk.Runtime.Storage
{
    /// <summary>
    /// What the StorageDeviceManager does after a selector was canceled or its device was
    /// disconnected.
    /// </summary>
    public enum StorageDeviceSelectorEventResponse
    {
        /// <summary>
        /// Ask the player whether to choose a device again.
        /// </summary>
        Prompt,

        /// <summary>
        /// Show the device selector again at once.
        /// </summary>
        Force
    }
}
