/*
 * Adds registration and removal of services under a provider NodeId, in a Type-plus-instance form
 * and a generic form, and a ServiceRegisteredEvent that carries a service name.
 */
using System;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IDialogServiceManager : IDialogServiceProvider {
		event ServiceRegistered ServiceRegisteredEvent;

		void RegisterService(NodeId providerId, Type service, IApplicationService implementation);
		void RegisterService<TService>(NodeId providerId, TService serviceInstance);
		void UnregisterService(NodeId providerId, Type service, IApplicationService implementation);
		void UnregisterService<TService>(NodeId providerId, TService serviceInstance);
	}
}
