// Stand-in of the XNA 3.1 API (AvailableNetworkSession(Collection), NetworkSessionProperties, session event data).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A session found by a search: where its host listens, and who searched for it.
    /// </summary>
    public sealed class AvailableNetworkSession
    {
        internal int port;
        internal string hostGamertag;
        internal string localGamertag;
    }

    public sealed class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>, IDisposable
    {
        internal AvailableNetworkSessionCollection(IList<AvailableNetworkSession> list)
            : base(list)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The eight integer values a session is described and searched by; unset ones are null.
    /// </summary>
    public class NetworkSessionProperties
    {
        private int?[] values = new int?[8];

        public int? this[int index]
        {
            get { return this.values[index]; }
            set { this.values[index] = value; }
        }
    }

    public class GameStartedEventArgs : EventArgs
    {
    }

    public class GameEndedEventArgs : EventArgs
    {
    }

    public class GamerJoinedEventArgs : EventArgs
    {
        internal GamerJoinedEventArgs(NetworkGamer gamer)
        {
            this.Gamer = gamer;
        }

        public NetworkGamer Gamer { get; private set; }
    }

    public class GamerLeftEventArgs : EventArgs
    {
        internal GamerLeftEventArgs(NetworkGamer gamer)
        {
            this.Gamer = gamer;
        }

        public NetworkGamer Gamer { get; private set; }
    }

    public class HostChangedEventArgs : EventArgs
    {
        public NetworkGamer NewHost { get; private set; }
    }

    public class NetworkSessionEndedEventArgs : EventArgs
    {
        internal NetworkSessionEndedEventArgs(NetworkSessionEndReason endReason)
        {
            this.EndReason = endReason;
        }

        public NetworkSessionEndReason EndReason { get; private set; }
    }
}
