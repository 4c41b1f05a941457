// Stand-in of the XNA 3.1 API (GamerServicesComponent).
namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Pumps gamer services once a frame; the stand-in's services need no pumping.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
