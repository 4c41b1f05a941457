// Stand-in of the XNA 3.1 API (Gamer, SignedInGamer, GamerPrivileges, the gamer collections).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A gamer profile.
    /// </summary>
    public abstract class Gamer
    {
        private static SignedInGamerCollection signedInGamers = new SignedInGamerCollection(new List<SignedInGamer> { new SignedInGamer("Player", PlayerIndex.One) });

        internal Gamer(string gamertag)
        {
            this.Gamertag = gamertag;
        }

        public string Gamertag { get; private set; }

        /// <summary>
        /// The gamers signed in on this machine: one offline profile, on controller One.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }
    }

    /// <summary>
    /// A gamer signed in on one of the machine's controllers.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        internal SignedInGamer(string gamertag, PlayerIndex playerIndex)
            : base(gamertag)
        {
            this.PlayerIndex = playerIndex;
            this.Privileges = new GamerPrivileges();
        }

        public PlayerIndex PlayerIndex { get; private set; }

        /// <summary>
        /// Whether the profile is signed in to the online service; the stand-in is offline.
        /// </summary>
        public bool IsSignedInToLive { get { return false; } }

        public GamerPrivileges Privileges { get; private set; }
    }

    /// <summary>
    /// What a gamer may do online; an offline, unpaid profile may join no online session.
    /// </summary>
    public sealed class GamerPrivileges
    {
        internal GamerPrivileges()
        {
        }

        public bool AllowOnlineSessions { get { return false; } }
    }

    public class GamerCollection<T> : ReadOnlyCollection<T> where T : Gamer
    {
        internal GamerCollection(IList<T> list)
            : base(list)
        {
        }
    }

    public sealed class SignedInGamerCollection : GamerCollection<SignedInGamer>
    {
        internal SignedInGamerCollection(IList<SignedInGamer> list)
            : base(list)
        {
        }

        /// <summary>
        /// The gamer signed in on that controller, or null when nobody is.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                foreach (SignedInGamer gamer in this)
                {
                    if (gamer.PlayerIndex == index)
                        return gamer;
                }
                return null;
            }
        }
    }
}
