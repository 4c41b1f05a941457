/*
 * Exercises engine runtime services on the shared started engine. It covers loading screens
 * stepped frame by frame until their worker ends, localization packages written to temp folders
 * and switched between English and Spanish, storage round trips, player sign-in, the trial-unlock
 * notification, the console crash screen, file-transfer packaging and a managed worker thread.
 * Tests that need the engine to advance call the game's own Update, BeginDraw, Draw and EndDraw
 * through RenderingTests.Call. Changes to engine-wide state, such as the language, loaded
 * packages, the trial flag and event handlers, are undone in finally blocks so later tests in the
 * collection start from the defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Storage;
using Tomahawk.Runtime;
using Tomahawk.Runtime.CrashDump;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.LoadingScreens;
using Tomahawk.Runtime.Localization;
using Tomahawk.Runtime.Networking.FileTransfer;
using Tomahawk.Runtime.Player;
using Tomahawk.Runtime.Storage;
using Tomahawk.Runtime.Threading;
using Tomahawk.Runtime.Timeline;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Loading screens, storage, localization, players, trial mode, the crash screen and the
    /// offline part of file transfer, on the started engine.
    /// </summary>
    [Collection("Engine")]
    public class RuntimeTests
    {
        /// <summary>
        /// Taking the StartedEngine makes xUnit supply the collection's shared fixture, so the
        /// engine is started before these tests run; the value itself is not kept.
        /// </summary>
        public RuntimeTests(StartedEngine engine)
        {
        }

        /// <summary>
        /// One frame as the game loop runs it: Update, then BeginDraw / Draw / EndDraw.
        /// </summary>
        private static void Frame()
        {
            // Every frame reports 0.05 s elapsed in both real and game time with zero totals, so
            // the 200-frame cap in RunUntilDone amounts to ten seconds of game time.
            var time = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.05), TimeSpan.Zero, TimeSpan.FromSeconds(0.05), false);
            RenderingTests.Call("Update", time);
            // As in the game loop, Draw and EndDraw run only when BeginDraw returns true.
            if ((bool)RenderingTests.Call("BeginDraw"))
            {
                RenderingTests.Call("Draw", time);
                RenderingTests.Call("EndDraw");
            }
        }

        /// <summary>
        /// Records each message posted to it and reports done once it has at least one, so the load
        /// delegate itself decides when the screen may end.
        /// </summary>
        private class MessageScreen : LoadingScreen
        {
            public readonly List<string> Messages = new List<string>();

            protected override void OnMessageReceived(string message)
            {
                this.Messages.Add(message);
            }

            protected override bool IsDone()
            {
                return this.Messages.Count > 0;
            }
        }

        /// <summary>
        /// Runs frames while the screen works, then waits for its worker.
        /// </summary>
        private static void RunUntilDone(LoadingScreen screen)
        {
            // The loop is capped at 200 frames, 5 ms apart, so a screen that never finishes fails
            // the later assertions rather than looping forever; it stops early once the static
            // Working flag clears.
            for (int i = 0; i < 200 && LoadingScreen.Working; i++)
            {
                Frame();
                Thread.Sleep(5);
            }
            // Joining the worker makes sure its writes to captured locals are finished and visible
            // before the test reads them.
            screen.WorkerThread.Join();
        }

        [Fact]
        public void LoadingScreenRunsTheLoadOnAWorkerUntilDone()
        {
            // Saved before Show so the last assertion can check that the engine's target frame
            // time is the same once the screen has ended.
            TimeSpan target = Engine.Instance.TargetElapsedTime;
            var screen = new MessageScreen();
            screen.Initialize();
            int loaderThread = 0;
            bool finished = false;

            // The first delegate runs as the load: it records its thread id and posts the message
            // that lets MessageScreen report done. The second delegate is expected to run when the
            // screen ends, which the finished flag checks.
            screen.Show(delegate
            {
                loaderThread = Thread.CurrentThread.ManagedThreadId;
                screen.PostMessage("loaded");
            }, delegate { finished = true; });
            // While this screen is working, Show on another screen is expected to throw;
            // Assert.Throws matches the exact type, so it must be a plain Exception and not a
            // subclass.
            Assert.Throws<Exception>(() => new LoadingScreen().Show(delegate { }));
            RunUntilDone(screen);

            Assert.False(LoadingScreen.Working);
            Assert.True(finished);
            Assert.Equal(new[] { "loaded" }, screen.Messages);
            // Shows that the load ran on a thread other than the test's.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, loaderThread);
            Assert.Equal(target, Engine.Instance.TargetElapsedTime);
        }

        [Fact]
        public void LoadingScreenEndsAndRestoresTheFrameRateWhenItsLoadThrows()
        {
            TimeSpan target = Engine.Instance.TargetElapsedTime;
            var screen = new LoadingScreen();
            screen.Initialize();

            // The load throws, and the test expects the screen to end anyway, clearing Working and
            // restoring the target frame time.
            screen.Show(delegate { throw new InvalidOperationException("no level"); });
            RunUntilDone(screen);

            Assert.False(LoadingScreen.Working);
            Assert.Equal(target, Engine.Instance.TargetElapsedTime);
        }

        /// <summary>
        /// Writes a localization package in English and in Spanish, each given as its phrase
        /// elements, to a new temp folder; returns the path that LoadPackage takes.
        /// </summary>
        internal static string WritePackage(string name, string english, string spanish)
        {
            // A fresh GUID folder per call stops packages from different tests or runs from
            // overwriting each other; the folders are not deleted afterwards.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // Each language goes in its own file named name.En or name.Es, and the returned path
            // has no language suffix. The name and the phrase markup are concatenated unescaped,
            // so callers must pass valid XML.
            File.WriteAllText(Path.Combine(dir, name + ".En"),
                "<LocalizationPackage name=\"" + name + "\" language=\"En\">" + english + "</LocalizationPackage>");
            File.WriteAllText(Path.Combine(dir, name + ".Es"),
                "<LocalizationPackage name=\"" + name + "\" language=\"Es\">" + spanish + "</LocalizationPackage>");
            return Path.Combine(dir, name);
        }

        [Fact]
        public void LoadingScreenImageKeepsATextureItSharesWhenAnotherIsLocalizedAway()
        {
            // In English the localized image resolves to the same Logo asset as the plain image;
            // in Spanish it resolves to Logotipo instead.
            string package = WritePackage("Screens", "<Phrases id=\"logo\">Tomahawk.Content\\Tests\\Logo</Phrases>",
                "<Phrases id=\"logo\">Tomahawk.Content\\Tests\\Logotipo</Phrases>");
            RenderingTests.WriteContent("Tomahawk.Content\\Tests\\Logo.xnb", "");
            RenderingTests.WriteContent("Tomahawk.Content\\Tests\\Logotipo.xnb", "");
            LocalizationManager localization = Engine.Instance.LocalizationManager;
            localization.SetLangugage(LocalizationManager.Language.En);
            localization.LoadPackage(package);
            var screen = new LoadingScreen();
            // "##Screens@logo" names phrase logo in package Screens; with Localized set, the image
            // takes its texture name from that phrase.
            screen.Controls.Add(new UIImage { TextureName = "##Screens@logo", Localized = true });
            screen.Controls.Add(new UIImage { TextureName = "Tomahawk.Content\\Tests\\Logo" });

            try
            {
                // Initialize runs while English is active, so both images start on Logo. Switching
                // to Spanish before Show moves only the localized image to Logotipo.
                screen.Initialize();
                localization.SetLangugage(LocalizationManager.Language.Es);
                screen.Show(delegate { });
                RunUntilDone(screen);
            }
            finally
            {
                localization.SetLangugage(LocalizationManager.Language.En);
                localization.FreePackage("Screens");
            }

            // ContentManager hands back its cached instance, so IsDisposed tells whether the
            // shared Logo texture was freed when the localized image let go of it.
            Assert.False(screen.ContentManager.Load<Texture2D>("Tomahawk.Content\\Tests\\Logo").IsDisposed);
        }

        [Fact]
        public void LoadingScreenReadsAndWritesItsControlsAndTimelineAsXml()
        {
            // The xsi:type attributes choose the derived classes FloatTrack, PlayModeEvent and
            // UIImage, so the round trip checks that polymorphic members keep their concrete
            // types.
            string file = UITests.WriteTemp("<LoadingScreen xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<Timeline><SyncGroup Name=\"intro\"><Tracks xsi:type=\"FloatTrack\" Name=\"level\" />" +
                "<DirectorTrack xsi:type=\"PlayModeEvent\" /></SyncGroup></Timeline><Controls xsi:type=\"UIImage\" /></LoadingScreen>");

            // Reading and then writing the same file means the second read sees what Serialize
            // produced, not the hand-written XML.
            LoadingScreen.Deserialize<LoadingScreen>(file).Serialize<LoadingScreen>(file);
            LoadingScreen back = LoadingScreen.Deserialize<LoadingScreen>(file);

            Assert.IsType<UIImage>(Assert.Single(back.Controls));
            Assert.IsType<FloatTrack>(Assert.Single(back.Timeline.groups[0].tracks));
            Assert.IsType<PlayModeEvent>(Assert.Single(back.Timeline.groups[0].director));
        }

        /// <summary>
        /// Uses the Save/Load path rather than SaveObject/LoadObject. BinaryWriter.Write(string)
        /// stores a length prefix and then UTF-8 bytes, so "hello" takes 6 bytes: one length byte
        /// of 5 and five characters.
        /// </summary>
        private class Notes : ISerializable
        {
            public string Text;

            public void WriteToFile(Stream stream)
            {
                new BinaryWriter(stream).Write(this.Text);
            }

            public void ReadFromFile(Stream stream)
            {
                this.Text = new BinaryReader(stream).ReadString();
            }
        }

        [Fact]
        public void StorageSavesLoadsAndDeletesFiles()
        {
            StorageManager storage = Engine.Instance.StorageManager;
            // Non-default values, so the loaded object matches only if both fields were really
            // stored.
            var options = new GameOptions { MusicVolume = 7, Language = LocalizationManager.Language.Es };

            storage.SaveObject(options, "Tests", "options.dat");
            var back = (GameOptions)storage.LoadObject(typeof(GameOptions), "Tests", "options.dat");
            storage.Save(new Notes { Text = "hello" }, "Tests", "notes.dat");
            var notes = new Notes();
            storage.Load(ref notes, "Tests", "notes.dat");
            // Deleting options.dat sets up the null result checked below.
            storage.DeleteFile("Tests", "options.dat");

            Assert.Equal(7, back.MusicVolume);
            Assert.Equal(LocalizationManager.Language.Es, back.Language);
            Assert.Equal("hello", notes.Text);
            // A missing file is expected to give null rather than an exception.
            Assert.Null(storage.LoadObject(typeof(GameOptions), "Tests", "options.dat"));
            // notes.dat holds the raw string written by Notes, not GameOptions data, so loading it
            // as GameOptions is expected to raise StorageException; an absent file gives null, but
            // an unreadable one throws.
            Assert.Throws<StorageManager.StorageException>(() => storage.LoadObject(typeof(GameOptions), "Tests", "notes.dat"));
        }

        [Fact]
        public void LocalizationLooksUpPhrasesAndSwitchesLanguage()
        {
            string package = WritePackage("Menus", "<Phrases id=\"start\">Start</Phrases>", "<Phrases id=\"start\">Empezar</Phrases>");
            LocalizationManager localization = Engine.Instance.LocalizationManager;
            // Starting from English makes the first lookup and the first recorded change
            // predictable.
            localization.SetLangugage(LocalizationManager.Language.En);
            var changes = new List<LocalizationManager.Language>();
            // Kept in a variable so the same delegate instance can be removed in finally.
            LanguageChangedDelegate onChange = changes.Add;
            localization.LanguageChanged += onChange;
            string text, spanish, qualified;

            try
            {
                Assert.Equal("Menus", localization.LoadPackage(package));
                Assert.True(localization.GetLocalizedString("##start", out text));
                Assert.True(localization.SetLangugage(LocalizationManager.Language.Es));
                // Setting the language already in force returns false.
                Assert.False(localization.SetLangugage(LocalizationManager.Language.Es));
                Assert.True(localization.GetLocalizedString("##start", out spanish));
                // The package-qualified form "##Menus@start" resolves to the same phrase as the
                // bare "##start".
                Assert.True(localization.GetLocalizedString("##Menus@start", out qualified));
            }
            finally
            {
                // Unsubscribing before restoring English keeps that restore out of changes.
                localization.LanguageChanged -= onChange;
                localization.SetLangugage(LocalizationManager.Language.En);
                localization.FreePackage("Menus");
            }

            Assert.Equal("Start", text);
            Assert.Equal("Empezar", spanish);
            Assert.Equal("Empezar", qualified);
            Assert.Equal(LocalizationManager.Language.Es, changes[0]);
            // Without the "##" prefix the key is not looked up at all: the call returns false and
            // the text is the key tagged "(!LOC) ".
            Assert.False(localization.GetLocalizedString("start", out text));
            Assert.Equal("(!LOC) start", text);
            // With the prefix but the package freed, the lookup fails and tags the key "(!LOC_FND)
            // ".
            Assert.False(localization.GetLocalizedString("##start", out text));
            Assert.Equal("(!LOC_FND) ##start", text);
        }

        [Fact]
        public void PlayersSignInAsGuestsHostedByTheDefault()
        {
            // A PlayerManager of the test's own, so the sign-ins stay local to this test.
            var players = new PlayerManager();

            players.SimpleSignInSinglePlayerWithProfile();
            // The guest signed in on gamepad Three is expected in slot Two, so its slot and its
            // gamepad differ; it is named after the slot and hosted by the default player.
            players.SignInGuestPlayer(PlayerIndex.Three);
            PlayerManager.Player guest = players.LogedPlayers[PlayerIndex.Two];

            Assert.Equal("Player", players.DefaultPlayer.Name);
            Assert.False(players.DefaultPlayer.IsGuest);
            Assert.Equal("Unnamed_Two", guest.Name);
            Assert.Equal(PlayerIndex.Three, guest.GamepadIndex);
            Assert.Same(players.DefaultPlayer, guest.HostPlayer);
            // Slot Two is already held by the guest, so a profile sign-in there is refused.
            Assert.False(players.TrySignInProfilePlayer(PlayerIndex.Two));

            players.SignOffAllPlayers();
            Assert.Null(players.DefaultPlayer);
            Assert.Empty(players.LogedPlayers);
        }

        [Fact]
        public void TrialUnlockFiresOnceWhenTheGameIsBought()
        {
            int unlocks = 0;
            Engine.EngineNotification onUnlock = delegate { unlocks++; };
            // The test depends on the engine starting in trial mode.
            Assert.True(Engine.Instance.IsTrialMode);
            Engine.Instance.OnTrialUnlock += onUnlock;
            try
            {
                // One trial frame first, so the engine has seen trial mode before the purchase.
                Frame();
                Guide.isTrialMode = false;
                // The first frame after the purchase should fire OnTrialUnlock; the second checks
                // that it is not raised again while the game stays bought.
                Frame();
                Frame();
                Assert.False(Engine.Instance.IsTrialMode);
            }
            finally
            {
                // Trial mode is set back and a frame runs so the engine takes it up again for
                // later tests; the handler is removed only after that frame.
                Guide.isTrialMode = true;
                Frame();
                Engine.Instance.OnTrialUnlock -= onUnlock;
            }

            Assert.Equal(1, unlocks);
        }

        [Fact]
        public void CrashScreenReportsTheExceptionUntilEnter()
        {
            // The "\n" fed as standard input is the Enter that closes the crash screen, and
            // RunOnConsole returns the text written to the console.
            string output = StartedEngine.RunOnConsole("\n",
                () => new CrashDebugGame(new InvalidOperationException("boom"), Engine.Instance.GraphicsDevice, Engine.Instance.Content).Run());

            Assert.Contains("**** CRASH ****", output);
            Assert.Contains("boom", output);
        }

        [Fact]
        public void FileTransferListsFilesAndPackagesThem()
        {
            var service = new FileTransferService();
            service.FileListReset();
            // Registers file level1 in category Puzzle with comparable value v3; GetLocalFile
            // takes the category first and then the name.
            service.FileListAdd("level1", "Puzzle", "v3");
            FileTransferService.FileDescriptor file = service.GetLocalFile("Puzzle", "level1");
            var package = new FilePackage();
            package.FileList.Add(new FilePackage.PackagedFile { FileData = file, FileType = file.Category });

            // The round trip goes through SerialBoost's serialized form; the assertions below
            // expect FileData to come back as a FileDescriptor, not just as an object.
            var back = (FilePackage)SerialBoost.Instance.Deserialize(typeof(FilePackage), SerialBoost.Instance.Serialize(package));

            Assert.Equal("v3", file.ComparableValue);
            Assert.Null(service.GetLocalFile("Puzzle", "level2"));
            Assert.Equal("Puzzle", back.FileList[0].FileType);
            Assert.Equal("level1", Assert.IsType<FileTransferService.FileDescriptor>(back.FileList[0].FileData).FileName);

            // A package holding a type that is not the program's own is refused.
            package.FileList[0].FileData = Guid.NewGuid();
            // Both calls sit inside the lambda, so the assertion passes whether Serialize or
            // Deserialize throws.
            Assert.Throws<InvalidOperationException>(() => SerialBoost.Instance.Deserialize(typeof(FilePackage), SerialBoost.Instance.Serialize(package)));
        }
    }

    /// <summary>
    /// Not in the Engine collection, so xUnit may run it alongside the engine tests; it uses only
    /// its own ManagedThread.
    /// </summary>
    public class ThreadingTests
    {
        [Fact]
        public void ManagedThreadRunsTasksInOrderUntilKilled()
        {
            var worker = new ManagedThread(1);
            var done = new List<string>();
            var finished = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();

            worker.AddTask(new ThreadTask(input => done.Add((string)input), null, 1, "a"));
            // The completion callback receives the task's id and input, so id 2 adds "2!" after
            // "b". It also sets finished, so once Wait returns, both tasks have run in order.
            worker.AddTask(new ThreadTask(input => done.Add((string)input), (id, input) => { done.Add(id + "!"); finished.Set(); }, 2, "b"));
            Assert.True(finished.Wait(5000));
            // The first of these tasks blocks on release, which is never set, so the worker is
            // stuck inside it when KillImmediately runs, and the queued "late" task must not run.
            worker.AddTask(new ThreadTask(input => release.Wait()));
            worker.AddTask(new ThreadTask(input => done.Add("late")));
            worker.KillImmediately();
            // The pause gives a worker that kept running queued tasks time to add "late", so the
            // assertion would catch it.
            Thread.Sleep(50);

            Assert.Equal(new[] { "a", "b", "2!" }, done);
        }
    }
}
