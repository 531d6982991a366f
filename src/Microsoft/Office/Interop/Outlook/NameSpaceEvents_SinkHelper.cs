/*
 * Receives the OptionsPagesAdd event of NameSpaceEvents and hands the pages and folder to its one
 * delegate field, doing nothing while that field is null.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class NameSpaceEvents_SinkHelper : NameSpaceEvents
    {
        public NameSpaceEvents_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;
        public int m_dwCookie;

        public void OptionsPagesAdd(PropertyPages Pages, MAPIFolder Folder)
        {
            if (m_OptionsPagesAddDelegate != null)
            {
                m_OptionsPagesAddDelegate(Pages, Folder);
            }
        }

        /// <summary>
        /// Only code in this assembly can create it, and it starts with no handler.
        /// </summary>
        internal NameSpaceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OptionsPagesAddDelegate = null;
        }
    }
}
