using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;


namespace Tomahawk.Runtime.Networking
{
    public abstract class NetworkService
    {
        #region Properties
        /// <summary>
        /// Whichever of the created or joined session is active; it is set only when the lobby is
        /// entered.
        /// </summary>
        protected NetworkSession currentNetSession;

        private NetworkSession createdNetSession;
        private NetworkSession joinedNetSession;

        protected AvailableNetworkSessionCollection foundNetSessions;

        private bool checkServerTimeOut = false;
        /// <summary>
        /// Seconds left before the host reports a timeout; -1 when no timeout is armed.
        /// </summary>
        private float serverTimeOut = -1;

        /// <summary>
        /// Defaults until getConfigGamers overwrites them before every create or find.
        /// </summary>
        private int configMaxLocalGamers = 1;
        private int configPrivateGamerSlots = 0;
        private int configMaxGamers = 16;

        #endregion

        #region enums_const

        public enum DefaultGameTypes
        {
            Coop = 0,
            TeamCoop,
            CaptureTheFlag,
            DeathMatch,
            TeamDeathMatch,
            MAX_DEFAULT_GAME_TYPES
        }

        public enum DefaultSessionPropertiesSections
        {
            GameType = 0,
            MAX_DEFAULT_SESSION_PROPERTIES_SECTIONS
        }

        public enum NetServiceStates
        {
            Idle,
            CreatingGame,
            SearchingGames,
            GamesFound,
            JoiningGame,
            InLobby,
            Starting,
            Playing
        }

        private NetServiceStates currentState;

        #endregion

        public NetworkService()
        {
            currentState = NetServiceStates.Idle;


        }

        #region Implementation Specific

        /// <summary>
        /// The implementation if this method must provide the maxGamers, the privateGamerSlots
        /// </summary>
        /// <param name="maxLocalGamers">max allowed local gamers for the local device</param>
        /// <param name="privateGamerSlots">Max number of private gamers slots for the session</param>
        /// <param name="maxGamers">max number of gamers of this match (local + remote)</param>
        protected abstract void getConfigGamers(out int maxLocalGamers, out int privateGamerSlots, out int maxGamers);

        /// <summary>
        /// Get a virtual type, which might be expecied for this service (uses that Session Type to create, find and save to disk)
        /// </summary>
        protected virtual NetworkSessionType getNetworkSessionType()
        {
            return NetworkSessionType.SystemLink;
        }

        /// <summary>
        /// Configures all available session properties for find and create (Separate Implementations have different game properties)
        /// </summary>
        protected abstract NetworkSessionProperties getNetworkSessionProperties();

        #endregion

        #region Session and State Management
        /// <summary>
        /// Disposes the networksession, and remove gamers from state
        /// </summary>
        protected void disposeSession()
        {
            // With no current session this does nothing, so the state is left unchanged, e.g.
            // while a create or find is still pending.
            if (currentNetSession != null)
            {
                try
                {
                    // Dispose errors are swallowed so cleanup and the Idle switch still happen.
                    currentNetSession.Dispose();
                }
                catch (Exception) { }

                // The state goes to Idle before the references are cleared; handlers reacting to
                // the change still see the old session.
                this.changeState(NetServiceStates.Idle);

                currentNetSession = null;
                createdNetSession = null;
                joinedNetSession = null;
            }
        }

        /// <summary>
        /// Implements the state transitions that regulates this NetworkService.
        /// </summary>
        /// <param name="newState">The new state.</param>
        protected void changeState(NetServiceStates newState)
        {
            switch (newState)
            {
                // Entering the lobby adopts the session and hooks its events. GameEnded also
                // re-enters InLobby; the events are then not hooked a second time.
                case NetServiceStates.InLobby:
                    {
                        //Assigns the current Session to CreatedSession or Joined one.
                        if (createdNetSession != null)
                            currentNetSession = createdNetSession;

                        // A joined session takes precedence when both are set; if neither is set
                        // the lines below throw.
                        if (joinedNetSession != null)
                            currentNetSession = joinedNetSession;

                        if (currentState != NetServiceStates.Playing && currentState != NetServiceStates.Starting)
                        {
                        //Callbacks
                        currentNetSession.GameStarted += new EventHandler<GameStartedEventArgs>(currentNetSession_GameStarted);
                        currentNetSession.SessionEnded += new EventHandler<NetworkSessionEndedEventArgs>(currentNetSession_SessionEnded);
                        currentNetSession.HostChanged += new EventHandler<HostChangedEventArgs>(currentNetSession_HostChanged);
                        currentNetSession.GamerLeft += new EventHandler<GamerLeftEventArgs>(currentNetSession_GamerLeft);
                        currentNetSession.GamerJoined += new EventHandler<GamerJoinedEventArgs>(currentNetSession_GamerJoined);
                        currentNetSession.GameEnded += new EventHandler<GameEndedEventArgs>(currentNetSession_GameEnded);

                        //Execute evnt on the derived Network Service
                        OnSessionCreated();
                        }
                        break;
                    }
                case NetServiceStates.Playing:
                    {

                        OnGameStarted();
                        break;
                    }
            }

            // The state is stored only after the entry actions, so OnSessionCreated and
            // OnGameStarted still see the previous state.
            this.currentState = newState;
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Service: state changed to: " + this.currentState.ToString(), Color.White);
        }
        #endregion

        #region Network Session Events
        /// <summary>
        /// Re-entering InLobby does not re-run OnSessionCreated.
        /// </summary>
        void currentNetSession_GameEnded(object sender, GameEndedEventArgs e)
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Service: Game ended!", Color.White);

            //return to lobby.
            changeState(NetServiceStates.InLobby);

            OnGameEnded(e);
        }
        /// <summary>
        /// Override this to use this event, base class does not do anything after debug printing
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGameEnded(GameEndedEventArgs e)
        {
        }

        void currentNetSession_GamerJoined(object sender, GamerJoinedEventArgs e)
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Service: Gamer " + e.Gamer.Gamertag + " joined!", Color.White);

            // is host?
            if (!e.Gamer.IsHost)
                checkServerTimeOut = false;

            OnGamerJoined(e);
        }

        /// <summary>
        /// Override this to use this event, base class does not do anything after debug printing
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGamerJoined(GamerJoinedEventArgs e)
        {
        }

        void currentNetSession_GamerLeft(object sender, GamerLeftEventArgs e)
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Service: Gamer " + e.Gamer.Gamertag + " Left!", Color.White);

            OnGamerLeft(e);
        }
        /// <summary>
        /// Override this to use this event, base class does not do anything after debug printing
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGamerLeft(GamerLeftEventArgs e)
        {
        }

        void currentNetSession_HostChanged(object sender, HostChangedEventArgs e)
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Service: Host changed to: " + e.NewHost.Gamertag, Color.White);

            OnHostChanged(e);
        }
        /// <summary>
        /// Override this to use this event, base class does not do anything after debug printing
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnHostChanged(HostChangedEventArgs e)
        {
        }

        void currentNetSession_SessionEnded(object sender, NetworkSessionEndedEventArgs e)
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Session: Session Ended! Reason: " + e.EndReason.ToString(), Color.White);

            // Idle is set first, then disposeSession sets Idle again and clears the references;
            // OnSessionEnded fires only if a session was still held.
            changeState(NetServiceStates.Idle);

            if (currentNetSession != null)
            {
                disposeSession();

                OnSessionEnded(e);
            }
        }

        /// <summary>
        /// Override this to use this event, base class does not do anything after debug printing
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSessionEnded(NetworkSessionEndedEventArgs e)
        {
        }
        #endregion

        #region Create and Find Game Sessions
        /// <summary>
        /// Create a networking game session as host
        /// </summary>
        /// <param name="waitTime">Wait time for server to execute gameplay, server is considered timed out if no in game status was received</param>
        internal void CreateGame(float waitTime)
        {
            // A waitTime of zero or less leaves the previous timeout flag as it was.
            if (waitTime > 0)
            {
                checkServerTimeOut = true;
                this.serverTimeOut = waitTime;
            }

            NetworkSessionProperties nsProps = getNetworkSessionProperties();

            getConfigGamers(out configMaxLocalGamers, out configPrivateGamerSlots, out configMaxGamers);
            NetworkSessionType nsType = getNetworkSessionType();

            this.changeState(NetServiceStates.CreatingGame);

            List<SignedInGamer> localGamers = new List<SignedInGamer>();
            // Only the default player's profile joins; a guest default yields a null gamer here,
            // which the create call rejects.
            localGamers.Add(Engine.Instance.PlayerManager.DefaultPlayer.Gamer);

          

            try
            {
                // Completion comes asynchronously in OnSessionCreatedCallback; errors then are
                // handled there, not by this catch.
                NetworkSession.BeginCreate(nsType, localGamers, configMaxGamers, configPrivateGamerSlots, nsProps, OnSessionCreatedCallback, null);

                Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network service: begin created executed.", Color.White);

            }
            catch (Exception ex)
            {
                handleNetworkingException(ex);
            }
        }

        /// <summary>
        /// Runs off the update loop, so the state change and lobby events below happen on that
        /// callback's thread.
        /// </summary>
        private void OnSessionCreatedCallback(IAsyncResult ar)
        {
            try
            {
                createdNetSession = NetworkSession.EndCreate(ar);
                this.changeState(NetServiceStates.InLobby);

                Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network service: session created.", Color.White);

            }
            catch (Exception ex)
            {
                handleNetworkingException(ex);
            }
        }

        /// <summary>
        /// Find and Join an existing network Game
        /// </summary>
        internal void StartJoinGame()
        {
            // Joining never arms the host timeout.
            checkServerTimeOut = false;
            this.serverTimeOut = -1;

            NetworkSessionProperties nsProps = getNetworkSessionProperties();

            getConfigGamers(out configMaxLocalGamers, out configPrivateGamerSlots, out configMaxGamers);
            NetworkSessionType nsType = getNetworkSessionType();

            this.changeState(NetServiceStates.SearchingGames);

            List<SignedInGamer> searchingGamers = new List<SignedInGamer>();
            searchingGamers.Add(Engine.Instance.PlayerManager.DefaultPlayer.Gamer);

            try
            {
                NetworkSession.BeginFind(nsType, searchingGamers, nsProps, OnGamesFoundCallback, null);

                Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network service: Begin find executed.", Color.White);
            }
            catch (Exception ex)
            {
                handleNetworkingException(ex);
            }

        }

        private void OnGamesFoundCallback(IAsyncResult ar)
        {
            try
            {
                foundNetSessions = NetworkSession.EndFind(ar);
                Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network service: Games found: " + foundNetSessions.Count.ToString(), Color.White);

                // No results means OnNoGamesFound, which by default goes back to Idle; GamesFound
                // is entered only when something was found.
                if (foundNetSessions.Count == 0)
                    OnNoGamesFound();
                else
                {
                    changeState(NetServiceStates.GamesFound);
                    OnGamesFound();
                }
            }
            catch (Exception ex)
            {
                handleNetworkingException(ex);
            }
        }

        /// <summary>
        /// Method called by the base class after the search result
        /// </summary>
        protected virtual void OnNoGamesFound()
        {
            changeState(NetServiceStates.Idle);
        }

        protected virtual void OnGamesFound()
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network services: Try joining first game found", Color.White);
            // By default the first result is joined with no further choice; override to let the
            // player pick.
            JoinGame(foundNetSessions[0]);
        }

        public void JoinGame(AvailableNetworkSession avNetSession)
        {
            changeState(NetServiceStates.JoiningGame);

            try
            {
                NetworkSession.BeginJoin(avNetSession, OnGameJoinedCallback, null);

                Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network services: begin join executed", Color.White);
            }
            catch (Exception ex)
            {
                handleNetworkingException(ex);
            }

        }

        private void OnGameJoinedCallback(IAsyncResult ar)
        {
            try
            {
                joinedNetSession = NetworkSession.EndJoin(ar);
                Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network services: game joined!", Color.White);
                changeState(NetServiceStates.InLobby);
            }
            catch (Exception ex)
            {
                handleNetworkingException(ex);
            }
        }

        /// <summary>
        /// Handles network session internal events
        /// </summary>
        private void updateSession()
        {

            // A disposed session is skipped rather than updated, which would throw.
            if (currentNetSession != null && !currentNetSession.IsDisposed)
            {
                try
                {
                    currentNetSession.Update();
                }
                catch (Exception ex)
                {
                    handleNetworkingException(ex);
                }
            }
        }

        /// <summary>
        /// Handles the current Network Session, dependind on the net state
        /// </summary>
        /// <param name="elapsedTime"></param>
        internal void Update(float elapsedTime)
        {
            //if we are hosting and we have a time out established, decrement it for timeout detection.
            if (this.currentNetSession != null && this.currentNetSession.IsHost)
            {
                if (checkServerTimeOut)
                {
                    serverTimeOut -= elapsedTime;

                    if (serverTimeOut < 0)
                    {
                        this.OnServerTimeout();
                        checkServerTimeOut = false;
                    }
                }
            }

            // Idle, CreatingGame, SearchingGames, GamesFound and JoiningGame do not pump the
            // session; the async callbacks drive those.
            switch (this.currentState)
            {
                case NetServiceStates.Starting:
                    {
                        //keep updating the networksession
                        updateSession();

                        break;
                    }

                case NetServiceStates.InLobby:
                    {
                        if (currentNetSession != null)
                        {
                            updateSession();
                            // Update the lobby to check if anyone left, or if everyone is ready.
                            OnUpdateLobby(elapsedTime);
                        }

                        break;
                    }

                case NetServiceStates.Playing:
                    {
                        //session stages shall be implemented in the derived service classes
                        //For instance, process mass data send/receive and local user networks input
                        if (currentNetSession != null)
                        {
                            // Outgoing data is sent before Update and received data is read after
                            // it, so packets go out and come in within the same frame.
                            OnUpdateSend(elapsedTime);
                            updateSession();
                            OnUpdateReceive(elapsedTime);
                        }

                        break;
                    }
            }
        }

        public virtual void OnUpdateSend(float elapsedTime) { }
        public virtual void OnUpdateReceive(float elapsedTime) { }

        public virtual void OnServerTimeout() { }

        protected virtual void OnUpdateLobby(float elapsedTime)
        {
            //should the game start?
            if (currentNetSession != null && currentNetSession.IsHost && shouldStartGame())
            {
                // Starting is set before StartGame so the lobby check does not fire again next
                // frame; GameStarted then moves to Playing.
                this.changeState(NetServiceStates.Starting);
                try
                {
                    currentNetSession.StartGame();
                }
                catch (Exception ex) { handleNetworkingException(ex); }
            }
        }

        protected virtual bool shouldStartGame()
        {
            int readyGamers = 0;
            int notReadyGamers = 0;
            try
            {
                foreach (NetworkGamer rg in currentNetSession.RemoteGamers)
                {
                    if (rg.IsReady)
                        readyGamers++;
                    else
                        notReadyGamers++;
                }
            }
            catch (Exception ex) { handleNetworkingException(ex); }

            // The game starts only with at least one remote gamer and all remote gamers ready;
            // local gamers are not checked, so a host alone never starts.
            return readyGamers > 0 && notReadyGamers == 0;
        }

        #endregion

        #region NetSession Events

        void currentNetSession_GameStarted(object sender, GameStartedEventArgs e)
        {
            // Reaching gameplay disarms the host timeout.
            checkServerTimeOut = false;
            this.changeState(NetServiceStates.Playing);
        }


        protected virtual void OnSessionCreated() { }
        protected virtual void OnGameStarted() { }

        protected virtual void handleNetworkingException(Exception ex)
        {
            Tomahawk.Runtime.Console.ConsoleComponent.WriteLine("Network Service: ERROR " + ex.Message, Color.White);
            //abort service.
            disposeSession();

            this.changeState(NetServiceStates.Idle);
        }
        #endregion

        #region Shutdown
        internal void Abort()
        {
            // OnAbortService is not called from here.
            disposeSession();
        }

        /// <summary>
        /// The service should cleanup it's own thread within this method
        /// </summary>
        protected virtual void OnAbortService()
        {
        }
        #endregion
    }

}
