namespace Tomahawk.Runtime.Physics.Interfaces
{
    /// <summary>
    /// The physics engine, handed to the engine by the game through Game.Services.
    /// </summary>
    public interface IPhysicsService
    {
        /// <summary>
        /// Creates a simulation scene from its description.
        /// </summary>
        void CreateScene(PhysicsSceneDesc desc, out IPhysicsScene scene);
    }
}
