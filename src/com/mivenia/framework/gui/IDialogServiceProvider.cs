/*
 * Looks up services per NodeId in two scopes, the node alone (Direct) or its hierarchy. Each scope
 * has a Has check and a getter, in Type-based and generic forms, and the Type-based getters return
 * IApplicationService.
 */
using System;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IDialogServiceProvider {
		bool HasServiceInHierarchy(NodeId id, Type service);
		bool HasServiceInHierarchy<TService>(NodeId id);
		IApplicationService FindServiceInHierarchy(NodeId id, Type service);
		TService FindServiceInHierarchy<TService>(NodeId id);
		bool HasServiceDirect(NodeId id, Type service);
		bool HasServiceDirect<TService>(NodeId id);
		IApplicationService GetServiceDirect(NodeId id, Type service);
		TService GetServiceDirect<TService>(NodeId id);
		bool IsKnownId(NodeId id);
	}
}
