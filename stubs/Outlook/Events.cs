// Stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook): Outlook is a host program
// that can't be had here. These are the event source interfaces, *_Event interfaces, event handler
// delegates and the types their signatures name, as far as the program's COM event glue
// (the *_SinkHelper and *_EventProvider classes in src/) uses them. Nothing raises them here.
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Empty here; Outlook's Search has members such as Results, Filter and Stop, so nothing can be
    /// read from a search object.
    /// </summary>
    public interface Search
    {
    }

    /// <summary>
    /// Empty here; Outlook's PropertyPages offers Add, Remove and Count for options pages.
    /// </summary>
    public interface PropertyPages
    {
    }

    /// <summary>
    /// Empty here, while Outlook's OutlookBarGroup has Name, Shortcuts and ViewType.
    /// </summary>
    public interface OutlookBarGroup
    {
    }

    // Application
    public interface ApplicationEvents_10
    {
        /// <summary>
        /// In Outlook these source interfaces are COM interfaces whose methods carry dispatch ids;
        /// here they are plain .NET interfaces with no COM attributes.
        /// </summary>
        void ItemSend(object Item, ref bool Cancel);
        void NewMail();
        void Reminder(object Item);
        void OptionsPagesAdd(PropertyPages Pages);
        void Startup();
        void Quit();
        void AdvancedSearchComplete(Search SearchObject);
        void AdvancedSearchStopped(Search SearchObject);
        void MAPILogonComplete();
    }

    /// <summary>
    /// Declares no events here. Outlook's ApplicationEvents_10_Event declares ItemSend, NewMail,
    /// Startup, Quit and the others above as events, so nothing can subscribe through this type.
    /// </summary>
    public interface ApplicationEvents_10_Event
    {
    }

    public delegate void ApplicationEvents_10_ItemSendEventHandler(object Item, ref bool Cancel);
    public delegate void ApplicationEvents_10_NewMailEventHandler();
    public delegate void ApplicationEvents_10_ReminderEventHandler(object Item);
    public delegate void ApplicationEvents_10_OptionsPagesAddEventHandler(PropertyPages Pages);
    public delegate void ApplicationEvents_10_StartupEventHandler();
    public delegate void ApplicationEvents_10_QuitEventHandler();
    public delegate void ApplicationEvents_10_AdvancedSearchCompleteEventHandler(Search SearchObject);
    public delegate void ApplicationEvents_10_AdvancedSearchStoppedEventHandler(Search SearchObject);
    public delegate void ApplicationEvents_10_MAPILogonCompleteEventHandler();

    // Folders
    public interface FoldersEvents
    {
        void FolderAdd(MAPIFolder Folder);
        void FolderChange(MAPIFolder Folder);
        void FolderRemove();
    }

    public delegate void FoldersEvents_FolderAddEventHandler(MAPIFolder Folder);
    public delegate void FoldersEvents_FolderChangeEventHandler(MAPIFolder Folder);
    public delegate void FoldersEvents_FolderRemoveEventHandler();

    // Outlook bar groups
    public interface OutlookBarGroupsEvents
    {
        void GroupAdd(OutlookBarGroup NewGroup);
        void BeforeGroupAdd(ref bool Cancel);
        void BeforeGroupRemove(OutlookBarGroup Group, ref bool Cancel);
    }

    /// <summary>
    /// Declares no events, unlike Outlook, where GroupAdd, BeforeGroupAdd and BeforeGroupRemove are
    /// events of this interface.
    /// </summary>
    public interface OutlookBarGroupsEvents_Event
    {
    }

    public delegate void OutlookBarGroupsEvents_GroupAddEventHandler(OutlookBarGroup NewGroup);
    public delegate void OutlookBarGroupsEvents_BeforeGroupAddEventHandler(ref bool Cancel);
    public delegate void OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler(OutlookBarGroup Group, ref bool Cancel);

    // Explorer
    public interface ExplorerEvents
    {
        void Activate();
        void FolderSwitch();
        void BeforeFolderSwitch(object NewFolder, ref bool Cancel);
        void ViewSwitch();
        void BeforeViewSwitch(object NewView, ref bool Cancel);
        void Deactivate();
        void SelectionChange();
        void Close();
    }

    /// <summary>
    /// Declares no events here; Outlook's ExplorerEvents_Event declares Activate, FolderSwitch,
    /// SelectionChange, Close and the rest as events.
    /// </summary>
    public interface ExplorerEvents_Event
    {
    }

    public delegate void ExplorerEvents_ActivateEventHandler();
    public delegate void ExplorerEvents_FolderSwitchEventHandler();
    public delegate void ExplorerEvents_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);
    public delegate void ExplorerEvents_ViewSwitchEventHandler();
    public delegate void ExplorerEvents_BeforeViewSwitchEventHandler(object NewView, ref bool Cancel);
    public delegate void ExplorerEvents_DeactivateEventHandler();
    public delegate void ExplorerEvents_SelectionChangeEventHandler();
    public delegate void ExplorerEvents_CloseEventHandler();

    public interface ExplorerEvents_10
    {
        void Activate();
        void FolderSwitch();
        void BeforeFolderSwitch(object NewFolder, ref bool Cancel);
        void ViewSwitch();
        void BeforeViewSwitch(object NewView, ref bool Cancel);
        void Deactivate();
        void SelectionChange();
        void Close();
        void BeforeMaximize(ref bool Cancel);
        void BeforeMinimize(ref bool Cancel);
        void BeforeMove(ref bool Cancel);
        void BeforeSize(ref bool Cancel);
        void BeforeItemCopy(ref bool Cancel);
        void BeforeItemCut(ref bool Cancel);
        void BeforeItemPaste(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel);
    }

    /// <summary>
    /// Empty as well; in Outlook it declares the events of ExplorerEvents_10, from Activate through
    /// BeforeItemPaste.
    /// </summary>
    public interface ExplorerEvents_10_Event
    {
    }

    public delegate void ExplorerEvents_10_ActivateEventHandler();
    public delegate void ExplorerEvents_10_FolderSwitchEventHandler();
    public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);
    public delegate void ExplorerEvents_10_ViewSwitchEventHandler();
    public delegate void ExplorerEvents_10_BeforeViewSwitchEventHandler(object NewView, ref bool Cancel);
    public delegate void ExplorerEvents_10_DeactivateEventHandler();
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void ExplorerEvents_10_CloseEventHandler();
    public delegate void ExplorerEvents_10_BeforeMaximizeEventHandler(ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeMinimizeEventHandler(ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeMoveEventHandler(ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeSizeEventHandler(ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeItemCopyEventHandler(ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeItemCutEventHandler(ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeItemPasteEventHandler(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel);

    // Items
    public interface ItemEvents_10
    {
        void Open(ref bool Cancel);
        void CustomAction(object Action, object Response, ref bool Cancel);
        void CustomPropertyChange(string Name);
        void Forward(object Forward, ref bool Cancel);
        void Close(ref bool Cancel);
        void PropertyChange(string Name);
        void Read();
        void Reply(object Response, ref bool Cancel);
        void ReplyAll(object Response, ref bool Cancel);
        void Send(ref bool Cancel);
        void Write(ref bool Cancel);
        void BeforeCheckNames(ref bool Cancel);
        void AttachmentAdd(Attachment Attachment);
        void AttachmentRead(Attachment Attachment);
        void BeforeAttachmentSave(Attachment Attachment, ref bool Cancel);
        void BeforeDelete(object Item, ref bool Cancel);
    }

    public interface ItemEvents_10_Event
    {
        event ItemEvents_10_OpenEventHandler Open;
        event ItemEvents_10_CustomActionEventHandler CustomAction;
        event ItemEvents_10_CustomPropertyChangeEventHandler CustomPropertyChange;
        event ItemEvents_10_ForwardEventHandler Forward;
        event ItemEvents_10_CloseEventHandler Close;
        event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
        event ItemEvents_10_ReadEventHandler Read;
        event ItemEvents_10_ReplyEventHandler Reply;
        event ItemEvents_10_ReplyAllEventHandler ReplyAll;
        event ItemEvents_10_SendEventHandler Send;
        event ItemEvents_10_WriteEventHandler Write;
        event ItemEvents_10_BeforeCheckNamesEventHandler BeforeCheckNames;
        event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd;
        event ItemEvents_10_AttachmentReadEventHandler AttachmentRead;
        event ItemEvents_10_BeforeAttachmentSaveEventHandler BeforeAttachmentSave;
        event ItemEvents_10_BeforeDeleteEventHandler BeforeDelete;
    }

    public delegate void ItemEvents_10_OpenEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_CustomActionEventHandler(object Action, object Response, ref bool Cancel);
    public delegate void ItemEvents_10_CustomPropertyChangeEventHandler(string Name);
    public delegate void ItemEvents_10_ForwardEventHandler(object Forward, ref bool Cancel);
    public delegate void ItemEvents_10_CloseEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
    public delegate void ItemEvents_10_ReadEventHandler();
    public delegate void ItemEvents_10_ReplyEventHandler(object Response, ref bool Cancel);
    public delegate void ItemEvents_10_ReplyAllEventHandler(object Response, ref bool Cancel);
    public delegate void ItemEvents_10_SendEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_BeforeCheckNamesEventHandler(ref bool Cancel);
    public delegate void ItemEvents_10_AttachmentAddEventHandler(Attachment Attachment);
    public delegate void ItemEvents_10_AttachmentReadEventHandler(Attachment Attachment);
    public delegate void ItemEvents_10_BeforeAttachmentSaveEventHandler(Attachment Attachment, ref bool Cancel);
    public delegate void ItemEvents_10_BeforeDeleteEventHandler(object Item, ref bool Cancel);

    // NameSpace
    public interface NameSpaceEvents
    {
        void OptionsPagesAdd(PropertyPages Pages, MAPIFolder Folder);
    }

    public interface NameSpaceEvents_Event
    {
        event NameSpaceEvents_OptionsPagesAddEventHandler OptionsPagesAdd;
    }

    public delegate void NameSpaceEvents_OptionsPagesAddEventHandler(PropertyPages Pages, MAPIFolder Folder);
}
