// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Storage: StorageDevice, StorageContainer).
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// A storage device. The stand-in's one device is the disk under the program's folder: each
    /// container is a folder "Storage/&lt;title name&gt;" there.
    /// </summary>
    public sealed class StorageDevice
    {
        private static readonly StorageDevice defaultDevice = new StorageDevice(Path.Combine(AppContext.BaseDirectory, "Storage"));

        private string rootPath;

        private StorageDevice(string rootPath)
        {
            this.rootPath = rootPath;
        }

        /// <summary>
        /// The device the storage device selector gives.
        /// </summary>
        internal static StorageDevice Default { get { return defaultDevice; } }

        public bool IsConnected { get { return true; } }

        /// <summary>
        /// Opens the container of that title, creating its folder if it does not exist yet.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            if (string.IsNullOrEmpty(titleName)) throw new ArgumentNullException("titleName");
            string path = Path.Combine(this.rootPath, titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(this, titleName, path);
        }
    }

    /// <summary>
    /// A folder of a storage device where a title keeps its files.
    /// </summary>
    public sealed class StorageContainer : IDisposable
    {
        internal StorageContainer(StorageDevice device, string titleName, string path)
        {
            this.StorageDevice = device;
            this.TitleName = titleName;
            this.Path = path;
        }

        public StorageDevice StorageDevice { get; private set; }
        public string TitleName { get; private set; }
        public string Path { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }
}
