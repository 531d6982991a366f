// Stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook): Outlook is a host program
// that can't be had here. Application, NameSpace and MAPIFolder read the XML store file (see Store.cs).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        public NameSpace GetNamespace(string Type)
        {
            return new NameSpace();
        }

        // Only mail items are created by the program; they go to the sent folder on Send().
        public object CreateItem(OlItemType ItemType)
        {
            return new MailItem();
        }
    }

    public class NameSpace
    {
        public Recipient CurrentUser
        {
            get { return Store.CurrentUser(Store.Load()); }
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return new MAPIFolder(Store.ReadFolder(FolderType));
        }
    }

    public class MAPIFolder
    {
        private readonly Items _items;

        internal MAPIFolder(Items items)
        {
            _items = items;
        }

        public Items Items
        {
            get { return _items; }
        }
    }

    public class Items : IEnumerable
    {
        internal readonly List<object> List = new List<object>();

        public int Count
        {
            get { return List.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
