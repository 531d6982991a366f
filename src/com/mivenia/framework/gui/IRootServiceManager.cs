/*
 * Declares the ServiceRegistered delegate and a root-level service registry that has no NodeId. It
 * registers, unregisters, checks and fetches services either by Type with an IApplicationService
 * or by generic parameter, and has an event for registrations.
 */
using System;

namespace com.mivenia.framework.gui {
	/// <summary>
	/// Carries only the service name; IDialogServiceManager.ServiceRegisteredEvent also uses this
	/// type.
	/// </summary>
	public delegate void ServiceRegistered(string serviceName);

	public interface IRootServiceManager {
		#region Public Methods (8)

		void RegisterService(Type service, IApplicationService implementation);
		void RegisterService<TService>(TService serviceInstance);
		void UnregisterService(Type service, IApplicationService implementation);
		void UnregisterService<TService>(TService serviceInstance);
		bool HasService(Type service);
		bool HasService<TService>();
		IApplicationService GetService(Type service);
		TService GetService<TService>();

		#endregion Public Methods

		#region Events (1)

		event ServiceRegistered ServiceRegisteredEvent;

		#endregion Events
	}
}
