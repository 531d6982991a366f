/*
 * Keeps one instance per service type in a dictionary keyed by Type, so registering the same type
 * again replaces the earlier instance. The generic and Type-based overloads share that single
 * dictionary, so a service registered through one form can be found and removed through the other.
 */
using System;
using System.Collections.Generic;

namespace com.mivenia.framework.gui.service
{
    public class ServiceNode : IServiceCollection
    {
        #region IServiceCollection Members

        public ServiceNode()
        {
        }


        public void RegisterService<TService>(TService serviceInstance)
        {
            _serviceCollection[typeof(TService)] = serviceInstance;            
        }

        public TService RegisterNewService<TService>()
        {
            // TService needs a public parameterless constructor; the new instance is stored under
            // TService and also returned.
            TService serviceInstance = (TService)Activator.CreateInstance(typeof(TService));
            _serviceCollection[typeof(TService)] = serviceInstance;
            return serviceInstance;
        }

        public void RegisterService(Type serviceType, object serviceInstance)
        {
            _serviceCollection[serviceType] = serviceInstance;
        }


        public bool HasService<TService>()
        {
            return _serviceCollection.ContainsKey(typeof(TService));
        }

        public bool HasService(Type serviceType)
        {
            return _serviceCollection.ContainsKey(serviceType);
        }


        public TService GetService<TService>()
        {
            // The Dictionary indexer throws KeyNotFoundException for an unregistered type, so call
            // HasService first when the service may be absent.
            object service = _serviceCollection[typeof(TService)];
            return (TService)service;
        }


        public object GetService(Type serviceType)
        {
            return _serviceCollection[serviceType];
        }


        public void UnregisterService<TService>()
        {
            // Removing a type that was never registered does nothing.
            _serviceCollection.Remove(typeof(TService));
        }

        public void UnregisterService(Type serviceType)
        {
            _serviceCollection.Remove(serviceType);
        }

        public void UnregisterService(Type serviceType, object serviceInstance)
        {
            _serviceCollection.Remove(serviceType);
        }

        #endregion

        Dictionary<Type, object> _serviceCollection = new Dictionary<Type, object>();
    }
}
