// Stand-in of the XNA 3.1 API (GamerServicesComponent, GamerServicesNotAvailableException).
using System;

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

    /// <summary>
    /// Thrown when gamer services cannot be started.
    /// </summary>
    [Serializable]
    public class GamerServicesNotAvailableException : Exception
    {
        public GamerServicesNotAvailableException()
        {
        }

        public GamerServicesNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
