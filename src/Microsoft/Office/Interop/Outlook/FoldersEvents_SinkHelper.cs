/*
 * Receives folder add, change and remove callbacks through the FoldersEvents interface and
 * forwards each one to its matching public delegate field. A callback whose field is null does
 * nothing. The constructor starts every delegate unset and the cookie at zero.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class FoldersEvents_SinkHelper : FoldersEvents
    {
        public FoldersEvents_FolderRemoveEventHandler m_FolderRemoveDelegate;
        public FoldersEvents_FolderChangeEventHandler m_FolderChangeDelegate;
        public FoldersEvents_FolderAddEventHandler m_FolderAddDelegate;
        public int m_dwCookie;

        public void FolderRemove()
        {
            // FolderRemove passes no folder, so its handler takes no arguments, unlike the add and
            // change handlers.
            if (m_FolderRemoveDelegate != null)
            {
                m_FolderRemoveDelegate();
            }
        }

        public void FolderChange(MAPIFolder folder)
        {
            if (m_FolderChangeDelegate != null)
            {
                m_FolderChangeDelegate(folder);
            }
        }

        public void FolderAdd(MAPIFolder folder)
        {
            if (m_FolderAddDelegate != null)
            {
                m_FolderAddDelegate(folder);
            }
        }

        internal FoldersEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_FolderRemoveDelegate = null;
            m_FolderChangeDelegate = null;
            m_FolderAddDelegate = null;
        }
    }
}
