/*
 * Bridges a COM connection point to .NET events. Each event's add accessor makes a new sink
 * helper, registers it with the connection point through Advise, stores the returned cookie and
 * the handler on it, and appends it to one shared list. The matching remove accessor finds the
 * first helper holding an equal delegate, calls Unadvise with its cookie and drops it from the
 * list. Init looks up the connection point lazily on the first add, using the container given to
 * the constructor. When the list had one helper left, remove releases the connection point and
 * nulls both fields, so the next add runs Init again.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class ExplorerEvents_10_EventProvider : ExplorerEvents_10_Event, IDisposable
    {
        /// <summary>
        /// Assigned only by the constructor and read only by Init; no accessor clears it, so a
        /// released connection point can be looked up again from it.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all fifteen events: one helper per successful add, in subscription order. It
        /// is null before the first add and again after the last helper is removed, always together
        /// with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the connection point was never fetched or has been released; each add
        /// accessor tests it to decide whether Init must run first.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Callers hold the monitor and call this only while m_ConnectionPoint is null, so a list
        /// that still holds advised helpers is never replaced by a fresh one.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint pCP = null;
            // Interface id handed to FindConnectionPoint; only a container offering a connection
            // point for this id can deliver these events.
            Guid tmp_guid = new Guid(0x3060f, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70);

            // If this call throws, neither field below is assigned, both stay null, and the next
            // add simply tries the lookup again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);

            m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
            // Created in the same step as the connection point, so the add that follows always has
            // a list to append to.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each handler added gets its own helper and its own Advise connection, so N handlers mean
        /// N cookies on the same connection point.
        /// </summary>
        public event ExplorerEvents_10_BeforeItemPasteEventHandler BeforeItemPaste
        {
            add
            {
                // Every accessor locks on this same provider instance, so Init, Advise, Unadvise
                // and list changes for different events never interleave.
                Monitor.Enter(this);
                try
                {
                    // True on the first subscription and after the last remove has released
                    // everything; otherwise the existing connection point is reused.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    // Advise registers the helper as a sink and returns a cookie; that cookie is
                    // the only handle Unadvise accepts, which is why it is kept on the helper.
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    // Only this event's delegate is assigned on the new helper; remove for
                    // BeforeItemPaste compares just this field.
                    pSinkHelper.m_BeforeItemPasteDelegate = value;

                    // Appended only after Advise returned; if Advise throws, the helper is
                    // dropped, the list is unchanged, and the finally block still releases the
                    // lock.
                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    // Count taken before the loop; it stays valid only until the first RemoveAt,
                    // which is why the loop breaks right after removing.
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches by delegate equality and stops at the first hit: a handler added
                        // twice has two helpers and each remove detaches one. A value never added,
                        // or null, matches nothing and changes nothing.
                        if (pSinkHelper.m_BeforeItemPasteDelegate != null && pSinkHelper.m_BeforeItemPasteDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Uses the cookie saved at Advise, ending callbacks to this helper
                            // only; other helpers keep their own connections.
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Tests the count from before RemoveAt, so 1 means the list is now
                            // empty. Example: three helpers, remove one, numSinkHelpers is 3 and
                            // the connection point stays; later removing the last one sees 1.
                            if (numSinkHelpers <= 1)
                            {
                                // Releases the wrapper's reference to the COM connection point;
                                // nulling both fields afterwards restores the state Init expects.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving at once avoids reading the shortened list with the stale
                            // count taken before RemoveAt.
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same add and remove flow as BeforeItemPaste; helpers made here carry their handler in
        /// m_BeforeItemCutDelegate, the only field this event's remove looks at.
        /// </summary>
        public event ExplorerEvents_10_BeforeItemCutEventHandler BeforeItemCut
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    // If helpers exist for any other event, the connection point is already set
                    // and no second lookup happens.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeItemCutDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    // The list also holds helpers added for the other events; this accessor never
                    // assigns their m_BeforeItemCutDelegate, so the null check passes over them.
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_BeforeItemCutDelegate != null && pSinkHelper.m_BeforeItemCutDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling the list together with the connection point keeps the
                                // rule that both are set or both are null.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeItemCopy handlers; helpers made here set only m_BeforeItemCopyDelegate.
        /// </summary>
        public event ExplorerEvents_10_BeforeItemCopyEventHandler BeforeItemCopy
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    // Example: with one BeforeItemPaste and one BeforeItemCopy handler subscribed,
                    // the list holds two helpers, each with its own cookie from its own Advise
                    // call.
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeItemCopyDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_BeforeItemCopyDelegate != null && pSinkHelper.m_BeforeItemCopyDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Runs after RemoveAt; if Unadvise throws, the helper is already out
                            // of the list, the connection point stays held, and the finally block
                            // still releases the lock.
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeSize handlers share the list and connection point with the other events; only
        /// m_BeforeSizeDelegate marks their helpers.
        /// </summary>
        public event ExplorerEvents_10_BeforeSizeEventHandler BeforeSize
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeSizeDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method, and for combined delegates
                        // their invocation lists, so a new delegate built from the same method and
                        // object still matches.
                        if (pSinkHelper.m_BeforeSizeDelegate != null && pSinkHelper.m_BeforeSizeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Example: one BeforeSize and one Activate handler. Removing
                            // BeforeSize sees 2 and keeps the connection point for Activate;
                            // removing Activate afterwards sees 1 and releases it.
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeMove handlers; their helpers differ from the others only by setting
        /// m_BeforeMoveDelegate.
        /// </summary>
        public event ExplorerEvents_10_BeforeMoveEventHandler BeforeMove
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    // The null check and Init both run under the lock, so two threads adding at
                    // the same time cannot both perform the lookup.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeMoveDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the first helper whose BeforeMove delegate equals value is
                        // detached, even when the same handler was added several times.
                        if (pSinkHelper.m_BeforeMoveDelegate != null && pSinkHelper.m_BeforeMoveDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeMinimize handlers; adding or removing them also decides how long the connection
        /// point shared by every event stays held.
        /// </summary>
        public event ExplorerEvents_10_BeforeMinimizeEventHandler BeforeMinimize
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    // The cookie variable starts at zero and is overwritten by Advise; the helper
                    // keeps the returned value for the matching Unadvise.
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeMinimizeDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_BeforeMinimizeDelegate != null && pSinkHelper.m_BeforeMinimizeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // A list holding several helpers only shrinks here; the release branch
                            // is reached only from a one-entry list.
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeMaximize handlers, kept in m_BeforeMaximizeDelegate on their own helpers.
        /// </summary>
        public event ExplorerEvents_10_BeforeMaximizeEventHandler BeforeMaximize
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    // The delegate is stored after the cookie; both are on the helper before it
                    // joins the list, so a later remove finds a usable cookie.
                    pSinkHelper.m_BeforeMaximizeDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers from other events, and BeforeMaximize helpers holding a
                        // different handler, fail this test and stay advised.
                        if (pSinkHelper.m_BeforeMaximizeDelegate != null && pSinkHelper.m_BeforeMaximizeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Close handlers; each is kept in m_CloseDelegate of its own helper.
        /// </summary>
        public event ExplorerEvents_10_CloseEventHandler Close
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_CloseDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // A match removes exactly one helper and one Advise connection; other
                        // Close handlers keep receiving calls.
                        if (pSinkHelper.m_CloseDelegate != null && pSinkHelper.m_CloseDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// SelectionChange handlers, stored in m_SelectionChangeDelegate.
        /// </summary>
        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_SelectionChangeDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_SelectionChangeDelegate != null && pSinkHelper.m_SelectionChangeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // Example: two SelectionChange handlers only. Removing the first sees
                            // 2 and keeps everything; removing the second sees 1 and releases the
                            // connection point.
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Deactivate handlers, stored in m_DeactivateDelegate.
        /// </summary>
        public event ExplorerEvents_10_DeactivateEventHandler Deactivate
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_DeactivateDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Comparing a null field is skipped by the null test, so helpers added for
                        // other events never throw or match here.
                        if (pSinkHelper.m_DeactivateDelegate != null && pSinkHelper.m_DeactivateDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeViewSwitch handlers, stored in m_BeforeViewSwitchDelegate.
        /// </summary>
        public event ExplorerEvents_10_BeforeViewSwitchEventHandler BeforeViewSwitch
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    // A throw from Advise propagates to the subscriber after the finally releases
                    // the lock; no helper is recorded for that add.
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeViewSwitchDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_BeforeViewSwitchDelegate != null && pSinkHelper.m_BeforeViewSwitchDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// ViewSwitch handlers, stored in m_ViewSwitchDelegate.
        /// </summary>
        public event ExplorerEvents_10_ViewSwitchEventHandler ViewSwitch
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_ViewSwitchDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_ViewSwitchDelegate != null && pSinkHelper.m_ViewSwitchDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                // After this release the next add of any event performs a new
                                // FindConnectionPoint through Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// BeforeFolderSwitch handlers, stored in m_BeforeFolderSwitchDelegate.
        /// </summary>
        public event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_BeforeFolderSwitchDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the BeforeFolderSwitch field is compared; a FolderSwitch helper
                        // holding the same delegate object is not matched here.
                        if (pSinkHelper.m_BeforeFolderSwitchDelegate != null && pSinkHelper.m_BeforeFolderSwitchDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// FolderSwitch handlers, stored in m_FolderSwitchDelegate.
        /// </summary>
        public event ExplorerEvents_10_FolderSwitchEventHandler FolderSwitch
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_FolderSwitchDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_FolderSwitchDelegate != null && pSinkHelper.m_FolderSwitchDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // The list may still hold helpers for other events, so the release
                            // happens only when this was the sole remaining helper.
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Activate handlers, stored in m_ActivateDelegate.
        /// </summary>
        public event ExplorerEvents_10_ActivateEventHandler Activate
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // use a sinkhelper to subscribe to events
                    ExplorerEvents_10_SinkHelper pSinkHelper = new ExplorerEvents_10_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pSinkHelper, out pdwCookie);
                    pSinkHelper.m_dwCookie = pdwCookie;
                    pSinkHelper.m_ActivateDelegate = value;

                    m_aEventSinkHelpers.Add(pSinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    int i = 0;
                    int numSinkHelpers = m_aEventSinkHelpers.Count;
                    for (i = 0; i < numSinkHelpers; i++)
                    {
                        ExplorerEvents_10_SinkHelper pSinkHelper = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (pSinkHelper.m_ActivateDelegate != null && pSinkHelper.m_ActivateDelegate.Equals(value))
                        {
                            // The helper leaves the list before Unadvise, so the list never keeps
                            // a helper whose connection has already been ended.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (numSinkHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Create a new copy of the object to begin using with
        /// respect to events on the connection point. 
        /// </summary>
        /// <param name="instance">The host instance that 
        /// provides access to the IConnectionPointContainer interface.</param>
        public ExplorerEvents_10_EventProvider(object instance)
        {
            // The cast asks the COM object for the container interface and throws
            // InvalidCastException if it lacks it; no connection point is fetched until the first
            // add.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)instance;
        }

        public void Dispose()
        {
            // Finalize is virtual, so invoking Object's Finalize on this instance through
            // reflection runs the most derived finalizer it has right now; Object's own Finalize
            // does nothing.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Keeps the garbage collector from running the finalizer a second time after Dispose
            // has already run it.
            GC.SuppressFinalize(this);
        }
    }
}
