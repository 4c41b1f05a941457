/*
 * Runs two file-transfer services in this process against each other over a System Link session,
 * and checks which offered files each side ends up receiving. Party builds a service that lists
 * files, accepts only one named file when offered, and answers requests with a SharedNote. It also
 * logs received notes and the finished event into a caller-owned list. Exchange signs in a player
 * with a profile, has the host create a session and the joiner search, then pumps both services'
 * Update until both logs show finished or 2000 rounds pass. WithProfile restores the no-profile
 * sign-in afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Networking.FileTransfer;
using Tomahawk.Runtime.Player;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A file as a party hands it over; the package names it by its class.
    /// </summary>
    public class SharedNote
    {
        /// <summary>
        /// Holds the text the request handler builds, "the " plus the file name; the receiving log
        /// prints it after the category.
        /// </summary>
        public string Text;
    }

    /// <summary>
    /// File transfer between two services of this program over System Link, with the engine's
    /// player signed in with the stand-in's profile.
    /// </summary>
    [Collection("Engine")]
    public class NetworkTests
    {
        /// <summary>
        /// Takes the started-engine fixture so that the engine and its PlayerManager exist; these
        /// tests need no other setup.
        /// </summary>
        public NetworkTests(StartedEngine engine)
        {
        }

        /// <summary>
        /// A party offering its files, wanting only one of the other's, and logging what it
        /// receives and when it finishes.
        /// </summary>
        private static FileTransferService Party(FileTransferService.WorkModes mode, string wanted, List<string> log, params string[] files)
        {
            var service = new FileTransferService { WorkMode = mode };
            // Resetting the list first makes the service offer exactly the files passed in.
            service.FileListReset();
            foreach (string file in files)
                service.FileListAdd(file, "Puzzle", "1");
            // An offer is accepted only when its name matches wanted, so with wanted set to "none"
            // the joiner declines everything.
            service.OnFileOffered += file => file.FileName == wanted;
            service.OnFileRequested += file => new SharedNote { Text = "the " + file.FileName };
            service.OnFileReceived += (data, category) => log.Add(category + ": " + ((SharedNote)data).Text);
            service.OnTransferFinished += () => log.Add("finished");
            // The party joins the first session it is handed, so the search has to find the host's
            // session.
            service.OnSelectGameToJoin += sessions => service.JoinGame(sessions[0]);
            return service;
        }

        private static void WithProfile(Action run)
        {
            PlayerManager players = Engine.Instance.PlayerManager;
            // Signs in a player with a profile for the session calls; finally signs everyone off
            // and puts back a single player with no profile for the other Engine tests.
            players.SimpleSignInSinglePlayerWithProfile();
            try
            {
                run();
            }
            finally
            {
                players.SignOffAllPlayers();
                players.SimpleSingInSinglePlayerWithNoProfile();
            }
        }

        /// <summary>
        /// The host creates a session, the joiner finds and joins it, and both run until each
        /// has finished.
        /// </summary>
        private static void Exchange(FileTransferService host, List<string> hostLog, FileTransferService joiner, List<string> joinerLog)
        {
            WithProfile(() =>
            {
                // The host creates its session before the joiner starts searching, so the search
                // can find it.
                host.CreateGame(30);
                joiner.StartJoinGame();
                // At most 2000 rounds, each updating both sides by 0.2 seconds and sleeping 1 ms,
                // keep a stalled exchange from hanging the run; the loop stops early once both
                // logs contain finished.
                for (int i = 0; i < 2000 && !(hostLog.Contains("finished") && joinerLog.Contains("finished")); i++)
                {
                    host.Update(0.2f);
                    joiner.Update(0.2f);
                    Thread.Sleep(1);
                }
            });
        }

        [Fact]
        public void HostAndJoinerExchangeTheFilesTheyWant()
        {
            var hostLog = new List<string>();
            var joinerLog = new List<string>();
            FileTransferService host = Party(FileTransferService.WorkModes.Server, "island", hostLog, "castle", "forest");
            FileTransferService joiner = Party(FileTransferService.WorkModes.Client, "castle", joinerLog, "desert", "island");

            Exchange(host, hostLog, joiner, joinerLog);

            // The host offers castle and forest and wants island; the joiner offers desert and
            // island and wants castle. Each side therefore logs the one file it wanted, then
            // finished.
            Assert.Equal(new[] { "Puzzle: the island", "finished" }, hostLog);
            Assert.Equal(new[] { "Puzzle: the castle", "finished" }, joinerLog);
        }

        [Fact]
        public void HostFinishesWhenTheJoinerWantsNoneOfItsFiles()
        {
            var hostLog = new List<string>();
            var joinerLog = new List<string>();
            FileTransferService host = Party(FileTransferService.WorkModes.Server, "island", hostLog, "castle", "forest");
            FileTransferService joiner = Party(FileTransferService.WorkModes.Client, "none", joinerLog, "desert", "island");

            Exchange(host, hostLog, joiner, joinerLog);

            // The joiner declines castle and forest, yet the host still receives island and both
            // services end in the Finished state.
            Assert.Equal(new[] { "Puzzle: the island", "finished" }, hostLog);
            Assert.Equal(FileTransferService.FileTransferStates.Finished, host.CurrentFileTransferState);
            Assert.Equal(FileTransferService.FileTransferStates.Finished, joiner.CurrentFileTransferState);
        }

        [Fact]
        public void JoinFindingNoSessionFinishesWithoutError()
        {
            var log = new List<string>();
            FileTransferService joiner = Party(FileTransferService.WorkModes.Client, "castle", log);

            // No host exists, so the search finds no session. Without any Update call, the log
            // shows finished with nothing received, and the service is back in Idle rather than
            // Finished.
            WithProfile(() => joiner.StartJoinGame());

            Assert.Equal(new[] { "finished" }, log);
            Assert.Equal(FileTransferService.FileTransferStates.Idle, joiner.CurrentFileTransferState);
        }
    }
}
