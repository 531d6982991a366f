/*
 * Two classes connect .NET event subscriptions to COM connection points on an object handed to
 * their constructors. The constructor only stores that object as a connection-point container. The
 * first subscription calls Init, which looks up the connection point and creates the helper list.
 * Each add_ call then registers a fresh sink helper with Advise, records its cookie and delegate,
 * and appends it to the list. Each remove_ call unadvises the first helper whose matching delegate
 * equals the handler, and when that helper was the list's only entry it releases the connection
 * point and drops the list, so the next subscription looks everything up again. Every add and
 * remove runs under a lock on the provider instance.
 */
namespace Microsoft.Office.Interop.Outlook { 
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

    
    /// <summary>
    /// Implements the item event interface by turning each handler add or remove into an Advise or
    /// Unadvise on one shared connection point. All sixteen event kinds share a single connection
    /// point and a single helper list. Each helper carries exactly one handler, in the delegate
    /// field for its event kind, plus the cookie Advise returned for it. The events are implemented
    /// explicitly, so they are reached through ItemEvents_10_Event, while the public add_/remove_
    /// methods can also be called directly.
    /// </summary>
    internal sealed class ItemEvents_10_EventProvider : ItemEvents_10_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor and never replaced; Init uses it to find the connection
        /// point each time the connection point has been released.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per live subscription, for all event kinds together. It is created
        /// in Init together with m_ConnectionPoint and set to null together with it, so a null
        /// connection point means the list is null too, or not yet created.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first subscription and again after the last one is removed; the add_
        /// methods test this field to decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lazily binds to the event source. It is only called from add_ methods, while the lock is
        /// held and m_ConnectionPoint is null, so two threads cannot both run it for one provider.
        /// If FindConnectionPoint throws, neither field is assigned and the next add_ call retries.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmpConnectionPoint = null;
            // Interface identifier of the outgoing event interface whose connection point is
            // requested; the bytes are passed as-is to the Guid byte-array constructor.
            System.Guid tmpGUID = new System.Guid(new byte[] {
                        43,
                        48,
                        6,
                        0,
                        0,
                        0,
                        0,
                        0,
                        192,
                        0,
                        0,
                        0,
                        0,
                        0,
                        0,
                        70});
            // The identifier is passed by ref and the connection point comes back through the out
            // parameter.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmpConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tmpConnectionPoint));
            // A fresh list replaces any earlier one; this only happens after a teardown has
            // already set the old list to null, so no live helper is lost.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes one handler. Example: adding the same handler twice creates two helpers, two
        /// Advise calls and two cookies, and two removals are then needed to stop both callbacks.
        /// </summary>
        public void add_BeforeDelete(ItemEvents_10_BeforeDeleteEventHandler param0) {
            // Locks on the instance, which serializes every add and remove across all event kinds
            // of this provider; any outside code that locks on the same provider object competes
            // for the same lock.
            System.Threading.Monitor.Enter(this);
            try {
                // First subscription, or first one after the last handler was removed: the
                // connection point and list must exist before Advise can run.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // One helper per subscription rather than one per provider, which lets each
                // handler be unadvised on its own by its cookie.
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the cookie and delegate are stored; if it throws, the helper
                // never reaches the list and the finally block still releases the lock.
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                // The cookie is the only key Unadvise accepts, so it must be kept with the helper
                // that was advised.
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the BeforeDelete slot is filled; the remove_ methods for other event kinds
                // skip this helper because their own slot is null.
                tmpSinkHelper.m_BeforeDeleteDelegate = param0;
                // Appending puts the helper at the end, so removal scans match older subscriptions
                // first.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                // Released in finally so an exception from Init or Advise does not leave the
                // provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes one handler: it finds the first helper whose BeforeDelete delegate equals
        /// param0, unadvises it and removes it from the list. If nothing matches, the loop ends and
        /// the call has no effect. Handlers added for other events are never matched here.
        /// </summary>
        public void remove_BeforeDelete(ItemEvents_10_BeforeDeleteEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                // The count is read once, before any removal; it is both the loop bound and the
                // test for whether this was the last subscription of any kind.
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                // Linear scan from the oldest helper. Every matching branch ends in break, so the
                // index shift caused by RemoveAt never affects a later iteration.
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    // A null slot marks a helper for another event kind. Delegate Equals compares
                    // target and method, so a new delegate built from the same instance method
                    // still matches the one that was added.
                    if ((((tmpSinkHelper.m_BeforeDeleteDelegate != null) 
                                && (tmpSinkHelper.m_BeforeDeleteDelegate.Equals(param0) == true)) 
                                == true)) {
                        // The helper leaves the list before Unadvise; if Unadvise throws, the list
                        // no longer holds it but the sink stays advised.
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        // Stops callbacks to this helper using the cookie recorded in
                        // add_BeforeDelete.
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // Other helpers were present before the removal, so the connection point
                        // is kept. Example: with three helpers, tmpCount is 3 and two remain
                        // advised.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Reached only when tmpCount was 1, so the list is now empty. The runtime
                        // reference to the connection point is released before the field is
                        // cleared.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Clearing this field is what makes the next add_ call run Init again.
                        m_ConnectionPoint = null;
                        // Cleared together with the connection point so both are rebuilt as a pair
                        // by Init.
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeAttachmentSave handler with its own helper and cookie; handlers for
        /// other events are unaffected and share the same connection point.
        /// </summary>
        public void add_BeforeAttachmentSave(ItemEvents_10_BeforeAttachmentSaveEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                // With an existing connection point from any other event kind, this Advise reuses
                // it and Init is skipped.
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // This is the only slot set on this helper, which is how
                // remove_BeforeAttachmentSave recognizes it later.
                tmpSinkHelper.m_BeforeAttachmentSaveDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes only the first equal BeforeAttachmentSave handler per call.
        /// </summary>
        public void remove_BeforeAttachmentSave(ItemEvents_10_BeforeAttachmentSaveEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                // Counts helpers of every kind. Example: one BeforeAttachmentSave handler plus one
                // Write handler gives tmpCount 2, so removing the first keeps the connection point
                // for the Write handler.
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_BeforeAttachmentSaveDelegate != null) 
                                && (tmpSinkHelper.m_BeforeAttachmentSaveDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Runs only when this handler was the last subscription of any kind.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes an AttachmentRead handler; if this is the first subscription on the provider,
        /// Init binds the connection point first.
        /// </summary>
        public void add_AttachmentRead(ItemEvents_10_AttachmentReadEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Stored after Advise, so callbacks arriving between Advise and this line would
                // find the slot still empty.
                tmpSinkHelper.m_AttachmentReadDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the oldest matching AttachmentRead handler; a handler that was never added
        /// leaves the list and connection point untouched.
        /// </summary>
        public void remove_AttachmentRead(ItemEvents_10_AttachmentReadEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_AttachmentReadDelegate != null) 
                                && (tmpSinkHelper.m_AttachmentReadDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // Break keeps the shared connection point alive for the helpers that are
                        // still listed.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // With tmpCount equal to 1, the list had only this helper, so the
                        // connection point is released and both fields are reset for a later Init.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes an AttachmentAdd handler; the lock taken here is the same one every other add
        /// and remove uses.
        /// </summary>
        public void add_AttachmentAdd(ItemEvents_10_AttachmentAddEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the AttachmentAdd slot is set on this helper.
                tmpSinkHelper.m_AttachmentAddDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching uses delegate equality, so removing with an equal delegate works even when it
        /// is a different delegate object.
        /// </summary>
        public void remove_AttachmentAdd(ItemEvents_10_AttachmentAddEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_AttachmentAddDelegate != null) 
                                && (tmpSinkHelper.m_AttachmentAddDelegate.Equals(param0) == true)) 
                                == true)) {
                        // Removal from the list and Unadvise happen under the lock, so a
                        // concurrent add cannot observe the helper half-removed.
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Last subscription gone: the connection point is released and the next
                        // add of any event kind calls Init again.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a BeforeCheckNames handler with its own Advise and cookie.
        /// </summary>
        public void add_BeforeCheckNames(ItemEvents_10_BeforeCheckNamesEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // The handler goes into the BeforeCheckNames slot only.
                tmpSinkHelper.m_BeforeCheckNamesDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Searches for the first BeforeCheckNames helper equal to param0 and unadvises only that
        /// one.
        /// </summary>
        public void remove_BeforeCheckNames(ItemEvents_10_BeforeCheckNamesEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_BeforeCheckNamesDelegate != null) 
                                && (tmpSinkHelper.m_BeforeCheckNamesDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // Other subscriptions remain, so the teardown below is skipped.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Reached only when this was the sole subscription.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Write handler; two identical Write handlers produce two independent
        /// registrations.
        /// </summary>
        public void add_Write(ItemEvents_10_WriteEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // The helper is tagged for Write by filling this slot alone.
                tmpSinkHelper.m_WriteDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// One call removes one Write registration; duplicates need one call each.
        /// </summary>
        public void remove_Write(ItemEvents_10_WriteEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_WriteDelegate != null) 
                                && (tmpSinkHelper.m_WriteDelegate.Equals(param0) == true)) 
                                == true)) {
                        // The index is safe to remove because the loop breaks right after, on both
                        // branches.
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Sole-subscription case: the connection point is released and cleared.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Send handler through a new helper advised on the shared connection point.
        /// </summary>
        public void add_Send(ItemEvents_10_SendEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the Send slot is set, which keeps this helper invisible to removals of
                // other event kinds.
                tmpSinkHelper.m_SendDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the oldest equal Send handler; with no equal handler listed, the call returns
        /// without changes.
        /// </summary>
        public void remove_Send(ItemEvents_10_SendEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_SendDelegate != null) 
                                && (tmpSinkHelper.m_SendDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // Example: a Send handler and an Open handler give tmpCount 2, so removing
                        // the Send handler stops here and the Open handler keeps receiving
                        // callbacks.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a ReplyAll handler.
        /// </summary>
        public void add_ReplyAll(ItemEvents_10_ReplyAllEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Stored in the ReplyAll slot only.
                tmpSinkHelper.m_ReplyAllDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvises the first ReplyAll helper whose delegate equals param0.
        /// </summary>
        public void remove_ReplyAll(ItemEvents_10_ReplyAllEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_ReplyAllDelegate != null) 
                                && (tmpSinkHelper.m_ReplyAllDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Only when tmpCount was 1 is the connection point released and the list
                        // discarded.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Reply handler; it is separate from ReplyAll, and each uses its own slot on
        /// its own helper.
        /// </summary>
        public void add_Reply(ItemEvents_10_ReplyEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Filling the Reply slot is what marks this helper for remove_Reply.
                tmpSinkHelper.m_ReplyDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches only Reply slots, so an equal delegate registered for ReplyAll is not removed by
        /// this call.
        /// </summary>
        public void remove_Reply(ItemEvents_10_ReplyEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_ReplyDelegate != null) 
                                && (tmpSinkHelper.m_ReplyDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Last subscription of any kind: release the connection point and reset
                        // both fields.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Read handler, running Init first when no connection point is held.
        /// </summary>
        public void add_Read(ItemEvents_10_ReadEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the Read slot is assigned.
                tmpSinkHelper.m_ReadDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one Read registration per call, the oldest one that matches.
        /// </summary>
        public void remove_Read(ItemEvents_10_ReadEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_ReadDelegate != null) 
                                && (tmpSinkHelper.m_ReadDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Teardown case for a single remaining subscription.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a PropertyChange handler; CustomPropertyChange is a distinct slot with its
        /// own methods.
        /// </summary>
        public void add_PropertyChange(ItemEvents_10_PropertyChangeEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Stored in the PropertyChange slot, leaving CustomPropertyChange null on this
                // helper.
                tmpSinkHelper.m_PropertyChangeDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches the PropertyChange slot only.
        /// </summary>
        public void remove_PropertyChange(ItemEvents_10_PropertyChangeEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_PropertyChangeDelegate != null) 
                                && (tmpSinkHelper.m_PropertyChangeDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Sole-subscription case: release and clear, so the next add rebinds
                        // through Init.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Close handler under the shared instance lock.
        /// </summary>
        public void add_Close(ItemEvents_10_CloseEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the Close slot is set.
                tmpSinkHelper.m_CloseDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first Close handler equal to param0.
        /// </summary>
        public void remove_Close(ItemEvents_10_CloseEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_CloseDelegate != null) 
                                && (tmpSinkHelper.m_CloseDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Runs only if this Close handler was the only subscription left.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Forward handler with its own helper and cookie.
        /// </summary>
        public void add_Forward(ItemEvents_10_ForwardEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Stored in the Forward slot only.
                tmpSinkHelper.m_ForwardDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvises one matching Forward registration.
        /// </summary>
        public void remove_Forward(ItemEvents_10_ForwardEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_ForwardDelegate != null) 
                                && (tmpSinkHelper.m_ForwardDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Teardown when the list held this single helper.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a CustomPropertyChange handler; it is tracked separately from PropertyChange.
        /// </summary>
        public void add_CustomPropertyChange(ItemEvents_10_CustomPropertyChangeEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the CustomPropertyChange slot is assigned.
                tmpSinkHelper.m_CustomPropertyChangeDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches CustomPropertyChange slots only.
        /// </summary>
        public void remove_CustomPropertyChange(ItemEvents_10_CustomPropertyChangeEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_CustomPropertyChangeDelegate != null) 
                                && (tmpSinkHelper.m_CustomPropertyChangeDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Last subscription removed: the connection point is released and both
                        // fields reset.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a CustomAction handler.
        /// </summary>
        public void add_CustomAction(ItemEvents_10_CustomActionEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the CustomAction slot is filled.
                tmpSinkHelper.m_CustomActionDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first equal CustomAction handler.
        /// </summary>
        public void remove_CustomAction(ItemEvents_10_CustomActionEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_CustomActionDelegate != null) 
                                && (tmpSinkHelper.m_CustomActionDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Sole-subscription teardown.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes an Open handler; like every add_, it binds lazily through Init when no
        /// connection point is held.
        /// </summary>
        public void add_Open(ItemEvents_10_OpenEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                ItemEvents_10_SinkHelper tmpSinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                tmpSinkHelper.m_dwCookie = pdwCookie;
                // Only the Open slot is set.
                tmpSinkHelper.m_OpenDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the oldest Open registration equal to param0.
        /// </summary>
        public void remove_Open(ItemEvents_10_OpenEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    ItemEvents_10_SinkHelper tmpSinkHelper = ((ItemEvents_10_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_OpenDelegate != null) 
                                && (tmpSinkHelper.m_OpenDelegate.Equals(param0) == true)) 
                                == true)) {
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // Reached only when this was the last subscription of any kind; later
                        // subscriptions start over with Init.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Explicit interface event: += and -= on ItemEvents_10_Event.BeforeDelete go through
        /// add_BeforeDelete and remove_BeforeDelete, so each += is one Advise and each -= at most
        /// one Unadvise.
        /// </summary>
        event ItemEvents_10_BeforeDeleteEventHandler ItemEvents_10_Event.BeforeDelete {
            add {
                add_BeforeDelete(value);
            }
            remove {
                remove_BeforeDelete(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the public BeforeAttachmentSave methods.
        /// </summary>
        event ItemEvents_10_BeforeAttachmentSaveEventHandler ItemEvents_10_Event.BeforeAttachmentSave {
            add {
                add_BeforeAttachmentSave(value);
            }
            remove {
                remove_BeforeAttachmentSave(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the AttachmentRead methods.
        /// </summary>
        event ItemEvents_10_AttachmentReadEventHandler ItemEvents_10_Event.AttachmentRead {
            add {
                add_AttachmentRead(value);
            }
            remove {
                remove_AttachmentRead(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the AttachmentAdd methods.
        /// </summary>
        event ItemEvents_10_AttachmentAddEventHandler ItemEvents_10_Event.AttachmentAdd {
            add {
                add_AttachmentAdd(value);
            }
            remove {
                remove_AttachmentAdd(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the BeforeCheckNames methods.
        /// </summary>
        event ItemEvents_10_BeforeCheckNamesEventHandler ItemEvents_10_Event.BeforeCheckNames {
            add {
                add_BeforeCheckNames(value);
            }
            remove {
                remove_BeforeCheckNames(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Write methods.
        /// </summary>
        event ItemEvents_10_WriteEventHandler ItemEvents_10_Event.Write {
            add {
                add_Write(value);
            }
            remove {
                remove_Write(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Send methods.
        /// </summary>
        event ItemEvents_10_SendEventHandler ItemEvents_10_Event.Send {
            add {
                add_Send(value);
            }
            remove {
                remove_Send(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the ReplyAll methods.
        /// </summary>
        event ItemEvents_10_ReplyAllEventHandler ItemEvents_10_Event.ReplyAll {
            add {
                add_ReplyAll(value);
            }
            remove {
                remove_ReplyAll(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Reply methods.
        /// </summary>
        event ItemEvents_10_ReplyEventHandler ItemEvents_10_Event.Reply {
            add {
                add_Reply(value);
            }
            remove {
                remove_Reply(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Read methods.
        /// </summary>
        event ItemEvents_10_ReadEventHandler ItemEvents_10_Event.Read {
            add {
                add_Read(value);
            }
            remove {
                remove_Read(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the PropertyChange methods.
        /// </summary>
        event ItemEvents_10_PropertyChangeEventHandler ItemEvents_10_Event.PropertyChange {
            add {
                add_PropertyChange(value);
            }
            remove {
                remove_PropertyChange(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Close methods.
        /// </summary>
        event ItemEvents_10_CloseEventHandler ItemEvents_10_Event.Close {
            add {
                add_Close(value);
            }
            remove {
                remove_Close(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Forward methods.
        /// </summary>
        event ItemEvents_10_ForwardEventHandler ItemEvents_10_Event.Forward {
            add {
                add_Forward(value);
            }
            remove {
                remove_Forward(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the CustomPropertyChange methods.
        /// </summary>
        event ItemEvents_10_CustomPropertyChangeEventHandler ItemEvents_10_Event.CustomPropertyChange {
            add {
                add_CustomPropertyChange(value);
            }
            remove {
                remove_CustomPropertyChange(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the CustomAction methods.
        /// </summary>
        event ItemEvents_10_CustomActionEventHandler ItemEvents_10_Event.CustomAction {
            add {
                add_CustomAction(value);
            }
            remove {
                remove_CustomAction(value);
            }
        }
        
        /// <summary>
        /// Routes the interface event to the Open methods.
        /// </summary>
        event ItemEvents_10_OpenEventHandler ItemEvents_10_Event.Open {
            add {
                add_Open(value);
            }
            remove {
                remove_Open(value);
            }
        }
        
        /// <summary>
        /// Takes the event source object but defers the connection-point lookup until the first
        /// handler is added, so constructing a provider performs no Advise.
        /// </summary>
        public ItemEvents_10_EventProvider(object param0) {
            {
                // The cast throws InvalidCastException when param0 does not support the
                // connection-point container interface, so a wrong source fails here rather than
                // at the first subscription.
                m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(param0));
            }
        }
        
        /// <summary>
        /// Only suppresses finalization; advised helpers and the connection point are not touched
        /// here and stay registered until their handlers are removed through the remove_ methods.
        /// </summary>
        public void  Dispose() {
            GC.SuppressFinalize(this);
        }
    }
}

namespace Microsoft.Office.Interop.Outlook { 
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

    
    /// <summary>
    /// Same subscription scheme for the namespace event interface, with a single event kind, so the
    /// helper list only ever holds OptionsPagesAdd helpers.
    /// </summary>
    internal sealed class NameSpaceEvents_EventProvider : NameSpaceEvents_Event, System.IDisposable {
        /// <summary>
        /// Stored by the constructor and used by Init for each lookup.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One helper per OptionsPagesAdd subscription; created and cleared together with
        /// m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first subscription and after the last removal; add_OptionsPagesAdd tests
        /// it to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lazily binds to the namespace event connection point; called only under the lock from
        /// add_OptionsPagesAdd while m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmpConnectionPoint = null;
            // Interface identifier of the outgoing interface requested from the container, passed
            // directly to the Guid byte-array constructor.
            System.Guid tmpGUID = new System.Guid(new byte[] {
                        140,
                        48,
                        6,
                        0,
                        0,
                        0,
                        0,
                        0,
                        192,
                        0,
                        0,
                        0,
                        0,
                        0,
                        0,
                        70});
            // If this throws, neither field is assigned and the next add_OptionsPagesAdd retries
            // the lookup.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmpConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tmpConnectionPoint));
            // A new list is created for each fresh binding; the earlier one was already discarded
            // by the last removal.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises one new helper, so adding the same handler twice yields two cookies
        /// and needs two removals.
        /// </summary>
        public void add_OptionsPagesAdd(NameSpaceEvents_OptionsPagesAddEventHandler param0) {
            // Locks on the instance, serializing add and remove for this provider.
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                NameSpaceEvents_SinkHelper tmpSinkHelper = new NameSpaceEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise comes first; if it throws, the helper is not listed and the lock is still
                // released.
                m_ConnectionPoint.Advise(tmpSinkHelper, out pdwCookie);
                // The cookie is kept for the Unadvise in remove_OptionsPagesAdd.
                tmpSinkHelper.m_dwCookie = pdwCookie;
                tmpSinkHelper.m_OptionsPagesAddDelegate = param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the oldest helper whose delegate equals param0; with no match nothing changes.
        /// </summary>
        public void remove_OptionsPagesAdd(NameSpaceEvents_OptionsPagesAddEventHandler param0) {
            System.Threading.Monitor.Enter(this);
            try {
                // Snapshot before removal; here it equals the number of OptionsPagesAdd
                // subscriptions.
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmp = 0;
                for (; (tmp < tmpCount); tmp = (tmp + 1)) {
                    NameSpaceEvents_SinkHelper tmpSinkHelper = ((NameSpaceEvents_SinkHelper)(m_aEventSinkHelpers[tmp]));
                    if ((((tmpSinkHelper.m_OptionsPagesAddDelegate != null) 
                                && (tmpSinkHelper.m_OptionsPagesAddDelegate.Equals(param0) == true)) 
                                == true)) {
                        // Safe index removal because both branches below end the loop.
                        m_aEventSinkHelpers.RemoveAt(tmp);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // Example: with two handlers, tmpCount is 2, so one stays advised and the
                        // connection point is kept.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        // With a single handler the connection point is released and both fields
                        // reset, so the next subscription calls Init again.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Explicit interface event mapping += and -= to the public OptionsPagesAdd methods.
        /// </summary>
        event NameSpaceEvents_OptionsPagesAddEventHandler NameSpaceEvents_Event.OptionsPagesAdd {
            add {
                add_OptionsPagesAdd(value);
            }
            remove {
                remove_OptionsPagesAdd(value);
            }
        }
        
        /// <summary>
        /// Stores the source object; no connection-point lookup happens until the first handler is
        /// added.
        /// </summary>
        public NameSpaceEvents_EventProvider(object param0) {
            {
                // Throws InvalidCastException if param0 does not support the connection-point
                // container interface.
                m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(param0));
            }
        }
        
        /// <summary>
        /// Only suppresses finalization; any still-advised helpers remain registered until removed.
        /// </summary>
        public void  Dispose() {
            GC.SuppressFinalize(this);
        }
    }
}
