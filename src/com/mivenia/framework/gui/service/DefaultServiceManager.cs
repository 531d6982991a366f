/*
 * Keeps services per node of the dialog hierarchy through the base class's Generic* methods and
 * adds a root-service fallback. Registering raises ServiceRegisteredEvent with the type's name;
 * unregistering raises nothing. The InHierarchy methods ask the root manager only when the
 * hierarchy lookup finds nothing, so a hierarchy registration shadows a root service of the same
 * type.
 */
using System;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Hierarchical service manager of the dialogs. A lookup that finds nothing up to the
	/// top of the hierarchy falls back to the root services.
	/// </summary>
	public class DefaultServiceManager : AbstractServiceManager, IDialogServiceManager
	{
		private readonly IRootServiceManager _rootServiceManager;

		public event ServiceRegistered ServiceRegisteredEvent;

		protected internal DefaultServiceManager(IHierarchyManager hierarchyManager, IRootServiceManager rootServiceManager)
			: base(hierarchyManager)
		{
			_rootServiceManager = rootServiceManager;
		}

		public void RegisterService(NodeId providerId, Type service, IApplicationService implementation)
		{
			GenericRegisterService(providerId, service, implementation);
			// The event fires only after the registration call returns, so a registration that
			// throws raises none. The argument is Type.ToString(), the full type name, such as
			// "System.String".
			if (ServiceRegisteredEvent != null)
			{
				ServiceRegisteredEvent(service.ToString());
			}
		}

		public void RegisterService<TService>(NodeId providerId, TService serviceInstance)
		{
			// The key is the type argument, not the instance's runtime type:
			// RegisterService<IHierarchyProviderService>(id, p) files p under that interface
			// whatever p's class is.
			GenericRegisterService(providerId, typeof(TService), serviceInstance);
			if (ServiceRegisteredEvent != null)
			{
				ServiceRegisteredEvent(typeof(TService).ToString());
			}
		}

		public void UnregisterService(NodeId providerId, Type service, IApplicationService implementation)
		{
			GenericUnregisterService(providerId, service, implementation);
		}

		public void UnregisterService<TService>(NodeId providerId, TService serviceInstance)
		{
			GenericUnregisterService(providerId, typeof(TService), serviceInstance);
		}

		public bool HasServiceInHierarchy(NodeId id, Type service)
		{
			return GenericHasServiceInHierarchy(id, service) || _rootServiceManager.HasService(service);
		}

		public bool HasServiceInHierarchy<TService>(NodeId id)
		{
			return HasServiceInHierarchy(id, typeof(TService));
		}

		public IApplicationService FindServiceInHierarchy(NodeId id, Type service)
		{
			// A root service is returned only when the hierarchy has none of that type. When
			// neither has it, the hierarchy lookup below still runs, and the base class decides
			// what a miss gives.
			if (!GenericHasServiceInHierarchy(id, service) && _rootServiceManager.HasService(service))
			{
				return _rootServiceManager.GetService(service);
			}
			return (IApplicationService)GenericFindServiceInHierarchy(id, service);
		}

		public TService FindServiceInHierarchy<TService>(NodeId id)
		{
			if (!GenericHasServiceInHierarchy(id, typeof(TService)) && _rootServiceManager.HasService<TService>())
			{
				return _rootServiceManager.GetService<TService>();
			}
			return (TService)GenericFindServiceInHierarchy(id, typeof(TService));
		}

		/// <summary>
		/// There is no root fallback here, so this can be false where HasServiceInHierarchy is
		/// true.
		/// </summary>
		public bool HasServiceDirect(NodeId id, Type service)
		{
			return GenericHasServiceDirect(id, service);
		}

		public bool HasServiceDirect<TService>(NodeId id)
		{
			return GenericHasServiceDirect(id, typeof(TService));
		}

		public IApplicationService GetServiceDirect(NodeId id, Type service)
		{
			return (IApplicationService)GenericGetServiceDirect(id, service);
		}

		public TService GetServiceDirect<TService>(NodeId id)
		{
			return (TService)GenericGetServiceDirect(id, typeof(TService));
		}

		public bool IsKnownId(NodeId id)
		{
			return GenericIsKnownId(id);
		}
	}
}
