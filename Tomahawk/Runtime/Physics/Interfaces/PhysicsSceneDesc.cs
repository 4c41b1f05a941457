namespace Tomahawk.Runtime.Physics.Interfaces
{
    /// <summary>
    /// Description of a physics scene; the physics engine applies its own defaults.
    /// </summary>
    public class PhysicsSceneDesc
    {
    }
}
