// Stand-in of the XNA 3.1 API (NetworkGamer, LocalNetworkGamer, PacketReader, PacketWriter, SendDataOptions).
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// The session a local gamer tells its changes to; null for a remote gamer.
        /// </summary>
        internal NetworkSession session;
        internal bool isReady;

        internal NetworkGamer(string gamertag, bool isLocal, bool isHost)
            : base(gamertag)
        {
            this.IsLocal = isLocal;
            this.IsHost = isHost;
        }

        public bool IsLocal { get; private set; }
        public bool IsHost { get; private set; }

        /// <summary>
        /// Whether the gamer is ready to start; a local gamer's change reaches the other side.
        /// </summary>
        public bool IsReady
        {
            get { return this.isReady; }
            set
            {
                if (this.session != null && this.isReady != value)
                    this.session.SendReady(value);
                this.isReady = value;
            }
        }
    }

    /// <summary>
    /// A gamer of this machine in a network session; the packets sent to it wait here, in order,
    /// until read.
    /// </summary>
    public sealed class LocalNetworkGamer : NetworkGamer
    {
        private Queue<KeyValuePair<byte[], NetworkGamer>> packets = new Queue<KeyValuePair<byte[], NetworkGamer>>();

        internal LocalNetworkGamer(NetworkSession session, string gamertag, bool isHost)
            : base(gamertag, true, isHost)
        {
            this.session = session;
        }

        public bool IsDataAvailable { get { return this.packets.Count > 0; } }

        /// <summary>
        /// Sends what the writer holds to the recipient and empties the writer.
        /// </summary>
        public void SendData(PacketWriter data, SendDataOptions options, NetworkGamer recipient)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.session.SendData(((MemoryStream)data.BaseStream).ToArray(), recipient);
            data.BaseStream.SetLength(0);
        }

        /// <summary>
        /// Reads the next packet into the reader and returns its length; with none waiting, the
        /// reader is left empty and the sender is null.
        /// </summary>
        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            if (data == null) throw new ArgumentNullException("data");
            data.BaseStream.SetLength(0);
            sender = null;
            if (this.packets.Count == 0)
                return 0;
            KeyValuePair<byte[], NetworkGamer> packet = this.packets.Dequeue();
            data.BaseStream.Write(packet.Key, 0, packet.Key.Length);
            data.BaseStream.Position = 0;
            sender = packet.Value;
            return packet.Key.Length;
        }

        /// <summary>
        /// Keeps a packet that arrived from the sender until it is read.
        /// </summary>
        internal void Deliver(byte[] data, NetworkGamer sender)
        {
            this.packets.Enqueue(new KeyValuePair<byte[], NetworkGamer>(data, sender));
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
