using PhysicsStandIn;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Physics.Interfaces;

namespace RotoGame
{
    /// <summary>
    /// The start of the program: does what the engine leaves to its game, then runs the engine.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The state the program loads at start; resources load only while a state is current.
        /// </summary>
        public class StartState : GameState
        {
            protected override void OnLoad() { }
            protected override void OnUnload() { }
            protected override void OnInitialize() { }
            protected override void OnDestroy() { }
        }

        /// <summary>
        /// Hands the physics engine to the engine; once the engine has initialized, activates the
        /// "default" camera, loads the start state, signs in one player without a profile and
        /// enables storage.
        /// </summary>
        public static void Main(string[] args)
        {
            Engine.Instance.Services.AddService(typeof(IPhysicsService), new PhysicsService());
            Engine.Instance.OnAfterInitialize += delegate
            {
                Engine.Instance.CameraManager.SetActiveCamera("default");
                new StartState().Load();
                Engine.Instance.PlayerManager.SimpleSingInSinglePlayerWithNoProfile();
                Engine.Instance.StorageManager.Initialize();
                Engine.Instance.StorageManager.SaveDisabled = false;
                Engine.Instance.StorageManager.PromptForDevice();
            };
            Engine.Instance.Run();
        }
    }
}
