/*
 * Holds at most one network service and forwards hosting, joining, per-frame updates and aborts to
 * it. While no service is loaded, each of these calls does nothing. Initialize is empty.
 */
using Microsoft.Xna.Framework;

// NetworkManager manages all Networking.

namespace Tomahawk.Runtime.Networking
{
    public class NetworkManager
    {
        NetworkService currentService = null;

        public void Initialize(Game game)
        {
            
        }

        public void LoadService(NetworkService newService)
        {
            // Replaces any earlier service, and makes no call to the one it replaces.
            currentService = newService;
        }

        public void HostGame(float waitTime)
        {
            // waitTime reaches CreateGame unchanged.
            if( currentService != null )
                currentService.CreateGame(waitTime);
        }

        public void JoinGame()
        {
            if(currentService != null)
                currentService.StartJoinGame();
        }

        //This is not virtual because its not really designed to be overriden.  Take that!
        internal void Update(float elapsedTime)
        {
            if(currentService != null)
                currentService.Update(elapsedTime);
        }
        public void Abort()
        {
            if(currentService != null)
                currentService.Abort();
        }
    }
}
