using System.IO;

namespace Tomahawk.Serialization
{
    /// <summary>
    /// An object that writes and reads its own file format, used by StorageManager.Save and Load
    /// for data that is not stored through SerialBoost.
    /// </summary>
    public interface ISerializable
    {
        /// <summary>
        /// Writes the object's data to the stream; the stream is closed by the caller.
        /// </summary>
        void WriteToFile(Stream stream);

        /// <summary>
        /// Replaces the object's data with what the stream holds.
        /// </summary>
        void ReadFromFile(Stream stream);
    }
}
