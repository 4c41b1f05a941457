// Stand-in of the XNA 3.1 API (NetworkGamer, LocalNetworkGamer, PacketReader, PacketWriter, SendDataOptions).
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    [Flags]
    public enum SendDataOptions
    {
        ReliableInOrder = 3,
    }

    /// <summary>
    /// A gamer taking part in a network session.
    /// </summary>
    public class NetworkGamer : Gamer
    {
        internal NetworkGamer(string gamertag, bool isLocal, bool isHost)
            : base(gamertag)
        {
            this.IsLocal = isLocal;
            this.IsHost = isHost;
        }

        public bool IsLocal { get; private set; }
        public bool IsHost { get; private set; }
        public bool IsReady { get; set; }
    }

    /// <summary>
    /// A gamer of this machine in a network session; with no transport, nothing arrives.
    /// </summary>
    public sealed class LocalNetworkGamer : NetworkGamer
    {
        internal LocalNetworkGamer(string gamertag, bool isHost)
            : base(gamertag, true, isHost)
        {
        }

        public bool IsDataAvailable { get { return false; } }

        /// <summary>
        /// Sends what the writer holds and empties it.
        /// </summary>
        public void SendData(PacketWriter data, SendDataOptions options, NetworkGamer recipient)
        {
            if (data == null) throw new ArgumentNullException("data");
            data.BaseStream.SetLength(0);
        }

        /// <summary>
        /// Reads the next packet into the reader; there is none, so the reader is left empty.
        /// </summary>
        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            if (data == null) throw new ArgumentNullException("data");
            data.BaseStream.SetLength(0);
            sender = null;
            return 0;
        }
    }

    /// <summary>
    /// Builds a packet to send, in memory.
    /// </summary>
    public class PacketWriter : BinaryWriter
    {
        public PacketWriter()
            : base(new MemoryStream())
        {
        }
    }

    /// <summary>
    /// Reads a received packet from memory.
    /// </summary>
    public class PacketReader : BinaryReader
    {
        public PacketReader()
            : base(new MemoryStream())
        {
        }
    }
}
