/*
 * Keeps service registrations for the nodes of a hierarchy supplied by a hierarchy manager, and
 * answers lookups either on a single node or by walking up through parent nodes. Registrations
 * live in a table keyed by node id. Each node's entry is created the first time a service is
 * registered for it, and is dropped when the hierarchy reports that node removed, through a
 * listener attached during construction. An optional virtual root node stands in for a parent
 * service manager: lookups that reach it are forwarded there, while registering or unregistering
 * on it is refused.
 */
namespace com.mivenia.framework.gui.service
{
	using System;
	using System.Collections;
	using ILog = com.mivenia.framework.common.logging.ILog;
	using LogManager = com.mivenia.framework.common.logging.LogManager;
	public abstract class AbstractServiceManager:IDisposable
	{
		/// <summary>
		/// Maps NodeId to ServiceNode; as a Hashtable, indexing with an unregistered id yields null
		/// rather than throwing, which every lookup below relies on.
		/// </summary>
		private IDictionary _serviceNodes;
		private IHierarchyProvider _hierarchyProvider;
		private IRootServiceManager _parentServiceManager;
		/// <summary>
		/// Null when built with the one-argument constructor; every virtual-root check is then
		/// skipped and the parent manager is never consulted.
		/// </summary>
		protected internal NodeId _virtualRootNode;
		
		protected internal AbstractServiceManager(IHierarchyManager hierarchyProvider)
		{
			Initialize(hierarchyProvider, null, null);
		}
		
		protected internal AbstractServiceManager(IHierarchyManager hierarchyProvider, NodeId virtualRootNode, IRootServiceManager parentServiceManager)
		{
			Initialize(hierarchyProvider, virtualRootNode, parentServiceManager);
		}

		private static readonly ILog _logger = LogManager.GetLogger(typeof(AbstractServiceManager));

		private void  Initialize(IHierarchyManager hierarchyProvider, NodeId virtualRootNode, IRootServiceManager parentServiceManager)
		{
			_virtualRootNode = virtualRootNode;
			_hierarchyProvider = hierarchyProvider;
			_parentServiceManager = parentServiceManager;
			_serviceNodes = new Hashtable();

	        // Without this listener, entries for removed nodes would stay in the table.
	        hierarchyProvider.AddHierarchyProviderListener(new NodeRemovedListener(this));
		}
		
		protected internal virtual void  GenericRegisterService(NodeId providerId, System.Type service, Object implementation)
		{
			// Checked before the known-node test, so the virtual root is rejected even if the
			// hierarchy does not know it.
			if (_virtualRootNode != null && _virtualRootNode.Equals(providerId))
			{
				throw new System.ArgumentException("It is not allowed to register services for node " + providerId + " using this service manager");
			}

			if (!GenericIsKnownId(providerId)) 
			{
				throw new System.ArgumentException("providerId must be known: " + providerId);
			}

			// The node's entry is created here on first registration, so nodes without services
			// have no table entry.
			ServiceNode serviceNode = (ServiceNode) _serviceNodes[providerId];
			if (serviceNode == null) 
			{
				serviceNode = new ServiceNode();
				_serviceNodes[providerId] = serviceNode;
			}

			serviceNode.RegisterService(service, implementation);
		}

	    protected internal virtual bool GenericIsKnownId(NodeId id) 
		{
			return _hierarchyProvider.IsKnownNode(id);
		}
		
		protected internal virtual void  GenericUnregisterService(NodeId providerId, System.Type service, Object implementation)
		{
			if (_virtualRootNode != null && _virtualRootNode.Equals(providerId))
			{
				throw new System.ArgumentException("It is not allowed to unregister services for node " + providerId + " using this service manager");
			}

			if (!GenericIsKnownId(providerId)) 
			{
				throw new System.ArgumentException("providerId must be known: " + providerId);
			}

			ServiceNode serviceNode = (ServiceNode) _serviceNodes[providerId];
			// Unregistering from a known node that never had registrations does nothing.
			if (serviceNode != null) 
			{
				serviceNode.UnregisterService(service, implementation);
			}
		}

	    /// <summary>
	    /// Recurses from the node toward the top. For a chain A under B under the virtual root, a
	    /// query on A checks A, then B, then asks the parent manager. Recursion depth grows with
	    /// the node's distance from the top.
	    /// </summary>
	    protected internal virtual bool GenericHasServiceInHierarchy(NodeId id, System.Type service)
		{
			if (_virtualRootNode != null && _virtualRootNode.Equals(id))
			{
				return _parentServiceManager.HasService(service);
			}

			if (GenericIsKnownId(id)) 
			{
				ServiceNode serviceNode = (ServiceNode) _serviceNodes[id];
				if (serviceNode != null && serviceNode.HasService(service)) 
				{
					return true;
				}

				NodeId parentNode = _hierarchyProvider.GetParentForChild(id);
				// A null parent means a top node was reached without finding the service.
				if (parentNode == null) 
				{
					return false;
				}

				return GenericHasServiceInHierarchy(parentNode, service);
			}

			throw new System.ArgumentException("id must be known: " + id);
		}
		
		protected internal virtual Object GenericFindServiceInHierarchy(NodeId id, System.Type service)
		{
			if (_virtualRootNode != null && _virtualRootNode.Equals(id))
			{
				return _parentServiceManager.GetService(service);
			}
			
			if (GenericIsKnownId(id)) 
			{
				ServiceNode serviceNode = (ServiceNode) _serviceNodes[id];
				if (serviceNode != null && serviceNode.HasService(service)) 
				{
					return serviceNode.GetService(service);
				}

				NodeId parentNode = _hierarchyProvider.GetParentForChild(id);
				if (parentNode == null) 
				{
					// Unlike the Has variant, reaching the top without a match throws instead of
					// returning false.
					throw new System.ArgumentException("Service " + service.FullName + " not available in hierarchy"); 
				}

				return GenericFindServiceInHierarchy(parentNode, service);
			}
			
			throw new System.ArgumentException("id must be known: " + id);
		}

	    /// <summary>
	    /// Looks only at the given node, with no walk to parents, yet the virtual root still
	    /// forwards to the parent manager.
	    /// </summary>
	    protected internal virtual bool GenericHasServiceDirect(NodeId id, System.Type service)
		{
			if (_virtualRootNode != null && _virtualRootNode.Equals(id))
			{
				return _parentServiceManager.HasService(service);
			}

			if (GenericIsKnownId(id)) 
			{
				ServiceNode serviceNode = (ServiceNode) _serviceNodes[id];
				if (serviceNode == null) 
				{
					return false;
				}

				return serviceNode.HasService(service);
			}
			
			throw new System.ArgumentException("id must be known: " + id);
		}

	    protected internal virtual Object GenericGetServiceDirect(NodeId id, System.Type service)
		{
			if (_virtualRootNode != null && _virtualRootNode.Equals(id))
			{
				return _parentServiceManager.GetService(service);
			}

			if (GenericIsKnownId(id)) 
			{
				ServiceNode serviceNode = (ServiceNode) _serviceNodes[id];
				// A node with no entry and a node lacking the service both give the same exception
				// message.
				if (serviceNode == null) 
				{
					throw new System.ArgumentException("Service " + service.FullName + " not available for id " + id);
				}

				if (serviceNode.HasService(service)) 
				{
					return serviceNode.GetService(service);
				}
				
				throw new System.ArgumentException("Service " + service.FullName + " not available for id " + id);
			}
			
			throw new System.ArgumentException("id must be known: " + id);
		}
		
		public virtual void  Dispose()
		{
			_serviceNodes.Clear();
		}
		
		/// <summary>
		/// Only removals change the table; additions need no work because entries appear on first
		/// registration. Each callback removes just the reported id's entry.
		/// </summary>
		private class NodeRemovedListener : IHierarchyProviderListener
		{
			public virtual void  RootAdded(NodeId rootId)
			{
			}
			
			public virtual void  RootRemoved(NodeId rootId)
			{
				_owner._serviceNodes.Remove(rootId);
			}
			
			public virtual void  ChildAdded(NodeId parentId, NodeId childId)
			{
			}
			
			public virtual void  ChildRemoved(NodeId parentId, NodeId childId)
			{
				_owner._serviceNodes.Remove(childId);
			}
			private AbstractServiceManager _owner;
			
			public NodeRemovedListener(AbstractServiceManager owner)
			{
				_owner = owner;
			}
		}
	}
}
