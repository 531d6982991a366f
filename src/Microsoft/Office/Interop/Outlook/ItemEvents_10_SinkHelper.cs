/*
 * Receives the Outlook item events of the ItemEvents_10 interface and passes each one to the
 * delegate stored in the field for that event. Every method checks its field for null first. An
 * event with no handler attached therefore does nothing, and any ref Cancel argument goes back
 * unchanged. The fields are public, so whoever connects this sink to Outlook adds and removes
 * handlers by combining delegates into them. The constructor starts every field empty.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means COM sees no class interface for this type, only the
    /// ItemEvents_10 interface it implements, and that interface is how the event calls reach it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ItemEvents_10_SinkHelper : ItemEvents_10
    {
        /// <summary>
        /// Each field may hold a multicast delegate; when several handlers are combined, all of
        /// them run in order on one call.
        /// </summary>
        public ItemEvents_10_OpenEventHandler m_OpenDelegate;
        public ItemEvents_10_CustomActionEventHandler m_CustomActionDelegate;
        public ItemEvents_10_CustomPropertyChangeEventHandler m_CustomPropertyChangeDelegate;
        public ItemEvents_10_ForwardEventHandler m_ForwardDelegate;
        public ItemEvents_10_CloseEventHandler m_CloseDelegate;
        public ItemEvents_10_PropertyChangeEventHandler m_PropertyChangeDelegate;
        public ItemEvents_10_ReadEventHandler m_ReadDelegate;
        public ItemEvents_10_ReplyEventHandler m_ReplyDelegate;
        public ItemEvents_10_ReplyAllEventHandler m_ReplyAllDelegate;
        public ItemEvents_10_SendEventHandler m_SendDelegate;
        public ItemEvents_10_WriteEventHandler m_WriteDelegate;
        public ItemEvents_10_BeforeCheckNamesEventHandler m_BeforeCheckNamesDelegate;
        public ItemEvents_10_AttachmentAddEventHandler m_AttachmentAddDelegate;
        public ItemEvents_10_AttachmentReadEventHandler m_AttachmentReadDelegate;
        public ItemEvents_10_BeforeAttachmentSaveEventHandler m_BeforeAttachmentSaveDelegate;
        public ItemEvents_10_BeforeDeleteEventHandler m_BeforeDeleteDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Cancel is passed by reference straight through. If a handler sets it to true, the caller
        /// sees true, and with combined handlers each one sees the value left by the one before.
        /// </summary>
        public void Open(ref bool Cancel)
        {
            if (m_OpenDelegate != null)
            {
                m_OpenDelegate(ref Cancel);
            }
        }

        /// <summary>
        /// Action and Response arrive as plain objects and are forwarded without any cast or check.
        /// </summary>
        public void CustomAction(object Action, object Response, ref bool Cancel)
        {
            if (m_CustomActionDelegate != null)
            {
                m_CustomActionDelegate(Action, Response, ref Cancel);
            }
        }

        public void CustomPropertyChange(string Name)
        {
            if (m_CustomPropertyChangeDelegate != null)
            {
                m_CustomPropertyChangeDelegate(Name);
            }
        }

        public void Forward(object Forward, ref bool Cancel)
        {
            if (m_ForwardDelegate != null)
            {
                m_ForwardDelegate(Forward, ref Cancel);
            }
        }

        public void Close(ref bool Cancel)
        {
            if (m_CloseDelegate != null)
            {
                m_CloseDelegate(ref Cancel);
            }
        }

        public void PropertyChange(string Name)
        {
            if (m_PropertyChangeDelegate != null)
            {
                m_PropertyChangeDelegate(Name);
            }
        }

        /// <summary>
        /// Read carries no arguments, so handlers only learn that the event fired.
        /// </summary>
        public void Read()
        {
            if (m_ReadDelegate != null)
            {
                m_ReadDelegate();
            }
        }

        public void Reply(object Response, ref bool Cancel)
        {
            if (m_ReplyDelegate != null)
            {
                m_ReplyDelegate(Response, ref Cancel);
            }
        }

        public void ReplyAll(object Response, ref bool Cancel)
        {
            if (m_ReplyAllDelegate != null)
            {
                m_ReplyAllDelegate(Response, ref Cancel);
            }
        }

        public void Send(ref bool Cancel)
        {
            if (m_SendDelegate != null)
            {
                m_SendDelegate(ref Cancel);
            }
        }

        public void Write(ref bool Cancel)
        {
            if (m_WriteDelegate != null)
            {
                m_WriteDelegate(ref Cancel);
            }
        }

        public void BeforeCheckNames(ref bool Cancel)
        {
            if (m_BeforeCheckNamesDelegate != null)
            {
                m_BeforeCheckNamesDelegate(ref Cancel);
            }
        }

        /// <summary>
        /// The Attachment argument is forwarded as received; this event has no Cancel parameter, so
        /// handlers get no say through it.
        /// </summary>
        public void AttachmentAdd(Attachment Attachment)
        {
            if (m_AttachmentAddDelegate != null)
            {
                m_AttachmentAddDelegate(Attachment);
            }
        }

        public void AttachmentRead(Attachment Attachment)
        {
            if (m_AttachmentReadDelegate != null)
            {
                m_AttachmentReadDelegate(Attachment);
            }
        }

        public void BeforeAttachmentSave(Attachment Attachment, ref bool Cancel)
        {
            if (m_BeforeAttachmentSaveDelegate != null)
            {
                m_BeforeAttachmentSaveDelegate(Attachment, ref Cancel);
            }
        }

        /// <summary>
        /// BeforeDelete receives the item as a plain object and, like the other Before events,
        /// hands Cancel to the handlers by reference.
        /// </summary>
        public void BeforeDelete(object Item, ref bool Cancel)
        {
            if (m_BeforeDeleteDelegate != null)
            {
                m_BeforeDeleteDelegate(Item, ref Cancel);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink; the assignments repeat the
        /// default values null and 0 that the fields already have.
        /// </summary>
        internal ItemEvents_10_SinkHelper()
        {
            m_dwCookie = 0;
            m_OpenDelegate = null;
            m_CustomActionDelegate = null;
            m_CustomPropertyChangeDelegate = null;
            m_ForwardDelegate = null;
            m_CloseDelegate = null;
            m_PropertyChangeDelegate = null;
            m_ReadDelegate = null;
            m_ReplyDelegate = null;
            m_ReplyAllDelegate = null;
            m_SendDelegate = null;
            m_WriteDelegate = null;
            m_BeforeCheckNamesDelegate = null;
            m_AttachmentAddDelegate = null;
            m_AttachmentReadDelegate = null;
            m_BeforeAttachmentSaveDelegate = null;
            m_BeforeDeleteDelegate = null;
        }
    }
}
