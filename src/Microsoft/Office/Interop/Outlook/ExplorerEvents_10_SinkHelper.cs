/*
 * Forwards each callback of the ExplorerEvents_10 interface to a matching public delegate field,
 * so one object can receive those callbacks while other code decides, per event, what runs. Every
 * method works the same way: if its delegate field is null the call does nothing, otherwise the
 * delegate is invoked with the same arguments. The Before* methods pass their ref parameters
 * straight through, so a value a handler writes into Cancel or ClipboardContent is what the caller
 * sees after the call returns. The fields are public and plain, so whatever code fills them in may
 * swap or clear them between calls.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so COM callers reach
    /// this object only through the interfaces it implements, here ExplorerEvents_10.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ExplorerEvents_10_SinkHelper : ExplorerEvents_10
    {
        /// <summary>
        /// Each delegate field serves the interface method of the same name; a null field means
        /// that event is ignored.
        /// </summary>
        public ExplorerEvents_10_ActivateEventHandler m_ActivateDelegate;
        public ExplorerEvents_10_FolderSwitchEventHandler m_FolderSwitchDelegate;
        public ExplorerEvents_10_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;
        public ExplorerEvents_10_ViewSwitchEventHandler m_ViewSwitchDelegate;
        public ExplorerEvents_10_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;
        public ExplorerEvents_10_DeactivateEventHandler m_DeactivateDelegate;
        public ExplorerEvents_10_SelectionChangeEventHandler m_SelectionChangeDelegate;
        public ExplorerEvents_10_CloseEventHandler m_CloseDelegate;
        public ExplorerEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;
        public ExplorerEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;
        public ExplorerEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;
        public ExplorerEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;
        public ExplorerEvents_10_BeforeItemCopyEventHandler m_BeforeItemCopyDelegate;
        public ExplorerEvents_10_BeforeItemCutEventHandler m_BeforeItemCutDelegate;
        public ExplorerEvents_10_BeforeItemPasteEventHandler m_BeforeItemPasteDelegate;
        /// <summary>
        /// Integer stored alongside the delegates; the constructor sets it to zero and no method of
        /// this class reads or changes it.
        /// </summary>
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
        /// Cancel is passed by reference, so if the handler sets it to true the caller receives
        /// true; with no handler, Cancel keeps whatever value the caller passed in.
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
        /// Same pass-through as BeforeFolderSwitch with Cancel as the only argument;
        /// BeforeMinimize, BeforeMove, BeforeSize, BeforeItemCopy and BeforeItemCut below have the
        /// same shape.
        /// </summary>
        public void BeforeMaximize(ref bool Cancel)
        {
            if (m_BeforeMaximizeDelegate != null)
            {
                m_BeforeMaximizeDelegate(ref Cancel);
            }
        }

        public void BeforeMinimize(ref bool Cancel)
        {
            if (m_BeforeMinimizeDelegate != null)
            {
                m_BeforeMinimizeDelegate(ref Cancel);
            }
        }

        public void BeforeMove(ref bool Cancel)
        {
            if (m_BeforeMoveDelegate != null)
            {
                m_BeforeMoveDelegate(ref Cancel);
            }
        }

        public void BeforeSize(ref bool Cancel)
        {
            if (m_BeforeSizeDelegate != null)
            {
                m_BeforeSizeDelegate(ref Cancel);
            }
        }

        public void BeforeItemCopy(ref bool Cancel)
        {
            if (m_BeforeItemCopyDelegate != null)
            {
                m_BeforeItemCopyDelegate(ref Cancel);
            }
        }

        public void BeforeItemCut(ref bool Cancel)
        {
            if (m_BeforeItemCutDelegate != null)
            {
                m_BeforeItemCutDelegate(ref Cancel);
            }
        }

        /// <summary>
        /// ClipboardContent and Cancel are both by reference, so a handler can replace the content
        /// object as well as cancel; Target is by value, so reassigning it inside the handler does
        /// not reach the caller.
        /// </summary>
        public void BeforeItemPaste(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel)
        {
            if (m_BeforeItemPasteDelegate != null)
            {
                m_BeforeItemPasteDelegate(ref ClipboardContent, Target, ref Cancel);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the sink; it clears the cookie and
        /// all fifteen delegates, matching C# field defaults, so a new instance ignores every event
        /// until a delegate is assigned.
        /// </summary>
        internal ExplorerEvents_10_SinkHelper()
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
            m_BeforeMaximizeDelegate = null;
            m_BeforeMinimizeDelegate = null;
            m_BeforeMoveDelegate = null;
            m_BeforeSizeDelegate = null;
            m_BeforeItemCopyDelegate = null;
            m_BeforeItemCutDelegate = null;
            m_BeforeItemPasteDelegate = null;
        }
    }
}
