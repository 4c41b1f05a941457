// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Net.NetworkSession and its enumerations).
using System;
using System.Collections.Generic;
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
    /// A multiplayer session. The stand-in machine has no network: a search finds no session,
    /// and creating or joining one fails with NetworkNotAvailableException.
    /// </summary>
    public sealed class NetworkSession : IDisposable
    {
        private GamerCollection<LocalNetworkGamer> localGamers = new GamerCollection<LocalNetworkGamer>(new List<LocalNetworkGamer>());
        private GamerCollection<NetworkGamer> remoteGamers = new GamerCollection<NetworkGamer>(new List<NetworkGamer>());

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

        public static IAsyncResult BeginCreate(NetworkSessionType sessionType, IEnumerable<SignedInGamer> localGamers, int maxGamers, int privateGamerSlots, NetworkSessionProperties sessionProperties, AsyncCallback callback, object asyncState)
        {
            CheckGamers(localGamers);
            return CompletedAsyncResult.Complete(null, new NetworkNotAvailableException(), callback, asyncState);
        }

        public static NetworkSession EndCreate(IAsyncResult result)
        {
            return CompletedAsyncResult.End<NetworkSession>(result);
        }

        public static IAsyncResult BeginFind(NetworkSessionType sessionType, IEnumerable<SignedInGamer> localGamers, NetworkSessionProperties searchProperties, AsyncCallback callback, object asyncState)
        {
            CheckGamers(localGamers);
            return CompletedAsyncResult.Complete(new AvailableNetworkSessionCollection(new List<AvailableNetworkSession>()), null, callback, asyncState);
        }

        public static AvailableNetworkSessionCollection EndFind(IAsyncResult result)
        {
            return CompletedAsyncResult.End<AvailableNetworkSessionCollection>(result);
        }

        public static IAsyncResult BeginJoin(AvailableNetworkSession availableSession, AsyncCallback callback, object asyncState)
        {
            if (availableSession == null) throw new ArgumentNullException("availableSession");
            return CompletedAsyncResult.Complete(null, new NetworkNotAvailableException(), callback, asyncState);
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

        public void Update()
        {
        }

        public void StartGame()
        {
            this.SessionState = NetworkSessionState.Playing;
            if (this.GameStarted != null)
                this.GameStarted(this, new GameStartedEventArgs());
        }

        public void EndGame()
        {
            this.SessionState = NetworkSessionState.Lobby;
            if (this.GameEnded != null)
                this.GameEnded(this, new GameEndedEventArgs());
        }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }

    /// <summary>
    /// Thrown when a session needs a network the machine does not have.
    /// </summary>
    [Serializable]
    public class NetworkNotAvailableException : NetworkException
    {
        public NetworkNotAvailableException()
            : base("The network is not available.")
        {
        }
    }

    [Serializable]
    public class NetworkException : Exception
    {
        public NetworkException(string message)
            : base(message)
        {
        }
    }
}
