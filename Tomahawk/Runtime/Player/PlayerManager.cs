using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Player
{
    public class PlayerManager
    {
        #region Player class
        public class Player
        {
            public bool IsGuest { get; internal set; }
            public PlayerManager.Player HostPlayer { get; internal set; }
            public PlayerIndex LogicIndex;
            public bool IsNetworkGameCapable { get; internal set; }

            public PlayerIndex GamepadIndex;

            /// <summary>
            /// Profile information on the player
            ///  may be null on guests
            /// </summary>
            public SignedInGamer Gamer;
            public string Name;
        }
        #endregion

        #region Variables
        private Player defaultPlayer;
        private Dictionary<PlayerIndex, Player> logedPlayers;
        #endregion

        #region Properties
        public Dictionary<PlayerIndex, Player> LogedPlayers
        {
            get { return logedPlayers; }
        }
        public Player DefaultPlayer
        {
            get { return defaultPlayer; }
        }
        #endregion

        #region Contructor

        /// <summary>
        /// Loggedin players dictionary
        /// Roles:
        /// If a player is logged on gamercade, it is added to logged players,
        /// The other players are guests and have a reference to the first logged player that is their host
        /// The first player to logon is the logged player.
        /// 
        /// Rules:
        /// Any player can access game contents
        /// Non-profiled players cannot connect to network
        /// A non-profiled player looses his data when he logoffs.
        /// To login, press start, to logof press back
        /// </summary>
        public PlayerManager()
        {
            logedPlayers = new Dictionary<PlayerIndex, Player>();
        }
        #endregion
        #region Login & Logoff

        /// <summary>
        /// Simple login when only one player is allowed and the first one gets the profile
        /// </summary>
        public void SimpleSignInSinglePlayerWithProfile()
        {
            // Indexing SignedInGamers by a pad with nobody signed in yields null, which then signs
            // the player in as a guest.
            logPlayerIn(Gamer.SignedInGamers[PlayerIndex.One], PlayerIndex.One);
        }

        /// <summary>
        /// Ignores all gamers and forces single player, no profile
        /// </summary>
        public void SimpleSingInSinglePlayerWithNoProfile()
        {
            logPlayerIn(null, PlayerIndex.One);
        }

        /// <summary>
        /// Sign In a player that is a guest, the default player data is considered the host
        /// </summary>
        /// <param name="gamePadIndex"></param>
        public void SignInGuestPlayer(PlayerIndex gamePadIndex)
        {
            logPlayerIn(null, gamePadIndex);
        }
        
        /// <summary>
        /// Tries to singin a specific player, to call it X button should be pressed, and it ll login the player if it's signed in
        /// </summary>
        /// <param name="gamePadIndex"></param>
        /// <returns></returns>
        public bool TrySignInProfilePlayer(PlayerIndex gamePadIndex)
        {
            bool result = false;
            
            // Only gamers already signed in on that pad are matched.
            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {
                if (gamer.PlayerIndex == gamePadIndex)
                {
                    logPlayerIn(gamer, gamePadIndex);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Every call adds a new player; signing the same pad in twice produces two entries with
        /// different logic indexes.
        /// </summary>
        private void logPlayerIn(SignedInGamer gamer, PlayerIndex padIndex)
        {
            Player player = new Player();

            //Determine indexes
            PlayerIndex pIndex = PlayerIndex.One;
            
            //no default player, defines this player as default.
            if (defaultPlayer == null)
            {
                // The first player becomes default even without a profile, so a guest may be
                // default until a profiled player arrives.
                defaultPlayer = player;
            }
            //determines the next autofree index for this player
            else
            {
                //only the first player is de default
                if (gamer != null && defaultPlayer.Gamer == null)
                {
                    // A profiled player replaces a profileless default; guests signed in earlier
                    // still keep the old default as their host.
                    defaultPlayer = player;
                }

                PlayerIndex maxIndex = PlayerIndex.One;
                foreach (Player p in logedPlayers.Values)
                {
                    if (p.LogicIndex > maxIndex)
                    {
                        maxIndex = p.LogicIndex;
                    }
                }

                // The new index is one past the highest in use, so freed gaps are not reused; e.g.
                // with One and Three used, the next is Four. Beyond Four the cast gives a value
                // outside the enum.
                pIndex = (PlayerIndex)((int)maxIndex + 1);
            }

            //Find out the pad index
            player.Gamer = gamer;
            player.LogicIndex = pIndex;
            if (gamer != null)
            {
                player.Name = gamer.Gamertag;
            }
            else
            {
                // Guests are named from their logic index, e.g. "Unnamed_Two".
                player.Name = "Unnamed_" + player.LogicIndex.ToString();
            }

            if (gamer != null)
            {
                // A profiled player's pad comes from the gamer, not from padIndex.
                player.GamepadIndex = gamer.PlayerIndex;
            }
            else
            {
                player.GamepadIndex = padIndex;
            }

            //Determine host player:
            if (player.Gamer != null)
            {
                player.IsGuest = false;
                player.HostPlayer = null;
                // Only profiled gamers signed in to Live with online session privileges may take
                // part in network games.
                player.IsNetworkGameCapable = (player.Gamer.IsSignedInToLive && player.Gamer.Privileges.AllowOnlineSessions);
            }
            else
            {
                player.IsGuest = true;
                // Guests are hosted by the default player as it stands at this moment, which may
                // be this player itself when it is the first.
                player.HostPlayer = defaultPlayer;
                player.IsNetworkGameCapable = false;
            }

            Engine.Instance.InputManager.ActivateKeypadProcessing(player.GamepadIndex, true);

            //Authenticated successfully, adds it to the logged players
            logedPlayers.Add(player.LogicIndex, player);
        }
        #endregion
        #region Signoff
        /// <summary>
        /// Signs off all players, removing the default player definition
        /// </summary>
        public void SignOffAllPlayers()
        {
            // Keypad processing enabled at sign-in is not turned off here.
            defaultPlayer = null;
            logedPlayers.Clear();
        }
        #endregion
    }
}
