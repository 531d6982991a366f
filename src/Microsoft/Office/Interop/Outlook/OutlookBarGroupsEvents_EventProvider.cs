/*
 * Uses the same subscription scheme for outlook bar group events. Each add_ looks up the
 * connection point if needed, advises a new sink helper that holds only the given handler, and
 * keeps the helper with its cookie. Each remove_ unadvises the first helper holding an equal
 * delegate. The list and connection point are shared by all three event kinds under a lock on the
 * instance, and they are released and reset once the last helper of any kind is removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
namespace Microsoft.Office.Interop.Outlook
{
	#region OutlookBarGroupsEvents_EventProvider
	internal sealed partial class OutlookBarGroupsEvents_EventProvider : OutlookBarGroupsEvents_Event, IDisposable
	{
		/// <summary>
		/// Kept after teardown so Init can look the connection point up again.
		/// </summary>
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		ArrayList m_aEventSinkHelpers;
		UCOMIConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Must run before Advise; it is called only while the connection point is null, and it
		/// leaves an empty list and the connection point found for the interface ID below.
		/// </summary>
		void Init()
		{
			UCOMIConnectionPoint pCP = null;
			System.Guid tmp_guid = new System.Guid(new byte[] { 0x7b, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Each call advises a separate helper, so adding one handler twice needs two removals.
		/// </summary>
		public void add_BeforeGroupRemove(OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				OutlookBarGroupsEvents_SinkHelper helper = new OutlookBarGroupsEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_BeforeGroupRemoveDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// count is the size before RemoveAt; a count of 1 means the removed helper was the last,
		/// so the connection point is released and both fields are set to null for the next add_ to
		/// rebuild.
		/// </summary>
		public void remove_BeforeGroupRemove(OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					OutlookBarGroupsEvents_SinkHelper helper = (OutlookBarGroupsEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_BeforeGroupRemoveDelegate != null && helper.m_BeforeGroupRemoveDelegate.Equals(handler))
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
		/// Same flow as add_BeforeGroupRemove, storing the before group add delegate.
		/// </summary>
		public void add_BeforeGroupAdd(OutlookBarGroupsEvents_BeforeGroupAddEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				OutlookBarGroupsEvents_SinkHelper helper = new OutlookBarGroupsEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_BeforeGroupAddDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_BeforeGroupRemove; a handler that was never added leaves the list and the
		/// advisories untouched.
		/// </summary>
		public void remove_BeforeGroupAdd(OutlookBarGroupsEvents_BeforeGroupAddEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					OutlookBarGroupsEvents_SinkHelper helper = (OutlookBarGroupsEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_BeforeGroupAddDelegate != null && helper.m_BeforeGroupAddDelegate.Equals(handler))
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
		/// Same flow as add_BeforeGroupRemove, storing the group add delegate.
		/// </summary>
		public void add_GroupAdd(OutlookBarGroupsEvents_GroupAddEventHandler handler)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				OutlookBarGroupsEvents_SinkHelper helper = new OutlookBarGroupsEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_GroupAddDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}
		/// <summary>
		/// Same as remove_BeforeGroupRemove, matching the group add delegate.
		/// </summary>
		public void remove_GroupAdd(OutlookBarGroupsEvents_GroupAddEventHandler handler)
		{
			lock(this)
			{
				int count = m_aEventSinkHelpers.Count;
				for(int i = 0; i < count; i++)
				{
					OutlookBarGroupsEvents_SinkHelper helper = (OutlookBarGroupsEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (helper.m_GroupAddDelegate != null && helper.m_GroupAddDelegate.Equals(handler))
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
		/// Stores the container only; nothing is advised until the first add_ call.
		/// </summary>
		public OutlookBarGroupsEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}
		/// <summary>
		/// Same reflective Finalize call and suppression as the explorer provider.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
