/*
 * Runs the game's program once with scripted console input, then checks its printed output, its
 * console log file, content loading through two content managers, creation of an object from an
 * archetype file, and package round-trips of the engine configuration and UI styles. xUnit builds
 * a single StartedEngine for the "Engine" collection and passes it to each EngineTests instance,
 * so Main has run before any test. Tests that use Engine.Instance or XWorld.Instance depend on
 * that run.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.PuzzleGame;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Resources;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The engine is a process-wide singleton that runs once: it is started as the program starts
    /// it, fed lines on standard input, and shared by the tests that need it.
    /// </summary>
    public class StartedEngine
    {
        public readonly string Output;

        public StartedEngine()
        {
            // Three input lines: general help, help for the help command, and an unknown command
            // that the log test looks for.
            this.Output = RunOnConsole("help\nhelp help\nfrobnicate\n", () => RotoGame.Program.Main(new string[0]));
        }

        /// <summary>
        /// Runs the code with the given text typed on standard input, and returns what it printed.
        /// </summary>
        internal static string RunOnConsole(string input, Action run)
        {
            // The real streams are saved so that the finally block can restore them even if run
            // throws. Without that, later output would keep going into this StringWriter.
            TextReader stdin = System.Console.In;
            TextWriter stdout = System.Console.Out;
            var output = new StringWriter();
            System.Console.SetIn(new StringReader(input));
            System.Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                System.Console.SetIn(stdin);
                System.Console.SetOut(stdout);
            }
            return output.ToString();
        }
    }

    /// <summary>
    /// Turning off parallelization keeps this collection from running at the same time as other
    /// collections that touch the same process-wide console and singletons.
    /// </summary>
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection : ICollectionFixture<StartedEngine> { }

    [Collection("Engine")]
    public class EngineTests
    {
        private readonly StartedEngine engine;

        public EngineTests(StartedEngine engine)
        {
            this.engine = engine;
        }

        [Fact]
        public void ConsoleAnswersCommandsAndSavesItsLog()
        {
            Assert.Contains("### Tomahawk Engine Console", this.engine.Output);
            Assert.Contains("Available commands", this.engine.Output);
            Assert.Contains("Command help:", this.engine.Output);
            Assert.Contains("Shows help about the available commands", this.engine.Output);
            Assert.Contains("Unknown command", this.engine.Output);

            // The log lives in the "Console" container folder under "Storage" in the program's
            // folder, the layout StorageDevice.OpenContainer creates.
            string log = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Storage", "Console", "console.log"));
            Assert.Contains(">> frobnicate", log);
        }

        [Fact]
        public void PoolsShareContentLoadedUnderOnePath()
        {
            ContentManager state = Engine.Instance.CurrentGameState.ContentManager;
            AdvancedContentManager global = Engine.Instance.ResourceManager.GetPool("Global");

            SpriteFont font = state.Load<SpriteFont>("Tomahawk.Content\\Debug\\DebugWriter");

            Assert.NotNull(font);
            // The second path differs only by a leading "./". Assert.Same passes only if the
            // global pool returns the very instance the state's manager loaded, so both spellings
            // must resolve to one entry.
            Assert.Same(font, global.Load<SpriteFont>("./Tomahawk.Content\\Debug\\DebugWriter"));
        }

        [Fact]
        public void ArchetypeCreatesActorWithItsComponents()
        {
            // The archetype sets one field and adds one component through xsi:type; each is
            // checked below.
            string file = UITests.WriteTemp(
                "<Rotor xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><rotorWidth>2.5</rotorWidth>" +
                "<Components xsi:type=\"XCollisionComponent\"><DescName>Physics\\Static</DescName></Components></Rotor>");

            var rotor = (Rotor)XWorld.Instance.CreateObject(typeof(Rotor), "ArchetypeRotor", file);

            Assert.Same(rotor, XWorld.Instance.GetObject("ArchetypeRotor"));
            Assert.Equal(2.5f, rotor.rotorWidth);
            Assert.Equal("Physics\\Static", rotor.GetComponent<XCollisionComponent>().DescName);
            rotor.Destroy();
        }

        [Fact]
        public void ConfigurationAndStylesRoundTripAsPackages()
        {
            var config = new XEngineConfiguration();
            config._Video.screenWidth = 640;
            // The value is set to null but read back as "", so this test holds the round trip to
            // turning a null string into an empty one.
            config._Video.objectShaderOverrideName = null;
            config._GameLoop.TargetElapsed = 0.05f;
            config._Console.enabled = true;
            config.SerialBoostEnabled = true;
            var styles = new XStyleManager { TextStyleList = new SerializableList<XStyleManager.TextStyle>
                { new XStyleManager.TextStyle { Name = "DefaultButton", FontAsset = "Fonts\\Menu" } } };

            XEngineConfiguration configBack = RotoGameTests.PackageRoundTrip(new BoostSerializers.Tomahawk_Runtime_Logic_XEngineConfiguration(), config);
            XStyleManager stylesBack = RotoGameTests.PackageRoundTrip(new BoostSerializers.Tomahawk_Runtime_Logic_UI_XStyleManager(), styles);

            Assert.Equal(640, configBack._Video.screenWidth);
            Assert.Equal("", configBack._Video.objectShaderOverrideName);
            Assert.Equal(0.05f, configBack._GameLoop.TargetElapsed);
            Assert.True(configBack._Console.enabled);
            Assert.True(configBack.SerialBoostEnabled);
            Assert.Equal("Fonts\\Menu", stylesBack.TextStyleList[0].FontAsset);
        }
    }
}
