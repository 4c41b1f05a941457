// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Net.NetworkSession and its enumerations).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        SystemLink = 1,
    }

    public enum NetworkSessionState
    {
        Lobby = 0,
        Playing = 1,
    }

    public enum NetworkSessionEndReason
    {
        ClientSignedOut = 0,
        HostEndedSession = 1,
        RemovedByHost = 2,
        Disconnected = 3,
    }

    /// <summary>
    /// A multiplayer session. System Link runs over loopback sockets: the host listens on a port
    /// the system picks and announces it in a file under the temp folder, where a search on this
    /// machine finds it. What the other side does is raised during Update, in the order it was
    /// sent.
    /// </summary>
    public sealed class NetworkSession : IDisposable
    {
        private enum Message : byte
        {
            Join,
            Ready,
            Data,
            GameStarted,
            GameEnded,
            Left,
        }

        /// <summary>
        /// A message from a connection, or from this session itself when From is null.
        /// </summary>
        private sealed class Received
        {
            public Message Message;
            public Connection From;
            public NetworkGamer Gamer;
            public bool Ready;
            public byte[] Data;
        }

        /// <summary>
        /// The socket to one other side of the session, and the gamer there.
        /// </summary>
        private sealed class Connection
        {
            public TcpClient Client;
            public BinaryWriter Writer;
            public NetworkGamer Gamer;
        }

        private static readonly string announcementFolder = Path.Combine(Path.GetTempPath(), "SystemLink");

        private List<LocalNetworkGamer> localList = new List<LocalNetworkGamer>();
        private List<NetworkGamer> remoteList = new List<NetworkGamer>();
        private GamerCollection<LocalNetworkGamer> localGamers;
        private GamerCollection<NetworkGamer> remoteGamers;
        private List<Connection> connections = new List<Connection>();
        private ConcurrentQueue<Received> received = new ConcurrentQueue<Received>();
        private TcpListener listener;
        private string announcement;

        private NetworkSession(string gamertag, bool isHost)
        {
            this.localGamers = new GamerCollection<LocalNetworkGamer>(this.localList);
            this.remoteGamers = new GamerCollection<NetworkGamer>(this.remoteList);
            this.localList.Add(new LocalNetworkGamer(this, gamertag, isHost));
            if (isHost)
                this.Host = this.localList[0];
        }

        public event EventHandler<GameStartedEventArgs> GameStarted;
        public event EventHandler<GameEndedEventArgs> GameEnded;
        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;
        public event EventHandler<HostChangedEventArgs> HostChanged;
        public event EventHandler<GamerJoinedEventArgs> GamerJoined;
        public event EventHandler<GamerLeftEventArgs> GamerLeft;

        public GamerCollection<LocalNetworkGamer> LocalGamers { get { return this.localGamers; } }
        public GamerCollection<NetworkGamer> RemoteGamers { get { return this.remoteGamers; } }
        public NetworkGamer Host { get; private set; }
        public bool IsHost { get { return this.Host != null && this.Host.IsLocal; } }
        public NetworkSessionState SessionState { get; private set; }
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Hosts a session for the first gamer of the list and announces it with its type and
        /// properties.
        /// </summary>
        public static IAsyncResult BeginCreate(NetworkSessionType sessionType, IEnumerable<SignedInGamer> localGamers, int maxGamers, int privateGamerSlots, NetworkSessionProperties sessionProperties, AsyncCallback callback, object asyncState)
        {
            CheckGamers(localGamers);
            string gamertag = localGamers.First().Gamertag;
            NetworkSession session = new NetworkSession(gamertag, true);
            session.listener = new TcpListener(IPAddress.Loopback, 0);
            session.listener.Start();
            new Thread(session.Accept) { IsBackground = true }.Start();

            int port = ((IPEndPoint)session.listener.LocalEndpoint).Port;
            int processId = Environment.ProcessId;
            List<string> lines = new List<string> { processId.ToString(), port.ToString(), ((int)sessionType).ToString(), gamertag };
            for (int i = 0; i < 8; i++)
                lines.Add(sessionProperties[i].ToString());
            session.announcement = Path.Combine(Directory.CreateDirectory(announcementFolder).FullName, processId + "-" + port + ".session");
            File.WriteAllLines(session.announcement, lines);
            return CompletedAsyncResult.Complete(session, null, callback, asyncState);
        }

        public static NetworkSession EndCreate(IAsyncResult result)
        {
            return CompletedAsyncResult.End<NetworkSession>(result);
        }

        /// <summary>
        /// Finds the sessions announced by running programs with the same type, whose properties
        /// equal every search property that is set.
        /// </summary>
        public static IAsyncResult BeginFind(NetworkSessionType sessionType, IEnumerable<SignedInGamer> localGamers, NetworkSessionProperties searchProperties, AsyncCallback callback, object asyncState)
        {
            CheckGamers(localGamers);
            List<AvailableNetworkSession> found = new List<AvailableNetworkSession>();
            foreach (FileInfo file in Directory.CreateDirectory(announcementFolder).GetFiles("*.session"))
            {
                string[] lines = File.ReadAllLines(file.FullName);
                bool matches = IsRunning(int.Parse(lines[0])) && lines[2] == ((int)sessionType).ToString();
                for (int i = 0; i < 8; i++)
                    matches &= searchProperties[i] == null || lines[4 + i] == searchProperties[i].ToString();
                if (matches)
                    found.Add(new AvailableNetworkSession { port = int.Parse(lines[1]), hostGamertag = lines[3], localGamertag = localGamers.First().Gamertag });
            }
            return CompletedAsyncResult.Complete(new AvailableNetworkSessionCollection(found), null, callback, asyncState);
        }

        public static AvailableNetworkSessionCollection EndFind(IAsyncResult result)
        {
            return CompletedAsyncResult.End<AvailableNetworkSessionCollection>(result);
        }

        /// <summary>
        /// Joins the found session for the gamer who searched; the host is met in the first Update.
        /// A session that is gone fails the join with its socket error.
        /// </summary>
        public static IAsyncResult BeginJoin(AvailableNetworkSession availableSession, AsyncCallback callback, object asyncState)
        {
            if (availableSession == null) throw new ArgumentNullException("availableSession");
            NetworkSession session = new NetworkSession(availableSession.localGamertag, false);
            session.Host = new NetworkGamer(availableSession.hostGamertag, false, true);
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(IPAddress.Loopback, availableSession.port);
            }
            catch (SocketException ex)
            {
                return CompletedAsyncResult.Complete(null, ex, callback, asyncState);
            }
            Connection connection = session.Open(client);
            connection.Writer.Write((byte)Message.Join);
            connection.Writer.Write(availableSession.localGamertag);
            session.received.Enqueue(new Received { Message = Message.Join, From = connection, Gamer = session.Host });
            return CompletedAsyncResult.Complete(session, null, callback, asyncState);
        }

        public static NetworkSession EndJoin(IAsyncResult result)
        {
            return CompletedAsyncResult.End<NetworkSession>(result);
        }

        /// <summary>
        /// Sessions are for signed-in gamers only: a missing gamer is refused.
        /// </summary>
        private static void CheckGamers(IEnumerable<SignedInGamer> localGamers)
        {
            if (localGamers == null) throw new ArgumentNullException("localGamers");
            foreach (SignedInGamer gamer in localGamers)
            {
                if (gamer == null) throw new ArgumentNullException("localGamers", "The gamer list holds a gamer who is not signed in.");
            }
        }

        /// <summary>
        /// Whether the program that announced a session still runs.
        /// </summary>
        private static bool IsRunning(int processId)
        {
            try
            {
                return !Process.GetProcessById(processId).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the joining programs' connections, until the session is disposed.
        /// </summary>
        private void Accept()
        {
            try
            {
                while (true)
                    this.Open(this.listener.AcceptTcpClient());
            }
            catch (SocketException)
            {
            }
        }

        /// <summary>
        /// Starts reading the messages of a connection into the received queue; its end is queued
        /// as the other side leaving.
        /// </summary>
        private Connection Open(TcpClient client)
        {
            client.NoDelay = true;
            Connection connection = new Connection { Client = client, Writer = new BinaryWriter(client.GetStream()) };
            new Thread(delegate()
            {
                BinaryReader reader = new BinaryReader(client.GetStream());
                try
                {
                    while (true)
                    {
                        Received message = new Received { Message = (Message)reader.ReadByte(), From = connection };
                        if (message.Message == Message.Join)
                            message.Gamer = new NetworkGamer(reader.ReadString(), false, false);
                        else if (message.Message == Message.Ready)
                            message.Ready = reader.ReadBoolean();
                        else if (message.Message == Message.Data)
                            message.Data = reader.ReadBytes(reader.ReadInt32());
                        this.received.Enqueue(message);
                    }
                }
                catch (Exception)
                {
                    this.received.Enqueue(new Received { Message = Message.Left, From = connection });
                }
            }) { IsBackground = true }.Start();
            return connection;
        }

        /// <summary>
        /// Writes a message to the recipient's connection, or to every connection when it is null.
        /// </summary>
        private void Send(Message message, NetworkGamer recipient, bool ready, byte[] data)
        {
            foreach (Connection connection in this.connections)
            {
                if (recipient != null && connection.Gamer != recipient)
                    continue;
                connection.Writer.Write((byte)message);
                if (message == Message.Ready)
                    connection.Writer.Write(ready);
                if (message == Message.Data)
                {
                    connection.Writer.Write(data.Length);
                    connection.Writer.Write(data);
                }
            }
        }

        internal void SendReady(bool ready)
        {
            this.Send(Message.Ready, null, ready, null);
        }

        internal void SendData(byte[] data, NetworkGamer recipient)
        {
            this.Send(Message.Data, recipient, false, data);
        }

        /// <summary>
        /// Raises what arrived since the last call, in order. Packets go to the local gamer, where
        /// they wait to be read.
        /// </summary>
        public void Update()
        {
            Received message;
            while (!this.IsDisposed && this.received.TryDequeue(out message))
            {
                switch (message.Message)
                {
                    case Message.Join:
                        message.From.Gamer = message.Gamer;
                        this.connections.Add(message.From);
                        this.remoteList.Add(message.Gamer);
                        this.Send(Message.Ready, message.Gamer, this.localList[0].IsReady, null);
                        if (this.GamerJoined != null)
                            this.GamerJoined(this, new GamerJoinedEventArgs(message.Gamer));
                        break;

                    case Message.Ready:
                        message.From.Gamer.isReady = message.Ready;
                        break;

                    case Message.Data:
                        this.localList[0].Deliver(message.Data, message.From.Gamer);
                        break;

                    case Message.GameStarted:
                        this.SessionState = NetworkSessionState.Playing;
                        if (this.GameStarted != null)
                            this.GameStarted(this, new GameStartedEventArgs());
                        break;

                    case Message.GameEnded:
                        this.SessionState = NetworkSessionState.Lobby;
                        if (this.GameEnded != null)
                            this.GameEnded(this, new GameEndedEventArgs());
                        break;

                    case Message.Left:
                        if (!this.IsHost && this.SessionEnded != null)
                            this.SessionEnded(this, new NetworkSessionEndedEventArgs(NetworkSessionEndReason.HostEndedSession));
                        else if (this.IsHost && this.remoteList.Remove(message.From.Gamer) && this.GamerLeft != null)
                            this.GamerLeft(this, new GamerLeftEventArgs(message.From.Gamer));
                        break;
                }
            }
        }

        /// <summary>
        /// The host starts the game on every side; GameStarted is raised in the next Update.
        /// </summary>
        public void StartGame()
        {
            this.SessionState = NetworkSessionState.Playing;
            this.Send(Message.GameStarted, null, false, null);
            this.received.Enqueue(new Received { Message = Message.GameStarted });
        }

        /// <summary>
        /// The host returns every side to the lobby; GameEnded is raised in the next Update.
        /// </summary>
        public void EndGame()
        {
            this.SessionState = NetworkSessionState.Lobby;
            this.Send(Message.GameEnded, null, false, null);
            this.received.Enqueue(new Received { Message = Message.GameEnded });
        }

        /// <summary>
        /// Leaves the session: the host's end closes it for the others, and a joiner's end is a
        /// gamer leaving at the host.
        /// </summary>
        public void Dispose()
        {
            this.IsDisposed = true;
            if (this.listener != null)
            {
                this.listener.Stop();
                File.Delete(this.announcement);
            }
            foreach (Connection connection in this.connections)
                connection.Client.Close();
        }
    }
}
