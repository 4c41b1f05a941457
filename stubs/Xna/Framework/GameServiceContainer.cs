// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.GameServiceContainer).
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The game's services, one provider per service type.
    /// </summary>
    public class GameServiceContainer : IServiceProvider
    {
        private Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// Registers a provider; the type may be registered once only.
        /// </summary>
        public void AddService(Type type, object provider)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (provider == null)
                throw new ArgumentNullException("provider");
            if (!type.IsAssignableFrom(provider.GetType()))
                throw new ArgumentException("The provider does not implement the service type.", "provider");
            this.services.Add(type, provider);
        }

        /// <summary>
        /// The provider of a service type, or null when none is registered.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");
            object provider;
            this.services.TryGetValue(serviceType, out provider);
            return provider;
        }
    }
}
