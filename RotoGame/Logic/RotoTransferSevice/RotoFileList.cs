using RotoGame.Storage;
using Tomahawk.Runtime.Networking.FileTransfer;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.RotoTransferSevice
{
    /// <summary>
    /// The files offered for transfer, with the high scores that go with them.
    /// </summary>
    public class RotoFileList
    {
        public SerializableList<FileTransferService.FileDescriptor> Files;
        public Highscores Highscores;
    }
}
