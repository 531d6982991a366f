/*
 * Turns .NET event subscriptions for explorer events into COM connection-point advisories. Each
 * add_ method looks up the connection point on the wrapped container if it is not already held,
 * advises a fresh sink helper that carries just that one handler, and records the helper. The
 * matching remove_ method finds the first helper holding an equal delegate, unadvises it by its
 * cookie and drops it. When the last helper goes, the connection point is released and the state
 * reset, so the next add_ repeats the lookup. All add_ and remove_ methods share the helper list
 * and connection point under a lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
namespace Microsoft.Office.Interop.Outlook
{
	#region ExplorerEvents_EventProvider
	internal sealed partial class ExplorerEvents_EventProvider : ExplorerEvents_Event, IDisposable
	{
		/// <summary>
		/// The source object given to the constructor; it is kept for the provider's whole life
		/// because Init may run again after the connection point has been released.
		/// </summary>
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per subscription, in the order added; it is null until the first
		/// add_ call runs Init, and null again after the last helper is removed.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null before first use and after the last unsubscribe; add_ methods test it to decide
		/// whether Init must run.
		/// </summary>
		UCOMIConnectionPoint m_ConnectionPoint;
		void Init()
		{
			UCOMIConnectionPoint pCP = null;
			// The interface ID of the event interface whose connection point is wanted;
			// FindConnectionPoint looks it up by this value.
			System.Guid tmp_guid = new System.Guid(new byte[] { 79, 48, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			// A new empty list is made only when the connection point was null, and at those times
			// the list is already null, so no tracked helper is dropped.
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Every subscription gets its own sink, even when the same handler is added twice; two
		/// adds give two advisories and need two removes.
		/// </summary>
		public void add_Close(ExplorerEvents_CloseEventHandler handler)
		{
			lock(this)
			{
				// The first subscription, or the first one after all were removed, sets up the
				// connection point and the helper list.
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				// Advise registers the helper with the COM source and returns the cookie that
				// later identifies this registration to Unadvise.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// Only this one delegate is set; the helper's other delegates stay null, so the
				// other events reaching this sink are ignored.
				helper.m_CloseDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Removes at most one subscription: the first helper, in order added, whose close delegate
		/// equals the handler; a handler that is not found changes nothing.
		/// </summary>
		public void remove_Close(ExplorerEvents_CloseEventHandler handler)
		{
			lock(this)
			{
				// Count is read before any removal, and the loop breaks right after a removal, so
				// the shifted list is never indexed again.
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_CloseDelegate != null && helper.m_CloseDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// count still holds the size before removal. With one helper, count is 1
						// and the list is now empty, so the connection point is released and both
						// fields are nulled; with two, count is 2 and one advisory stays active.
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the handler as the selection change delegate.
		/// </summary>
		public void add_SelectionChange(ExplorerEvents_SelectionChangeEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_SelectionChangeDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same search and teardown as remove_Close, matching the selection change delegate;
		/// because the list is shared, teardown happens only when this helper was the last one of
		/// any event kind.
		/// </summary>
		public void remove_SelectionChange(ExplorerEvents_SelectionChangeEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_SelectionChangeDelegate != null && helper.m_SelectionChangeDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the deactivate delegate.
		/// </summary>
		public void add_Deactivate(ExplorerEvents_DeactivateEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_DeactivateDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_Close, matching the deactivate delegate.
		/// </summary>
		public void remove_Deactivate(ExplorerEvents_DeactivateEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_DeactivateDelegate != null && helper.m_DeactivateDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the before view switch delegate.
		/// </summary>
		public void add_BeforeViewSwitch(ExplorerEvents_BeforeViewSwitchEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_BeforeViewSwitchDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_Close, matching the before view switch delegate.
		/// </summary>
		public void remove_BeforeViewSwitch(ExplorerEvents_BeforeViewSwitchEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_BeforeViewSwitchDelegate != null && helper.m_BeforeViewSwitchDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the view switch delegate.
		/// </summary>
		public void add_ViewSwitch(ExplorerEvents_ViewSwitchEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ViewSwitchDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_Close, matching the view switch delegate.
		/// </summary>
		public void remove_ViewSwitch(ExplorerEvents_ViewSwitchEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_ViewSwitchDelegate != null && helper.m_ViewSwitchDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the before folder switch delegate.
		/// </summary>
		public void add_BeforeFolderSwitch(ExplorerEvents_BeforeFolderSwitchEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_BeforeFolderSwitchDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_Close, matching the before folder switch delegate.
		/// </summary>
		public void remove_BeforeFolderSwitch(ExplorerEvents_BeforeFolderSwitchEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_BeforeFolderSwitchDelegate != null && helper.m_BeforeFolderSwitchDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the folder switch delegate.
		/// </summary>
		public void add_FolderSwitch(ExplorerEvents_FolderSwitchEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_FolderSwitchDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_Close, matching the folder switch delegate.
		/// </summary>
		public void remove_FolderSwitch(ExplorerEvents_FolderSwitchEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_FolderSwitchDelegate != null && helper.m_FolderSwitchDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same flow as add_Close, storing the activate delegate.
		/// </summary>
		public void add_Activate(ExplorerEvents_ActivateEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ActivateDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_Close, matching the activate delegate.
		/// </summary>
		public void remove_Activate(ExplorerEvents_ActivateEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_ActivateDelegate != null && helper.m_ActivateDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Only casts the container; the connection point lookup waits for the first add_ call, and
		/// an object that does not support the container interface fails here with an invalid cast.
		/// </summary>
		public ExplorerEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}
		/// <summary>
		/// Runs Finalize through reflection, dispatched to this instance, then tells the runtime
		/// not to finalize it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
