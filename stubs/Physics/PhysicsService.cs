// Stand-in of the outside physics engine: the service the program's start hands to the engine.
using Tomahawk.Runtime.Physics.Interfaces;

namespace PhysicsStandIn
{
    /// <summary>
    /// The physics engine behind IPhysicsService: makes PhysicsScenes.
    /// </summary>
    public class PhysicsService : IPhysicsService
    {
        public void CreateScene(PhysicsSceneDesc desc, out IPhysicsScene scene)
        {
            scene = new PhysicsScene();
        }
    }
}
