/*
 * Receives the eight ExplorerEvents callbacks and forwards each to the public delegate field of
 * the same name, doing nothing when that field is null. The events are activation, deactivation,
 * folder and view switches with their Before* variants, selection change and close; there are no
 * window-size or clipboard events here.
 */
namespace Microsoft.Office.Interop.Outlook
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// No class interface is exposed to COM; callers see this object only as ExplorerEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ExplorerEvents_SinkHelper : ExplorerEvents
	{
		public ExplorerEvents_ActivateEventHandler m_ActivateDelegate;
		public ExplorerEvents_FolderSwitchEventHandler m_FolderSwitchDelegate;
		public ExplorerEvents_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;
		public ExplorerEvents_ViewSwitchEventHandler m_ViewSwitchDelegate;
		public ExplorerEvents_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;
		public ExplorerEvents_DeactivateEventHandler m_DeactivateDelegate;
		public ExplorerEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
		public ExplorerEvents_CloseEventHandler m_CloseDelegate;
		public int m_dwCookie;

		public void Activate()
		{
			if (m_ActivateDelegate != null)
			{
				m_ActivateDelegate();
			}
		}

		public void FolderSwitch()
		{
			if (m_FolderSwitchDelegate != null)
			{
				m_FolderSwitchDelegate();
			}
		}

		/// <summary>
		/// A handler that sets Cancel to true passes that value back through the ref parameter;
		/// with no handler, Cancel is returned unchanged.
		/// </summary>
		public void BeforeFolderSwitch(object NewFolder, ref bool Cancel)
		{
			if (m_BeforeFolderSwitchDelegate != null)
			{
				m_BeforeFolderSwitchDelegate(NewFolder, ref Cancel);
			}
		}

		public void ViewSwitch()
		{
			if (m_ViewSwitchDelegate != null)
			{
				m_ViewSwitchDelegate();
			}
		}

		public void BeforeViewSwitch(object NewView, ref bool Cancel)
		{
			if (m_BeforeViewSwitchDelegate != null)
			{
				m_BeforeViewSwitchDelegate(NewView, ref Cancel);
			}
		}

		public void Deactivate()
		{
			if (m_DeactivateDelegate != null)
			{
				m_DeactivateDelegate();
			}
		}

		public void SelectionChange()
		{
			if (m_SelectionChangeDelegate != null)
			{
				m_SelectionChangeDelegate();
			}
		}

		public void Close()
		{
			if (m_CloseDelegate != null)
			{
				m_CloseDelegate();
			}
		}

		/// <summary>
		/// Sets the cookie to zero and all eight delegates to null, so a new instance ignores each
		/// event until a delegate is assigned.
		/// </summary>
		internal ExplorerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ActivateDelegate = null;
			m_FolderSwitchDelegate = null;
			m_BeforeFolderSwitchDelegate = null;
			m_ViewSwitchDelegate = null;
			m_BeforeViewSwitchDelegate = null;
			m_DeactivateDelegate = null;
			m_SelectionChangeDelegate = null;
			m_CloseDelegate = null;
		}
	}
}
