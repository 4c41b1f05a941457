/*
 * Event data with a flag on whether to prompt for a storage device.
 */
using System;

namespace Tomahawk.Runtime.Storage
{
    public class StorageDevicePromptEventArgs : EventArgs
    {
        public bool PromptForDevice { get; set; }
    }
}
