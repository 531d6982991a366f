/*
 * Receives outlook bar group events from the COM source and forwards each one to its delegate when
 * that delegate is set. The provider sets one delegate per instance, so events whose delegate is
 * null are dropped silently.
 */
namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// No class interface is generated, so COM sees only the implemented event interface.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class OutlookBarGroupsEvents_SinkHelper : OutlookBarGroupsEvents
	{
		/// <summary>
		/// The cookie returned by Advise, which the provider passes to Unadvise to detach this
		/// sink.
		/// </summary>
		public int m_dwCookie;
		public Microsoft.Office.Interop.Outlook.OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler m_BeforeGroupRemoveDelegate = null;
		/// <summary>
		/// param1 is passed by ref, so a value the handler writes there returns to the event
		/// source.
		/// </summary>
		public void BeforeGroupRemove(Microsoft.Office.Interop.Outlook.OutlookBarGroup param0, ref bool param1)
		{
			if( m_BeforeGroupRemoveDelegate != null )
			{
				m_BeforeGroupRemoveDelegate(param0, ref param1);
			}
		}
		public Microsoft.Office.Interop.Outlook.OutlookBarGroupsEvents_BeforeGroupAddEventHandler m_BeforeGroupAddDelegate = null;
		public void BeforeGroupAdd(ref bool param0)
		{
			if( m_BeforeGroupAddDelegate != null )
			{
				m_BeforeGroupAddDelegate(ref param0);
			}
		}
		public Microsoft.Office.Interop.Outlook.OutlookBarGroupsEvents_GroupAddEventHandler m_GroupAddDelegate = null;
		public void GroupAdd(Microsoft.Office.Interop.Outlook.OutlookBarGroup param0)
		{
			if( m_GroupAddDelegate != null )
			{
				m_GroupAddDelegate(param0);
			}
		}
		/// <summary>
		/// All delegates start null; the provider assigns one of them after Advise.
		/// </summary>
		internal OutlookBarGroupsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_BeforeGroupRemoveDelegate = null;
			m_BeforeGroupAddDelegate = null;
			m_GroupAddDelegate = null;
		}
	}
}
