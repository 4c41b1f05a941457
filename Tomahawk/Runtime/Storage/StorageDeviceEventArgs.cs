/*
 * Event data carrying the response from a storage device selector.
 */
using System;

namespace Tomahawk.Runtime.Storage
{
    public class StorageDeviceEventArgs : EventArgs
    {
        public StorageDeviceSelectorEventResponse EventResponse { get; set; }
    }
}
