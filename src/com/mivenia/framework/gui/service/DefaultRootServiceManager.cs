using System;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.service
{
	/// <summary> Implementation of IRootServiceManager that uses ServiceNode instances
	/// to manage root services.
	/// </summary>
	public class DefaultRootServiceManager : IRootServiceManager
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(DefaultRootServiceManager));

		/// <summary>
		/// Event that is fired when a service is registered or an instance is initialized (asychnrously)
		/// </summary>
		public event ServiceRegistered ServiceRegisteredEvent;
		
		/// <summary>
		/// Invoke ServiceRegistered event if applicable.
		/// </summary>
		/// <param name="name">Name of the service that was registered or initialized.</param>
		private void OnServiceRegistered(string name) 
		{
			if(ServiceRegisteredEvent != null) 
			{
				ServiceRegisteredEvent(name);
			}
		}
		
		private ServiceNode serviceNode;

		/// <summary>
		/// Instantiate DefaultRootServiceManager.
		/// </summary>
		public DefaultRootServiceManager()
		{
			serviceNode = new ServiceNode();
		}

		/// <summary>
		/// Register an application service for this root service node.
		/// </summary>
		/// <param name="service">Service that identifies the service interface.</param>
		/// <param name="implementation">Service implementation providing the service
		/// functionality.</param>
		/// <exception cref="AlreadyRegisteredException">Thrown if the service is already 
		/// registered. Only one service can be registered for a given interface and 
		/// its parent interfaces.</exception>
		/// <exception cref="InvalidServiceImplementationException">Thrown if the service
		/// interface is not supported by the implementation.</exception>
		/// <exception cref="UnknownServiceException">Thrown if the service interface is 
		/// invalid (extend the IService interface).</exception>
		public virtual void RegisterService(Type service, IApplicationService implementation)
		{
			lock(this)
			{
				OnServiceRegistered(service.ToString());
				serviceNode.RegisterService(service, implementation);
			}
		}
		
		/// <summary>
		/// Register an application service for this root service node.
		/// </summary>
		/// <param name="serviceInstance">Service instance that identifies the service interface.</param>
		/// <exception cref="AlreadyRegisteredException">Thrown if the service is already 
		/// registered. Only one service can be registered for a given interface and 
		/// its parent interfaces.</exception>
		/// <exception cref="UnknownServiceException">Thrown if the service instance is 
		/// invalid (extend the IService interface).</exception>
		public virtual void RegisterService<TService>(TService serviceInstance)
		{
			lock(this)
			{
				OnServiceRegistered(typeof(TService).ToString());
				serviceNode.RegisterService(typeof(TService), serviceInstance);
			}
		}
		
		/// <summary>
		/// Unregister a application service from this root service node.
		/// </summary>
		/// <param name="service">ApplicationService identifying the service instance, that
		/// is to be unregistered.</param>
		/// <exception cref="UnknownServiceException">Thrown if the service is not know 
		/// (not registered) at this service node.</exception> 
		public virtual void UnregisterService(Type service, IApplicationService implementation)
		{
			lock(this)
			{
				serviceNode.UnregisterService(service, implementation);
			}
		}
		
		/// <summary>
		/// Unregister a application service from this root service node.
		/// </summary>
		/// <param name="serviceInstance">ApplicationService identifying the service instance, that
		/// is to be unregistered.</param>
		/// <exception cref="UnknownServiceException">Thrown if the service is not know 
		/// (not registered) at this service node.</exception> 
		public virtual void UnregisterService<TService>(TService serviceInstance)
		{
			lock(this)
			{
				serviceNode.UnregisterService(typeof(TService), serviceInstance);
			}
		}
		
		/// <summary>
		/// Determines if the service identified by the specified service interface has service
		/// implementation registered.
		/// </summary>
		/// <param name="service">Service interface that is used to look up the implemenation.</param>
		/// <returns><code>true</code> if there is a service registered that
		/// supports given interface, <code>false</code> otherwise.</returns>
		public virtual bool HasService(Type service)
		{
			lock(this)
			{
				return serviceNode.HasService(service);
			}
		}
		
		/// <summary>
		/// Determines if the service identified by the specified service type has service
		/// implementation registered.
		/// </summary>
		/// <returns><code>true</code> if there is a service registered that supports given interface, <code>false</code> otherwise.</returns>
		public virtual bool HasService<TService>()
		{
			lock(this)
			{
				return serviceNode.HasService(typeof(TService));
			}
		}
		
		/// <summary>
		/// Returns the service implementation supporting the given service interface.
		/// </summary>
		/// <param name="service">Service type used to look up service.</param>
		/// <returns>Application service implementation registered for the specified service
		/// interface.</returns>
		/// <exception cref="ArgumentException">Thrown if no implemenation for the
		/// specified interface could be found.</exception>
		public virtual IApplicationService GetService(Type service)
		{
			lock(this) 
			{
				if(!HasService(service)) 
				{
					throw new ArgumentException("Unknown service: " + 
						service.FullName + ", no registered implementation found!"); 
				}
				return (IApplicationService) serviceNode.GetService(service);
			}
		}
		
		/// <summary>
		/// Returns the service implementation supporting the given service interface.
		/// </summary>
		/// <returns>Application service implementation registered for the specified service
		/// interface.</returns>
		/// <exception cref="ArgumentException">Thrown if no implemenation for the
		/// specified type could be found.</exception>
		public virtual TService GetService<TService>()
		{
			lock(this) 
			{
				if(!HasService(typeof(TService))) 
				{
					throw new ArgumentException("Unknown service: " + 
						typeof(TService).FullName + ", no registered implementation found!"); 
				}
				return (TService) serviceNode.GetService(typeof(TService));
			}
		}
	}
}
