/*
 * Forwards each call made on the ApplicationEvents_10 interface to the delegate stored in a
 * matching public field, one field per event. A caller assigns the fields it cares about, and any
 * event whose field is null is ignored. Besides these delegates, the class holds only an integer
 * cookie, which starts at zero.
 */
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is exposed to COM, so COM clients reach this
    /// object only through the interfaces it implements, here ApplicationEvents_10.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ApplicationEvents_10_SinkHelper : ApplicationEvents_10
    {
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_MAPILogonCompleteEventHandler m_MAPILogonCompleteDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_AdvancedSearchStoppedEventHandler m_AdvancedSearchStoppedDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_AdvancedSearchCompleteEventHandler m_AdvancedSearchCompleteDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_QuitEventHandler m_QuitDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_StartupEventHandler m_StartupDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_ReminderEventHandler m_ReminderDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_NewMailEventHandler m_NewMailDelegate;
        public Microsoft.Office.Interop.Outlook.ApplicationEvents_10_ItemSendEventHandler m_ItemSendDelegate;
        /// <summary>
        /// The constructor sets this to 0, and nothing else in this class writes or reads it.
        /// </summary>
        public int m_dwCookie;
        public void MAPILogonComplete()
        {
            // When no handler is assigned, the event is dropped and the method simply returns.
            if (m_MAPILogonCompleteDelegate != null)
            {
                // A combined delegate calls each subscriber in order, and an exception from one of
                // them reaches the caller of this method.
                m_MAPILogonCompleteDelegate();
                return;
            }

        }

        public void AdvancedSearchStopped(Search param0)
        {
            if (m_AdvancedSearchStoppedDelegate != null)
            {
                m_AdvancedSearchStoppedDelegate(param0);
                return;
            }

        }

        public void AdvancedSearchComplete(Search param0)
        {
            if (m_AdvancedSearchCompleteDelegate != null)
            {
                m_AdvancedSearchCompleteDelegate(param0);
                return;
            }

        }

        public void Quit()
        {
            if (m_QuitDelegate != null)
            {
                m_QuitDelegate();
                return;
            }

        }

        public void Startup()
        {
            if (m_StartupDelegate != null)
            {
                m_StartupDelegate();
                return;
            }

        }

        public void OptionsPagesAdd(Microsoft.Office.Interop.Outlook.PropertyPages param0)
        {
            if (m_OptionsPagesAddDelegate != null)
            {
                m_OptionsPagesAddDelegate(param0);
                return;
            }

        }

        /// <summary>
        /// The reminder argument arrives untyped and goes to the handler unchanged.
        /// </summary>
        public void Reminder(object param0)
        {
            if (m_ReminderDelegate != null)
            {
                m_ReminderDelegate(param0);
                return;
            }

        }

        public void NewMail()
        {
            if (m_NewMailDelegate != null)
            {
                m_NewMailDelegate();
                return;
            }

        }

        /// <summary>
        /// Because param1 is passed by ref, a value the handler writes flows back to whoever raised
        /// ItemSend; with no handler, param1 keeps the value it came in with.
        /// </summary>
        public void ItemSend(object param0, ref bool param1)
        {
            if (m_ItemSendDelegate != null)
            {
                m_ItemSendDelegate(param0, ref param1);
                return;
            }

        }

        /// <summary>
        /// Being internal, only code in the same assembly can create a helper, and it starts with
        /// every delegate null, so all events are ignored until the fields are set.
        /// </summary>
        internal ApplicationEvents_10_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MAPILogonCompleteDelegate = null;
            this.m_AdvancedSearchStoppedDelegate = null;
            this.m_AdvancedSearchCompleteDelegate = null;
            this.m_QuitDelegate = null;
            this.m_StartupDelegate = null;
            this.m_OptionsPagesAddDelegate = null;
            this.m_ReminderDelegate = null;
            this.m_NewMailDelegate = null;
            this.m_ItemSendDelegate = null;
            return;
        }

    }

}
