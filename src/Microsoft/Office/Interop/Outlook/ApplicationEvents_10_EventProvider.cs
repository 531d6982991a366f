/*
 * Connects .NET delegate subscriptions for the ApplicationEvents_10 events to a COM connection
 * point, so that each add_ and remove_ pair works as the accessor of one event. The constructor
 * only stores the object it receives as a connection point container. The first add_ call runs
 * Init, which looks up the connection point and creates the helper list. Every add_ creates a
 * fresh ApplicationEvents_10_SinkHelper, advises it on the connection point, and records the
 * returned cookie and the one delegate it carries, giving one COM connection per registered
 * handler. Every remove_ unadvises the first helper carrying an equal delegate for its event; when
 * that helper was the last one, it releases the connection point and clears the list, returning
 * the provider to its state before the first add. All accessors lock on the provider instance, so
 * adds and removes for different events run one at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
namespace Microsoft.Office.Interop.Outlook
{
    internal sealed partial class ApplicationEvents_10_EventProvider : Microsoft.Office.Interop.Outlook.ApplicationEvents_10_Event, IDisposable
    {
        /// <summary>
        /// Cast from the constructor argument and read only by Init. It is kept for the provider's
        /// lifetime, so the connection point can be looked up again after a full release.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per registered handler, for all events together, in registration
        /// order; the remove_ methods scan it from the front. It is null before the first add and
        /// again after the last helper is removed, and Init replaces it with a new empty list.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Also serves as the initialization flag: add_ methods call Init whenever it is null, and
        /// remove_ methods set it back to null after releasing it when the last helper goes.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs under the instance lock, from an add_ method, when no connection point is held. It
        /// asks the container for the connection point matching the interface id built below, then
        /// starts an empty helper list. If the lookup throws, neither field has been assigned yet,
        /// so the provider stays unconnected and the next add_ tries again.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint connectionPoint = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes; this array gives the id of the
            // event interface that the connection point must serve.
            Guid eventsGuid = new Guid( new byte[] { 14, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70} );
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // A new list is made on every Init. After a full release the old list was already
            // dropped, so no helper carries over into the new connection.
            this.m_aEventSinkHelpers = new ArrayList();
            return;
        }

        /// <summary>
        /// Registers a handler by giving it its own sink helper on the connection point. Adding the
        /// same delegate twice creates two helpers with two cookies, and each one needs its own
        /// remove_ call.
        /// </summary>
        public void add_MAPILogonComplete(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_MAPILogonCompleteEventHandler param0)
        {
            // Locks on the provider itself. Every add_ and remove_ below uses the same lock, and
            // Monitor.Exit in the finally block releases it even if Init or Advise throws.
            Monitor.Enter(this);
            try
            {
                // Connects lazily, because no connection point exists before the first add or
                // after the last handler was removed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source and returns the cookie that names this
                // one connection. remove_ later needs exactly this cookie for Unadvise. If Advise
                // throws, the helper never reaches the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // This method sets only this one delegate field on the helper. The remove_ methods
                // therefore check their own field for null before comparing, which skips helpers
                // registered for other events.
                sinkHelper.m_MAPILogonCompleteDelegate = param0;
                // The helper is listed only after Advise has succeeded, so every helper in the
                // list is backed by a cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Unregisters one handler. It scans the helpers in list order and acts on the first whose
        /// MAPILogonComplete delegate equals the argument, so of two equal registrations the older
        /// one is removed first. If nothing matches, nothing changes and no COM call is made.
        /// </summary>
        public void remove_MAPILogonComplete(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_MAPILogonCompleteEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                // count is read before any removal and is never read again. The loop breaks right
                // after its single removal, so it never indexes the shortened list. The list
                // itself is read without a null check, so this method assumes an add has run since
                // construction or since the last full release.
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate.Equals compares target and method, and for combined delegates
                        // the whole invocation list. A new delegate built from the same method and
                        // object therefore matches the one that was registered.
                        if (sinkHelper.m_MAPILogonCompleteDelegate != null && sinkHelper.m_MAPILogonCompleteDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the stored cookie ends only this helper's connection;
                            // the connection point itself stays shared by the remaining helpers.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal. With count 3, one helper is
                            // removed and two remain, so the connection point is kept. Only when
                            // count was 1 is the list now empty, and only then does the code below
                            // run.
                            if (count > 1)
                            {
                                break;
                            }

                            // With no helpers left, the runtime callable wrapper for the
                            // connection point is released and both fields are reset to null. The
                            // next add_ for any event then calls Init again, and a remove_ before
                            // that finds no list.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Follows the same registration path, storing the handler in the helper's
        /// AdvancedSearchStopped field. The new helper gets its own cookie even when connections
        /// for other events already exist.
        /// </summary>
        public void add_AdvancedSearchStopped(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_AdvancedSearchStoppedEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AdvancedSearchStoppedDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Helpers added by the other add_ methods leave this event's field unset by their add_, so
        /// the null check skips them before Equals is reached.
        /// </summary>
        public void remove_AdvancedSearchStopped(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_AdvancedSearchStoppedEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_AdvancedSearchStoppedDelegate != null && sinkHelper.m_AdvancedSearchStoppedDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count covers helpers of every event, not just this one. With one
                            // AdvancedSearchStopped helper and one Quit helper, removing the first
                            // sees count 2 and breaks, so the connection point stays for the Quit
                            // handler.
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Passing null still advises a helper and lists it with a null delegate. Such a helper is
        /// never matched by any remove_, since each one checks its field for null first, so it
        /// stays until the provider is finalized.
        /// </summary>
        public void add_AdvancedSearchComplete(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_AdvancedSearchCompleteEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AdvancedSearchCompleteDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Removing a delegate that was never added, or one already removed, scans the whole list
        /// and leaves both the list and the connection point untouched.
        /// </summary>
        public void remove_AdvancedSearchComplete(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_AdvancedSearchCompleteEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_AdvancedSearchCompleteDelegate != null && sinkHelper.m_AdvancedSearchCompleteDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            // Once released, the wrapper is not reached through this field again,
                            // because the field is cleared on the next line.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Because Init runs inside the lock, two threads adding their first handlers at the same
        /// moment cannot both create a connection point; the second one sees the field already set.
        /// </summary>
        public void add_Quit(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_QuitEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_QuitDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// The helper is taken out of the list before Unadvise. If Unadvise throws, the helper is
        /// already gone from the list and the finally block still releases the lock.
        /// </summary>
        public void remove_Quit(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_QuitEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_QuitDelegate != null && sinkHelper.m_QuitDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Init uses one fixed interface id, so a single connection point serves every event of
        /// this provider; Startup helpers share it with all the others.
        /// </summary>
        public void add_Startup(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_StartupEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_StartupDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Example: with helpers [Quit A, Startup B, Startup B], remove_Startup(B) matches index 1
        /// with count 3, unadvises that helper and breaks, leaving [Quit A, Startup B].
        /// </summary>
        public void remove_Startup(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_StartupEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_StartupDelegate != null && sinkHelper.m_StartupDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// The lock is held across Advise, so a slow COM call here delays every other add_ and
        /// remove_ on this provider until it returns.
        /// </summary>
        public void add_OptionsPagesAdd(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_OptionsPagesAddEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OptionsPagesAddDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Example: with only [OptionsPagesAdd C] listed, removing C sees count 1. The code
        /// unadvises the helper, releases the connection point and nulls both fields, so the next
        /// add_ starts again from Init.
        /// </summary>
        public void remove_OptionsPagesAdd(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_OptionsPagesAddEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_OptionsPagesAddDelegate != null && sinkHelper.m_OptionsPagesAddDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Like every add_, this returns only after the COM advisory is in place, so no cookie is
        /// ever lost between Advise and the list.
        /// </summary>
        public void add_Reminder(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_ReminderEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ReminderDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// The cast from the list entry assumes that only sink helpers are ever stored, which holds
        /// because add_ methods are the only code here that adds entries.
        /// </summary>
        public void remove_Reminder(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_ReminderEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_ReminderDelegate != null && sinkHelper.m_ReminderDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// The handler is held by the helper, which stays referenced from the list until a matching
        /// remove_ runs or the connection point is released.
        /// </summary>
        public void add_NewMail(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_NewMailEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_NewMailDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Only one helper is removed per call even if several hold equal NewMail delegates,
        /// because the loop breaks right after the first match.
        /// </summary>
        public void remove_NewMail(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_NewMailEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_NewMailDelegate != null && sinkHelper.m_NewMailDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Same sequence as the other add_ methods: lock, lazy Init, Advise, then storing the
        /// cookie and delegate before listing the helper.
        /// </summary>
        public void add_ItemSend(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_ItemSendEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = new ApplicationEvents_10_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ItemSendDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// ItemSend removal follows the same rule: count taken before removal decides whether the
        /// shared connection point survives.
        /// </summary>
        public void remove_ItemSend(Microsoft.Office.Interop.Outlook.ApplicationEvents_10_ItemSendEventHandler param0)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper sinkHelper = (Microsoft.Office.Interop.Outlook.ApplicationEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (sinkHelper.m_ItemSendDelegate != null && sinkHelper.m_ItemSendDelegate.Equals(param0))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }

                        index = index + 1;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return;
        }

        /// <summary>
        /// Casts the event source to the connection point container interface. An object that does
        /// not implement it makes the cast throw here, while null passes the cast and is stored. No
        /// connection is made until an add_ runs.
        /// </summary>
        public ApplicationEvents_10_EventProvider(object param0)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)param0;
            return;
        }

        /// <summary>
        /// Runs the type's finalization logic right away. Reflection finds Object.Finalize, and
        /// Invoke on that virtual method dispatches to the most derived override for this instance,
        /// so any finalizer the type declares runs now.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // The finalizer has already run through the call above, so the garbage collector is
            // told not to run it a second time.
            System.GC.SuppressFinalize(this);
            return;
        }
    }
}
