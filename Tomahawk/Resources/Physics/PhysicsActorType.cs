/*
 * Lists the four kinds of physics actor, valued 0 through 3.
 */
namespace Tomahawk.Resources.Physics
{
    public enum PhysicsActorType
    {
        StaticActor,
        InterpActor,
        DynamicActor,
        TriggerActor,
    }
}
