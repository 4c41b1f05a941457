/*
 * Tests that drive a started engine through scene-graph math, game-state switching, materials and
 * shader parameters, particles, timeline blur, lightning bolts, audio cues and post-processing.
 * All tests share one engine through the "Engine" xUnit collection, so they run one at a time, and
 * each destroys the actors it made in a finally block. The helpers write XML assets beside the
 * program with WriteContent and build actors from one-component archetypes with CreateActor. Frame
 * and Call run the engine's non-public Update and Draw by reflection, always with the same 0.1 s
 * step in Time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.PuzzleGame;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Rendering.Interfaces;
using Tomahawk.Runtime.Rendering.LightningBolts;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Particles;
using Tomahawk.Runtime.Scene;
using Tomahawk.Runtime.Timeline;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The scene graph, game states, materials and render passes, lightning bolts, audio and
    /// post-processing of the started engine.
    /// </summary>
    [Collection("Engine")]
    public class RenderingTests
    {
        /// <summary>
        /// Folder under the program directory for the assets these tests write. It uses
        /// backslashes, as content names do; WriteContent converts them only when it builds the
        /// path on disk.
        /// </summary>
        private const string Folder = "Tomahawk.Content\\Tests\\Render\\";

        /// <summary>
        /// The StartedEngine argument is supplied by the "Engine" collection and is not used in the
        /// body. The camera is reset to "default" because the billboard test switches cameras on
        /// the shared engine.
        /// </summary>
        public RenderingTests(StartedEngine engine)
        {
            Engine.Instance.CameraManager.SetActiveCamera("default");
        }

        /// <summary>
        /// Writes a content file beside the program, where the code looks for its assets.
        /// </summary>
        internal static void WriteContent(string asset, string text)
        {
            // Content names carry backslashes, and replacing them with '/' keeps the path valid
            // where backslash is not a separator. For example, Folder + "Shaders\\Lit.xnb" becomes
            // BaseDirectory/Tomahawk.Content/Tests/Render/Shaders/Lit.xnb.
            string path = Path.Combine(AppContext.BaseDirectory, asset.Replace('\\', '/'));
            // Nested asset names need their folders created first; CreateDirectory does nothing
            // for folders that already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Overwrites any earlier file of the same name, so two tests writing Spark.xnb just
            // replace each other's copy.
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// An actor made from an archetype holding one component.
        /// </summary>
        internal static RotorGameBoard CreateActor(string name, string component)
        {
            // The xsi namespace is declared on the root so that xsi:type attributes in the
            // component XML resolve. An empty component string gives an actor with no components.
            string file = UITests.WriteTemp("<RotorGameBoard xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" + component + "</RotorGameBoard>");
            // The actor is registered in XWorld under the given name, which is how
            // XWorld.GetObject finds it later.
            return (RotorGameBoard)XWorld.Instance.CreateObject(typeof(RotorGameBoard), name, file);
        }

        /// <summary>
        /// Elapsed real and game time are each 0.1 s, and the same object is passed to every call,
        /// so rates trace simply: 25 particles per second over three updates is 7.5 due.
        /// </summary>
        internal static readonly GameTime Time = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1), TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(0.1), false);

        /// <summary>
        /// Runs one of the engine's own frame methods (Update, BeginDraw, Draw, EndDraw).
        /// </summary>
        internal static object Call(string method, params object[] args)
        {
            // The runtime types of the arguments select the overload, so no argument may be null.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            // GetMethod returns null when no non-public instance overload matches, and the chained
            // Invoke then throws. Otherwise the method runs on the Engine singleton.
            return typeof(Engine).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null)
                .Invoke(Engine.Instance, args);
        }

        /// <summary>
        /// One engine step runs Update only, so tests that need drawn state call Draw themselves.
        /// </summary>
        internal static void Frame()
        {
            Call("Update", Time);
        }

        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // Passes when the straight-line distance between the points is below 1e-4; on failure
            // the message shows both values.
            Assert.True((expected - actual).Length() < 1e-4f, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void SceneNodesDeriveWorldMatricesThroughParentsAndBillboardsFaceTheCamera()
        {
            SceneManager scene = Engine.Instance.SceneManager;
            SceneNode parent = scene.RootNode.CreateChildSceneNode("GraphParent");
            SceneNode child = parent.CreateChildSceneNode("GraphChild");
            parent.Position = new Vector3(10, 0, 0);
            // (0, √0.5, 0, √0.5) is a quarter turn about Y, which takes +X to -Z.
            parent.Rotation = new Quaternion(0, (float)Math.Sqrt(0.5), 0, (float)Math.Sqrt(0.5));
            child.Position = new Vector3(1, 0, 0);
            child.Scale = new Vector3(2, 2, 2);
            scene.Update();

            Assert.Same(child, scene.GetNodeByName("GraphChild"));
            // The child's local (1,0,0), turned by the parent, becomes (0,0,-1); adding the
            // parent's (10,0,0) gives (10,0,-1).
            AssertNear(new Vector3(10, 0, -1), child.WorldMatrix.Translation);
            // The child's scale applies before its offset: (1,0,0) scales to (2,0,0), shifts to
            // (3,0,0), turns to (0,0,-3), then moves to (10,0,-3).
            AssertNear(new Vector3(10, 0, -3), Vector3.Transform(new Vector3(1, 0, 0), child.WorldMatrix));

            // Only the parent moves: the clean child still follows it.
            parent.Position = new Vector3(0, 5, 0);
            scene.Update();
            // The unchanged rotation still turns the child's offset to (0,0,-1), which is added to
            // the parent's new (0,5,0).
            AssertNear(new Vector3(0, 5, -1), child.WorldMatrix.Translation);

            // A clean child moved under a clean node is placed under it at once.
            SceneNode other = scene.RootNode.CreateChildSceneNode("GraphOther");
            other.Position = new Vector3(0, 0, 7);
            scene.Update();
            // The child keeps its local position under the new parent rather than its world
            // position.
            child.SetParent(other);
            scene.Update();
            // Local (1,0,0) plus the unrotated new parent's (0,0,7); the old parent's quarter turn
            // no longer applies.
            AssertNear(new Vector3(1, 0, 7), child.WorldMatrix.Translation);

            Camera camera = scene.CreateCamera(Engine.Instance.GraphicsDevice.Viewport, "GraphCamera");
            // The camera sits at (0,0,10) looking at the origin with Y up.
            camera.LookAt(new Vector3(0, 0, 10), Vector3.Zero, Vector3.UnitY);
            Engine.Instance.CameraManager.SetActiveCamera("GraphCamera");
            SceneNode board = scene.RootNode.CreateChildSceneNode("GraphBillboard");
            board.Position = new Vector3(10, 0, 0);
            // (0.6, 0, 0, 0.8) is a unit rotation about X, which billboarding must override.
            board.Rotation = new Quaternion(0.6f, 0, 0, 0.8f);
            board.IsBillBoard = true;
            scene.Update();

            // The quad's normal lies along the line to the camera, its up stays the camera's.
            Matrix world = board.WorldMatrix;
            // The third row of the world matrix is the quad's Z axis, taken here as its normal.
            Vector3 normal = new Vector3(world.M31, world.M32, world.M33);
            Vector3 toCamera = new Vector3(0, 0, 10) - world.Translation;
            float dot;
            Vector3.Dot(ref normal, ref toCamera, out dot);
            AssertNear(new Vector3(10, 0, 0), world.Translation);
            // A cosine above 0.9999 means the normal and the line to the camera are parallel; the
            // sign is not checked, so facing either way passes.
            Assert.True(Math.Abs(dot) > 0.9999f * normal.Length() * toCamera.Length());
            AssertNear(Vector3.UnitY, board.WorldMatrix.Up);
            // Restores the camera the other tests expect; each test's constructor also sets it.
            Engine.Instance.CameraManager.SetActiveCamera("default");
        }

        /// <summary>
        /// Records, in order, which lifecycle overrides the engine calls on a state.
        /// </summary>
        private class TestState : GameState
        {
            public readonly List<string> Calls = new List<string>();
            protected override void OnLoad() { this.Calls.Add("Load"); }
            protected override void OnUnload() { this.Calls.Add("Unload"); }
            protected override void OnInitialize() { this.Calls.Add("Initialize"); }
            protected override void OnDestroy() { this.Calls.Add("Destroy"); }
        }

        [Fact]
        public void LoadingAnotherGameStateUnloadsTheCurrentOne()
        {
            var first = new TestState();
            // The first state becomes the engine's current state.
            first.Load();
            // An actor created while the first state is current, then destroyed before the switch.
            RotorGameBoard doomed = CreateActor("DoomedBoard", "");
            doomed.Destroy();
            GameState unloaded = null;
            // Captures which state the engine announces just before unloading it.
            Engine.GameStateDelegate hook = delegate(GameState state) { unloaded = state; };
            Engine.Instance.OnBeforeGamestateUnload += hook;

            var second = new TestState();
            try
            {
                // Loading the second state is what unloads the first.
                second.Load();
            }
            finally
            {
                // Removed in finally because the engine outlives this test and the handler would
                // otherwise fire in later ones.
                Engine.Instance.OnBeforeGamestateUnload -= hook;
            }

            Assert.Same(first, unloaded);
            // The old state is destroyed before it is unloaded, after its own initialize and load.
            Assert.Equal(new[] { "Initialize", "Load", "Destroy", "Unload" }, first.Calls);
            // The new state only gets Initialize then Load.
            Assert.Equal(new[] { "Initialize", "Load" }, second.Calls);
            // The unloaded state no longer holds a content manager.
            Assert.Null(first.ContentManager);
            Assert.Same(second, Engine.Instance.CurrentGameState);
            // The destroyed actor cannot be found by name after the switch.
            Assert.Null(XWorld.Instance.GetObject("DoomedBoard"));
        }

        [Fact]
        public void MaterialsLoadFromCollectionsAndRenderThroughTheSceneShader()
        {
            // One collection, "Lit", that names the Shaders\Lit effect and sets its Gloss
            // parameter to 0.5.
            WriteContent(Folder + "Materials.xnb",
                "<SASEffectCollection Name=\"Materials\"><Collection Name=\"Lit\"><Effect>Shaders\\Lit</Effect>" +
                "<Parameter Name=\"Gloss\" Type=\"Float\"><Float>0.5</Float></Parameter></Collection></SASEffectCollection>");
            // The effect has one technique and two parameters; Transform is bound by the
            // WorldViewProjection semantic.
            WriteContent(Folder + "Shaders\\Lit.xnb", "<Effect><Technique Name=\"Lit\"><Pass Name=\"P0\" /></Technique>" +
                "<Parameter Name=\"Gloss\" Class=\"Scalar\" Type=\"Single\" />" +
                "<Parameter Name=\"Transform\" Semantic=\"WorldViewProjection\" Class=\"Matrix\" Type=\"Single\" Columns=\"4\" /></Effect>");
            ContentManager content = Engine.Instance.CurrentGameState.ContentManager;
            MaterialManager materials = Engine.Instance.MaterialManager;
            // The "asset@collection" form; the lowercase "lit" still finds "Lit", so the
            // collection lookup ignores case.
            string name = Folder + "Materials@lit";

            SASMaterial shader = materials.Load<SASEffect>(name, content);
            SASMaterial other = materials.Load<SASEffect>(name, content);

            // Each load returns its own material object, but both share one loaded effect.
            Assert.NotSame(shader, other);
            Assert.Same(shader.Effect, other.Effect);
            // An unknown collection name and a name with no @ part both give null rather than
            // throwing.
            Assert.Null(materials.Load<SASEffect>(Folder + "Materials@Missing", content));
            Assert.Null(materials.Load<SASEffect>(Folder + "Materials", content));

            // Two planes drawn with the collection's material, one of them hidden.
            string plane = "<Components xsi:type=\"XMaterialPlaneComponent\"><MaterialDefinition material=\"" + name + "\" /></Components>";
            XMaterialPlaneComponent shown = CreateActor("ShownPlane", plane).GetComponent<XMaterialPlaneComponent>();
            XMaterialPlaneComponent hidden = CreateActor("HiddenPlane", plane).GetComponent<XMaterialPlaneComponent>();
            hidden.SetVisible(false, true);
            shown.SceneNode.Position = new Vector3(1, 2, 3);
            // One update places the planes before anything is drawn.
            Frame();
            var prepared = new List<object>();
            // Each prepared object adds two entries: the renderable, then the material it was
            // given.
            RenderMaterialDelegate record = delegate(IRenderable source, SASMaterial material) { prepared.Add(source); prepared.Add(material); };
            shown.QuadModel.OnPrepareMaterial += record;
            hidden.QuadModel.OnPrepareMaterial += record;

            RenderManager render = Engine.Instance.RenderManager;
            try
            {
                Call("Draw", Time);
                // Two entries means only the shown plane was prepared; the hidden one was skipped.
                Assert.Equal(2, prepared.Count);
                Assert.Same(shown.QuadModel, prepared[0]);
                // The plane renders with its own material instance, not the second one loaded
                // here, yet on the same shared effect.
                Assert.NotSame(other, prepared[1]);
                Assert.Same(shader.Effect, ((SASMaterial)prepared[1]).Effect);

                // The parameter of semantic WORLDVIEWPROJECTION holds the shown plane's transform.
                float gloss;
                Matrix transform;
                // Values written during Draw can be read back through shader.Effect because the
                // effect object is shared.
                shader.Effect.Parameters["Gloss"].GetFloatValue(out gloss);
                shader.Effect.Parameters["Transform"].GetMatrixValue(out transform);
                Assert.Equal(0.5f, gloss);
                // The shown plane's world matrix times the view and projection the environment
                // held for this draw, compared exactly.
                Assert.Equal(shown.SceneNode.WorldMatrix * render.Environment.view * render.Environment.projection, transform);

                // An override material replaces every object's material.
                prepared.Clear();
                render.ObjectShaderOverride = other;
                Call("Draw", Time);
                // Only the shown plane is prepared again, and now with the override material.
                Assert.Equal(new object[] { shown.QuadModel, other }, prepared);
            }
            finally
            {
                // The override is cleared first so later draws use each object's own material; the
                // planes are then hidden and destroyed so they leave the shared scene.
                render.ObjectShaderOverride = null;
                shown.SetVisible(false, true);
                shown.Owner.Destroy();
                hidden.Owner.Destroy();
            }
        }

        [Fact]
        public void CameraPositionAndDirectionParametersComeFromTheInverseOfTheView()
        {
            // Two three-component vectors annotated with Object "Camera": the POSITION one
            // receives the eye, the DIRECTION one the look direction.
            WriteContent(Folder + "Shaders\\Eye.xnb", "<Effect>" +
                "<Parameter Name=\"Eye\" Semantic=\"POSITION\" Class=\"Vector\" Type=\"Single\" Columns=\"3\"><Annotation Name=\"Object\" String=\"Camera\" /></Parameter>" +
                "<Parameter Name=\"Look\" Semantic=\"DIRECTION\" Class=\"Vector\" Type=\"Single\" Columns=\"3\"><Annotation Name=\"Object\" String=\"Camera\" /></Parameter></Effect>");
            var shader = new SASEffect();
            // The effect is loaded by name through the current state's content manager.
            shader.Initialize(Folder + "Shaders\\Eye", Engine.Instance.CurrentGameState.ContentManager);
            var camera = new Camera();
            camera.LookAt(new Vector3(0, 10, 10), Vector3.Zero, Vector3.UnitY);

            // Only the view is set; the test expects both values to derive from it.
            var environment = new SASRenderEnvironment { view = camera.ViewMatrix };
            environment.cache.ResetAll();
            // A per-frame update writes the camera parameters from the environment.
            shader.Update(environment, SASParameter.UpdateType.UpdatePerFrame);

            Vector3 eye, look;
            shader.Parameters["Eye"].GetVector3Value(out eye);
            shader.Parameters["Look"].GetVector3Value(out look);
            // The translation of the inverse view is the eye, (0,10,10).
            AssertNear(new Vector3(0, 10, 10), eye);
            // The direction from (0,10,10) to the origin is (0,-10,-10), which normalizes to
            // (0,-√0.5,-√0.5).
            AssertNear(new Vector3(0, -(float)Math.Sqrt(0.5), -(float)Math.Sqrt(0.5)), look);
        }

        [Fact]
        public void ParticleEmitterFillsTheRingOfItsSystemAndDrawsItWithTheSettingsTechnique()
        {
            // A ring of at most 4 particles, each lasting 10 s, textured with the Spark asset
            // written next.
            WriteContent(Folder + "Particles.xnb", "<ParticleSettingsCollection Name=\"fx\"><Collection Name=\"Sparks\">" +
                "<MaxParticles>4</MaxParticles><Duration>10</Duration><TextureName>" + Folder + "Spark</TextureName></Collection></ParticleSettingsCollection>");
            // The texture asset is an empty file.
            WriteContent(Folder + "Spark.xnb", "");
            // The emitter names the settings "Particles@sparks", again matching the collection
            // "Sparks" regardless of case.
            XParticleEmitterComponent emitter = CreateActor("Sparks",
                "<Components xsi:type=\"XParticleEmitterComponent\"><Emitters><Settings>" + Folder + "Particles@sparks</Settings>" +
                "<ParticlesPerSecond>25</ParticlesPerSecond><Source xsi:type=\"ParticleSourcePoint\" /><Enabled>true</Enabled></Emitters></Components>")
                .GetComponent<XParticleEmitterComponent>();
            emitter.SceneNode.Position = new Vector3(5, 0, 0);
            try
            {
                // Four updates of 0.1 s each.
                for (int i = 0; i < 4; i++)
                    Frame();
                // One draw, whose CurrentTime value is checked below.
                Call("Draw", Time);

                // The first frame loads the system; in the three after it seven particles were due,
                // and the ring of four keeps one slot free, so three are alive.
                var system = emitter.emitters[0].ParticleSystem;
                // Slots 0 to 2 hold particles born at the emitter's (5,0,0); slot 3 does not.
                Assert.Equal(new[] { true, true, true, false }, Array.ConvertAll(system.Particles, p => p.Position == new Vector3(5, 0, 0)));
                float time;
                system.SasParticles.Effect.Parameters["CurrentTime"].GetFloatValue(out time);
                // Three updates after loading at 0.1 s each give 0.3, compared to four decimal
                // places.
                Assert.Equal(0.3f, time, 4);
            }
            finally
            {
                emitter.Owner.Destroy();
            }
        }

        [Fact]
        public void ParticleEmitterOnAMovedActorStartsItsTrailAtTheActor()
        {
            // Same settings shape with room for 64 particles.
            WriteContent(Folder + "Trail.xnb", "<ParticleSettingsCollection Name=\"fx\"><Collection Name=\"Trail\">" +
                "<MaxParticles>64</MaxParticles><Duration>10</Duration><TextureName>" + Folder + "Spark</TextureName></Collection></ParticleSettingsCollection>");
            WriteContent(Folder + "Spark.xnb", "");
            // Two identical emitters on one component, both emitting 200 particles per second.
            XParticleEmitterComponent emitter = CreateActor("Trail",
                "<Components xsi:type=\"XParticleEmitterComponent\"><Emitters><Settings>" + Folder + "Trail@trail</Settings>" +
                "<ParticlesPerSecond>200</ParticlesPerSecond><Source xsi:type=\"ParticleSourcePoint\" /><Enabled>true</Enabled></Emitters>" +
                "<Emitters><Settings>" + Folder + "Trail@trail</Settings>" +
                "<ParticlesPerSecond>200</ParticlesPerSecond><Source xsi:type=\"ParticleSourcePoint\" /><Enabled>true</Enabled></Emitters></Components>")
                .GetComponent<XParticleEmitterComponent>();
            // The actor is moved before it has run a single frame.
            emitter.Owner.SetLocation(new Vector3(5, 1, 0));
            try
            {
                Frame();
                Frame();

                // The first frame loads the system; its first update (0.1 s at 200/s) emits 19, all at the actor and still.
                ParticleVertex[] particles = emitter.emitters[0].ParticleSystem.Particles;
                // Counts over the whole ring of 64 slots the particles sitting at the actor with
                // zero velocity.
                Assert.Equal(19, Array.FindAll(particles, p => p.Position == new Vector3(5, 1, 0) && p.Velocity == Vector3.Zero).Length);

                // Once the actor moves, the second emitter lays the same trail as the first.
                emitter.Owner.SetLocation(new Vector3(15, 1, 0));
                // Two frames after the move, so both emitters see it.
                Frame();
                Frame();
                ParticleVertex[] second = emitter.emitters[1].ParticleSystem.Particles;
                // Compares position and velocity slot by slot across both rings, which must also
                // have the same length.
                Assert.Equal(Array.ConvertAll(particles, p => (p.Position, p.Velocity)), Array.ConvertAll(second, p => (p.Position, p.Velocity)));
            }
            finally
            {
                emitter.Owner.Destroy();
            }
        }

        [Fact]
        public void BlurTrackWritesItsCurveIntoTheEffectOfItsChannelWhileItsTimelinePlays()
        {
            // UITests.WriteCurve writes the curve asset and returns the curve so the test can
            // evaluate it.
            Curve curve = UITests.WriteCurve("blur", 8.0f);
            // A button whose text is drawn through effect channel "blur", plus a forward-playing
            // group whose blur track on that channel reads its scale from the curve.
            XUIScene scene = UITests.CreateMenu("BlurredMenu",
                "<Controls xsi:type=\"XUIButton\"><Text unlocalized=\"true\" effectChannel=\"blur\">Blurred</Text></Controls>" +
                "<Timeline><SyncGroup Name=\"intro\" Mode=\"PlayForward\"><Tracks xsi:type=\"BlurEffectTrack\" Name=\"blur\" EffectChannel=\"blur\">" +
                "<BlurScale>Tomahawk.Content\\UITests\\blur</BlurScale></Tracks></SyncGroup></Timeline>");
            try
            {
                // One update advances the timeline; the draw that follows applies the track's
                // effect.
                Frame();
                Call("Draw", Time);

                SyncGroup group = scene.Timeline.groups[0];
                object track = group.tracks[0];
                // The track's sprite effect is a non-public field of SpriteEffectTrack, and its
                // Effect is a non-public property, so both are read by reflection.
                object sprite = typeof(SpriteEffectTrack).GetField("spriteEffect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(track);
                var effect = (Effect)sprite.GetType().GetProperty("Effect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sprite);
                PresentationParameters screen = Engine.Instance.GraphicsDevice.PresentationParameters;
                // The curve value at the group's time divided by the shorter back-buffer side; for
                // example, a value of 3 on an 800 by 600 buffer gives 3 / 600 = 0.005.
                Assert.Equal(curve.Evaluate(group.Time) / Math.Min(screen.BackBufferWidth, screen.BackBufferHeight), effect.Parameters["BlurScale"].GetValueSingle());
                // Rules out both sides of the previous check being zero.
                Assert.NotEqual(0, effect.Parameters["BlurScale"].GetValueSingle());
            }
            finally
            {
                scene.Destroy();
            }
        }

        [Fact]
        public void LightningBoltSplitsAndForksIntoCameraFacingQuads()
        {
            // Zero jitter deviation keeps every point on the straight line, so the vertex
            // positions below are exact; the bolt is 1 unit wide.
            string descriptor = UITests.WriteTemp("<LightningDescriptor><Topology>JitterAndFork</Topology>" +
                "<JitterDeviation>0</JitterDeviation><Width>1</Width></LightningDescriptor>");
            // The bolt runs from (0,0,0) to (4,0,0).
            XLightningBoltComponent bolts = CreateActor("Bolt",
                "<Components xsi:type=\"XLightningBoltComponent\"><Emitters><Settings>" + descriptor + "</Settings>" +
                "<Enabled>true</Enabled><StartPoint><X>0</X><Y>0</Y><Z>0</Z></StartPoint>" +
                "<EndPoint><X>4</X><Y>0</Y><Z>0</Z></EndPoint></Emitters></Components>").GetComponent<XLightningBoltComponent>();
            try
            {
                Frame();
                Frame();

                LightningBolt bolt = bolts.emitters[0].LightningBolt;
                // The vertex array is private and its element type is reached only through
                // reflection, so each Position is read through FieldInfo.
                var vertices = (Array)typeof(LightningBolt).GetField("vertices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bolt);
                FieldInfo position = vertices.GetType().GetElementType().GetField("Position");
                // The default camera looks down -Z, so the quads spread along Y: the two halves
                // of the bolt 1 wide, the fork from the joint to the end half as wide.
                Vector3[] expected =
                {
                    new Vector3(0, -0.5f, 0), new Vector3(0, 0.5f, 0), new Vector3(2, -0.5f, 0), new Vector3(2, 0.5f, 0),
                    new Vector3(2, -0.5f, 0), new Vector3(2, 0.5f, 0), new Vector3(4, -0.5f, 0), new Vector3(4, 0.5f, 0),
                    new Vector3(2, -0.25f, 0), new Vector3(2, 0.25f, 0), new Vector3(4, -0.25f, 0), new Vector3(4, 0.25f, 0),
                };
                // Twelve vertices: three quads of four.
                Assert.Equal(expected.Length, vertices.Length);
                for (int i = 0; i < expected.Length; i++)
                    AssertNear(expected[i], (Vector3)position.GetValue(vertices.GetValue(i)));
            }
            finally
            {
                bolts.Owner.Destroy();
            }
        }

        [Fact]
        public void AudioEmitterPlaysCuesOfItsBank()
        {
            // The wave and sound bank files are empty.
            WriteContent(Folder + "Audio\\Waves.xwb", "");
            WriteContent(Folder + "Audio\\Sounds.xsb", "");
            // The audio bank names its sound bank "fx", the prefix used in cue names.
            WriteContent(Folder + "Audio\\Bank.xnb", "<AudioBank Name=\"sfx\"><WaveBank>" + Folder + "Audio\\Waves.xwb</WaveBank>" +
                "<SoundBank Name=\"fx\">" + Folder + "Audio\\Sounds.xsb</SoundBank></AudioBank>");
            XAudioEmitterComponent audio = CreateActor("AudioEmitter", "<Components xsi:type=\"XAudioEmitterComponent\"><AudioBank>" +
                Folder + "Audio\\Bank</AudioBank><Audio3D>true</Audio3D></Components>").GetComponent<XAudioEmitterComponent>();
            try
            {
                // Before any frame has run, playing a cue throws this message.
                Assert.Equal("Audio component not initialized", Assert.Throws<Exception>(() => audio.Play("fx@boom")).Message);
                // Two frames let the component initialize.
                Frame();
                Frame();

                Cue cue = audio.Play("fx@boom");

                Assert.True(cue.IsPlaying);
                // A cue name without a "bank@" prefix.
                Assert.Equal("Invalid index", Assert.Throws<Exception>(() => audio.Play("boom")).Message);
                // A bank name that the audio bank does not contain.
                Assert.Equal("Sound cue not found", Assert.Throws<Exception>(() => audio.Play("music@boom")).Message);

                // A finished cue is disposed on the next update.
                cue.Stop(AudioStopOptions.Immediate);
                // The update after the stop is the one expected to dispose the cue.
                Frame();
                Assert.True(cue.IsDisposed);
            }
            finally
            {
                audio.Owner.Destroy();
            }
        }

        [Fact]
        public void PostProcessorsApplyFromTheLastOfTheChain()
        {
            WriteContent(Folder + "Post1.xnb", "<Effect><Technique Name=\"Post\"><Pass Name=\"P0\" /></Technique></Effect>");
            WriteContent(Folder + "Post2.xnb", "<Effect><Technique Name=\"Post\"><Pass Name=\"P0\" /></Technique></Effect>");
            GraphicsDevice device = Engine.Instance.GraphicsDevice;
            ContentManager content = Engine.Instance.CurrentGameState.ContentManager;
            // Two processors, each with an effect holding one "Post" technique.
            var first = new PostProcessor(Folder + "Post1");
            var second = new PostProcessor(Folder + "Post2");
            first.LoadGraphicsContent(device, content);
            second.LoadGraphicsContent(device, content);
            var applied = new List<Effect>();
            // Each processor adds its effect to the list as that effect begins.
            first.OnEffectBegin += applied.Add;
            second.OnEffectBegin += applied.Add;
            var manager = new PostProcessorManager();
            manager.SetPostProcessor(first);
            // The second call sets the chain to first then second; the test expects each effect
            // only once, so the earlier one-processor chain is not applied as well.
            manager.SetPostProcessor(first, second);

            // PreRender, then PostRender, the order they run in a frame.
            manager.PreRender(device);
            manager.PostRender(device);

            // The last processor in the chain starts first.
            Assert.Equal(new[] { second.Effect, first.Effect }, applied);
        }
    }
}
