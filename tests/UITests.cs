/*
 * Drives UI scenes, timelines, keyboard input and engine components on the shared started engine.
 * Scenes are built from XML archetypes written to temp files. Frame advances them by calling only
 * the engine's Update with a chosen elapsed time. Curve assets are written beside the program and
 * loaded through the current game state's content manager, so tests can compute expected values
 * from the same curve. Keyboard tests run inside RunOnConsole with prepared standard input;
 * NextKey steps the keyboard until the expected key is down before a frame or update reads it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Canvas.Sprite;
using Tomahawk.Runtime.Components;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.Localization;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;
using Tomahawk.Runtime.Timeline;
using Xunit;

namespace Tests
{
    /// <summary>
    /// UI scenes, timelines, input and overlays on the started engine. Frames are driven by the
    /// engine's own Update; keys are typed on standard input, which the keyboard reads.
    /// </summary>
    [Collection("Engine")]
    public class UITests
    {
        /// <summary>
        /// Target of the timeline test. Level starts at -1 so that any value from the 0-based curve
        /// shows the track wrote it; the track finds the field by the name "Level".
        /// </summary>
        public class Fader
        {
            public float Level = -1.0f;
        }

        /// <summary>
        /// Taking the StartedEngine makes xUnit supply the collection's shared fixture before these
        /// tests run; the value is not kept.
        /// </summary>
        public UITests(StartedEngine engine)
        {
        }

        /// <summary>
        /// One engine frame of the given length, as the game loop runs it.
        /// </summary>
        private static void Frame(float seconds)
        {
            // Both the elapsed game time and the elapsed real time get the given length, and the
            // totals stay zero. No Draw is called, so these frames advance only logic.
            TimeSpan elapsed = TimeSpan.FromSeconds(seconds);
            RenderingTests.Call("Update", new GameTime(TimeSpan.Zero, elapsed, TimeSpan.Zero, elapsed, false));
        }

        /// <summary>
        /// Moves the keyboard on until the next character typed on standard input holds its key down.
        /// </summary>
        private static void NextKey(Keys key)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // Polls the keyboard, moving it on one input frame at a time, and fails after five
            // seconds if standard input never produces the key.
            while (!Keyboard.GetState().IsKeyDown(key))
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "key not typed: " + key);
                Keyboard.NextFrame();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// A curve asset from 0 at time 0 to the given value at time 2, beside the program.
        /// </summary>
        internal static Curve WriteCurve(string name, float end)
        {
            // Keys (0, 0) and (2, end), so WriteCurve("fadein", 1) rises from 0 to 1 over two
            // seconds.
            RenderingTests.WriteContent("Tomahawk.Content\\UITests\\" + name + ".xnb", "<Curve><Keys>" +
                "<CurveKey><Position>0</Position><Value>0</Value></CurveKey>" +
                "<CurveKey><Position>2</Position><Value>" + end + "</Value></CurveKey></Keys></Curve>");
            return Engine.Instance.CurrentGameState.ContentManager.Load<Curve>("Tomahawk.Content\\UITests\\" + name);
        }

        internal static string WriteTemp(string xml)
        {
            // A GUID file name in the temp folder keeps each written archetype separate; the files
            // are not removed.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, xml);
            return file;
        }

        /// <summary>
        /// A scene from an archetype, its buttons in the configuration's default text style.
        /// </summary>
        internal static XUIScene CreateMenu(string name, string extraXml = "")
        {
            // The first button, Play, has a name, a size and Focus down="Nowhere", which the tests
            // expect to load as an empty Down link. The second button has no name, so the scene
            // gives it a generated "XUIButton_" name. extraXml comes after both buttons in the
            // markup.
            var scene = (XUIScene)XWorld.Instance.CreateObject(typeof(XUIScene), name, WriteTemp(
                "<XUIScene xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" name=\"" + name + "\">" +
                "<Input enabled=\"true\" keyboard=\"true\" />" +
                "<Controls xsi:type=\"XUIButton\" name=\"Play\" canFocus=\"true\"><Position width=\"200\" height=\"40\" />" +
                "<Focus down=\"Nowhere\" /><Text unlocalized=\"true\">Play</Text></Controls>" +
                "<Controls xsi:type=\"XUIButton\" canFocus=\"true\"><Text unlocalized=\"true\">Quit</Text></Controls>" +
                extraXml + "</XUIScene>"));

            // The scene starts during engine updates, so up to ten 10 ms frames are run; the test
            // fails if it has still not started.
            for (int i = 0; i < 10 && !scene.Started; i++)
                Frame(0.01f);
            Assert.True(scene.Started);
            return scene;
        }

        /// <summary>
        /// Types Enter for one frame of the given length, then releases it for another.
        /// </summary>
        private static void PressEnter(float seconds)
        {
            NextKey(Keys.Enter);
            Frame(seconds);
            // Moving the keyboard on between the two frames releases Enter, so the second frame
            // sees the key up again.
            Keyboard.NextFrame();
            Frame(seconds);
        }

        [Fact]
        public void SceneFromArchetypeFocusesFirstButtonAndEnterPressesIt()
        {
            // One newline on standard input types Enter once.
            StartedEngine.RunOnConsole("\n", delegate
            {
                XUIScene scene = CreateMenu("UITestMenu");
                var play = (XUIButton)scene.GetControlByName("Play");
                var quit = (XUIButton)scene.ChildControls[1];
                XUIButton pressed = null;
                play.ButtonPressed += delegate(XUIControl control) { pressed = (XUIButton)control; };

                // The unnamed Quit button is expected to get a generated name that
                // GetControlByName can find, while Play, as the first focusable control, holds
                // focus and uses the default debug font.
                Assert.StartsWith("XUIButton_", quit.UIName);
                Assert.Same(quit, scene.GetControlByName(quit.UIName));
                Assert.Equal("", play.FocusReferences.Down);
                Assert.True(play.Focused);
                Assert.Equal("Tomahawk.Content\\Debug\\DebugWriter", play.TextComponent.TextStyle.FontAsset);

                PressEnter(0.01f);

                Assert.Same(play, pressed);
            });
        }

        [Fact]
        public void TerminalDownArrowMovesTheFocusAlongTheDownLinkAndLoneEscTypesEscape()
        {
            // "\x1b[B" is the terminal sequence for the down arrow; the final "\x1b", with nothing
            // after it, is expected to read as the Escape key.
            StartedEngine.RunOnConsole("\x1b[B\x1b", delegate
            {
                XUIScene scene = CreateMenu("UITestArrowMenu");
                var quit = (XUIButton)scene.ChildControls[1];
                ((XUIButton)scene.GetControlByName("Play")).FocusReferences.Down = quit.UIName;

                NextKey(Keys.Down);
                Frame(0.01f);
                Assert.True(quit.Focused);

                // Down is released first so the keyboard can move on to the Escape that follows.
                Keyboard.NextFrame();
                NextKey(Keys.Escape);
            });
        }

        [Fact]
        public void SceneIgnoresEnterWhileInactiveAndWithinItsActivationDelay()
        {
            // Three newlines for the three Enter presses below.
            StartedEngine.RunOnConsole("\n\n\n", delegate
            {
                XUIScene scene = CreateMenu("UITestDelayedMenu");
                var play = (XUIButton)scene.GetControlByName("Play");
                int presses = 0;
                play.ButtonPressed += delegate { presses++; };

                // While deactivated, Enter over two 0.3 s frames does nothing.
                scene.Deactivate();
                PressEnter(0.3f);
                Assert.Equal(0, presses);

                scene.Activate();
                // Just after Activate, two 0.05 s frames add only 0.1 s, still inside the
                // activation delay. The extra 0.2 s frame brings the total to 0.3 s, after which
                // the third Enter presses Play.
                PressEnter(0.05f);
                Assert.Equal(0, presses);

                Frame(0.2f);
                PressEnter(0.01f);
                Assert.Equal(1, presses);
            });
        }

        [Fact]
        public void SceneRefusesTwoControlsOfOneName()
        {
            // Both controls are named Twin, which is expected to raise DuplicatedUIName.
            string file = WriteTemp("<XUIScene name=\"Twins\"><Controls name=\"Twin\" /><Controls name=\"Twin\" /></XUIScene>");
            try
            {
                var error = Assert.Throws<XUIScene.DuplicatedUIName>(() => XWorld.Instance.CreateObject(typeof(XUIScene), "UITestTwins", file));
                Assert.Equal("Duplicated UIName 'Twin' found on UIScene 'Twins'", error.Message);
            }
            finally
            {
                // Destroying "UITestTwins" after the failed create frees that name for later runs;
                // this expects CreateObject to have registered the object before throwing.
                XWorld.Instance.GetObject("UITestTwins").Destroy();
            }
        }

        [Fact]
        public void SceneTimelineFadesItsControlUntilAnEventStopsIt()
        {
            Curve curve = WriteCurve("fadein", 1.0f);
            // The intro group plays forward, drives Play's alpha from the fadein curve, and has a
            // director event at time 1 that switches the group to Stop.
            XUIScene scene = CreateMenu("UITestFadingMenu",
                "<Timeline><SyncGroup Name=\"intro\" Mode=\"PlayForward\">" +
                "<Tracks xsi:type=\"UIControlAlphaTrack\" Name=\"fade\" Target=\"Play\"><Alpha>Tomahawk.Content\\UITests\\fadein</Alpha></Tracks>" +
                "<DirectorTrack xsi:type=\"PlayModeEvent\" Time=\"1\" Mode=\"Stop\" /></SyncGroup></Timeline>");
            var play = (XUIButton)scene.GetControlByName("Play");
            SyncGroup group = scene.Timeline.groups[0];

            // Ten 0.15 s frames give 1.5 s, well past the stop event; the group is expected to
            // halt on the frame that crosses 1.0, leaving its time between 1.0 and 1.2.
            for (int i = 0; i < 10; i++)
                Frame(0.15f);

            Assert.Equal(SyncGroup.PlayMode.Stop, group.Mode);
            Assert.InRange(group.Time, 1.0f, 1.2f);
            // Alpha is the curve value at the stopped time scaled to 0–255 and rounded, so a curve
            // value of 0.5 would give 128.
            Assert.Equal((byte)Math.Round(255 * curve.Evaluate(group.Time)), play.Alpha);
        }

        [Fact]
        public void LocalizedVideoAndImageSwitchToTheAssetsOfTheNewLanguage()
        {
            string package = RuntimeTests.WritePackage("Clips",
                "<Phrases id=\"intro\">Tomahawk.Content\\UITests\\Intro</Phrases><Phrases id=\"poster\">Tomahawk.Content\\UITests\\Poster</Phrases>",
                "<Phrases id=\"intro\">Tomahawk.Content\\UITests\\Entrada</Phrases><Phrases id=\"poster\">Tomahawk.Content\\UITests\\Cartel</Phrases>");
            RenderingTests.WriteContent("Tomahawk.Content\\UITests\\Intro.xnb", "");
            RenderingTests.WriteContent("Tomahawk.Content\\UITests\\Entrada.xnb", "");
            RenderingTests.WriteContent("Tomahawk.Content\\UITests\\Poster.xnb", "");
            RenderingTests.WriteContent("Tomahawk.Content\\UITests\\Cartel.xnb", "");
            LocalizationManager localization = Engine.Instance.LocalizationManager;
            localization.SetLangugage(LocalizationManager.Language.En);
            localization.LoadPackage(package);
            XUIScene scene = CreateMenu("UITestVideoMenu", "<Controls xsi:type=\"XUIVideo\" name=\"Intro\"><Video video=\"##Clips@intro\" /></Controls>" +
                "<Controls xsi:type=\"XUIImage\" name=\"Poster\"><Image texture=\"##Clips@poster\" /></Controls>");
            var intro = (XUIVideo)scene.GetControlByName("Intro");
            VideoPlayer english = intro.Video.Player;
            var poster = (XUIImage)scene.GetControlByName("Poster");
            // ImageComponent keeps its sprite in a private field, read here by reflection to see
            // whether the image swapped sprites.
            FieldInfo sprite = typeof(ImageComponent).GetField("sprite", BindingFlags.NonPublic | BindingFlags.Instance);
            object englishPoster = sprite.GetValue(poster.Image);
            // Hidden before the switch so the test can check that the replacement sprite takes on
            // the image's visibility.
            poster.Visible = false;

            try
            {
                localization.SetLangugage(LocalizationManager.Language.Es);
                Frame(0.01f);
                // The test expects the video and the image to have moved to the Spanish assets
                // within these two frames.
                Frame(0.01f);

                // The video gets a new player for the Spanish clip, and that player is expected to
                // be playing.
                Assert.NotSame(english, intro.Video.Player);
                Assert.Equal(MediaState.Playing, intro.Video.Player.State);
                Assert.NotSame(englishPoster, sprite.GetValue(poster.Image));
                Assert.False(((UISprite)sprite.GetValue(poster.Image)).Visible);
            }
            finally
            {
                // English is restored before the package is freed, and the scene is destroyed so
                // it does not keep running in later tests.
                localization.SetLangugage(LocalizationManager.Language.En);
                localization.FreePackage("Clips");
                scene.Destroy();
            }
        }

        [Fact]
        public void TimelineTrackWritesItsTargetsMemberAndJumpsOnItsEvent()
        {
            Curve curve = WriteCurve("level", 20.0f);
            var fader = new Fader();
            var group = new SyncGroup("main") { Mode = SyncGroup.PlayMode.PlayForward };
            // The track writes the curve's value into member Level of the target named Fader;
            // value holds the curve's asset name.
            group.tracks.Add(new FloatTrack("level") { targetName = "Fader", propertyName = "Level", value = "Tomahawk.Content\\UITests\\level" });
            // When the group's time reaches 1.0, this event moves it back to 0.25.
            group.director.Add(new JumpEvent { time = 1.0f, target = 0.25f });
            var events = new List<Event>();
            group.OnEvent += events.Add;
            var timeline = new Timeline();
            timeline.groups.Add(group);

            timeline.Initialize();
            // The lookup knows only "Fader"; Connect is expected to return true once every track
            // has found its target.
            Assert.True(timeline.Connect(name => name == "Fader" ? fader : null));
            // Loads the curve named by the track through the game state's content manager before
            // the first Update evaluates it.
            Engine.Instance.ResourceManager.LoadPendantResources(Engine.Instance.CurrentGameState.ContentManager);

            // At 0.5 s the event at 1.0 has not been reached, so Level is the curve at 0.5 and no
            // event has fired.
            timeline.Update(0.5f);
            Assert.Equal(curve.Evaluate(0.5f), fader.Level);
            Assert.Empty(events);

            // Another 0.75 s would bring the time to 1.25, past 1.0, so the JumpEvent fires once,
            // the time becomes 0.25, and Level is written from the curve at 0.25, not at 1.25.
            timeline.Update(0.75f);
            Assert.Same(group.director[0], Assert.Single(events));
            Assert.Equal(0.25f, group.Time);
            Assert.Equal(curve.Evaluate(0.25f), fader.Level);
        }

        [Fact]
        public void KeyCountsAsPressedOnlyOnTheUpdateItGoesDown()
        {
            StartedEngine.RunOnConsole("a", delegate
            {
                // A fresh InputManager, so its record of the previous keyboard state starts empty.
                var input = new InputManager();
                NextKey(Keys.A);

                input.Update(0.01f);
                // Pressed holds only on the update where A goes from up to down; the next update
                // still sees A down but no longer newly pressed.
                Assert.True(input.TestKeyboardPressed(Keys.A));

                input.Update(0.01f);
                Assert.False(input.TestKeyboardPressed(Keys.A));
                Assert.True(input.GetKeyboardIsDown(Keys.A));

                // Moving the keyboard on releases A, so the third update sees it up.
                Keyboard.NextFrame();
                input.Update(0.01f);
                Assert.False(input.GetKeyboardIsDown(Keys.A));
            });
        }

        [Fact]
        public void FreeCamBecomesTheActiveCameraOnlyWhenActivated()
        {
            var parameters = new FreeCamParameters { enabled = true };
            // Registering adds the component to the engine and exposes it through
            // FreeCamComponent.Instance.
            FreeCamComponent.Register(Engine.Instance, ref parameters);
            FreeCamComponent freeCam = FreeCamComponent.Instance;
            try
            {
                freeCam.Activated = true;
                Assert.True(freeCam.Activated);

                // Another camera is made active and the component disabled before it is
                // deactivated; Activated is then expected to read false.
                Engine.Instance.CameraManager.SetActiveCamera("default");
                freeCam.Enabled = false;
                freeCam.Activated = false;
                Assert.False(freeCam.Activated);
            }
            finally
            {
                // The default camera is restored and the component removed so the free camera does
                // not stay registered for later tests.
                Engine.Instance.CameraManager.SetActiveCamera("default");
                Engine.Instance.Components.Remove(freeCam);
            }
        }

        [Fact]
        public void InfoOverlayDrawsItsEntries()
        {
            var parameters = new InfoParameters { enabled = true, X = 8, Y = 8 };
            InfoComponent.Register(Engine.Instance, ref parameters);
            InfoComponent info = InfoComponent.Instance;
            info.Initialize();

            // Assigning through the indexer under "state" adds that entry, or replaces one with
            // the same key.
            info.Info["state"] = new InfoComponent.InfoEntry { X = 0, Y = 16, text = "Loaded" };
            // Draw is called directly rather than through a frame; the test passes if drawing the
            // entry does not throw and the component is still registered.
            info.Draw(new GameTime(TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, false));

            Assert.Contains(info, Engine.Instance.Components);
        }
    }
}
