// Stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook): Outlook is a host program
// that can't be had here. Its data lives in one XML store file that a run names:
//   FASTFORWARD_OUTLOOK_STORE = path of the file; unset, OutlookStore.xml beside the program.
// Format: <OutlookStore>
//           <CurrentUser><Name>..</Name><Address>..</Address></CurrentUser>
//           <Folder Type="olFolderInbox"> <MailItem><Subject>..</Subject>..</MailItem> .. </Folder>
//           ..
//         </OutlookStore>
// Each item element is named after its type (MailItem, ContactItem, AppointmentItem, TaskItem, NoteItem),
// each child after a property; dates are ISO 8601, enums by name or number. An AppointmentItem with a
// <RecurrencePattern> child is recurring; <Recipients> holds <Recipient> elements, <Attachments>
// <Attachment> elements. The store is read afresh on each folder request; a sent mail is appended to
// the olFolderSentMail folder and the file is written back.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    internal static class Store
    {
        public const string PathVariable = "FASTFORWARD_OUTLOOK_STORE";

        // Outlook's value for "no date".
        public static readonly DateTime NoDate = new DateTime(4501, 1, 1);

        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly object _lock = new object();

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PathVariable);
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookStore.xml") : path;
            }
        }

        public static XDocument Load()
        {
            lock (_lock)
            {
                return XDocument.Load(FilePath);
            }
        }

        public static Recipient CurrentUser(XDocument store)
        {
            XElement user = store.Root.Element("CurrentUser");
            return user == null ? new Recipient() : (Recipient)Fill(new Recipient(), user);
        }

        public static Items ReadFolder(OlDefaultFolders type)
        {
            Items items = new Items();
            XElement folder = Folder(Load(), type);
            if (folder != null)
            {
                foreach (XElement e in folder.Elements())
                {
                    Type itemType = typeof(Store).Assembly.GetType(typeof(Store).Namespace + "." + e.Name.LocalName);
                    if (itemType == null || !itemType.Name.EndsWith("Item"))
                        throw new InvalidDataException("Outlook store " + FilePath + ": unknown item " + e.Name.LocalName);
                    items.List.Add(Fill(Activator.CreateInstance(itemType), e));
                }
            }
            return items;
        }

        public static void AddToSentFolder(MailItem mail)
        {
            lock (_lock)
            {
                XDocument store = Load();
                mail.SenderName = CurrentUser(store).Name;
                mail.ReceivedTime = mail.LastModificationTime = DateTime.Now;
                XElement folder = Folder(store, OlDefaultFolders.olFolderSentMail);
                if (folder == null)
                {
                    folder = new XElement("Folder", new XAttribute("Type", OlDefaultFolders.olFolderSentMail.ToString()));
                    store.Root.Add(folder);
                }
                folder.Add(ToElement(mail));
                store.Save(FilePath);
            }
        }

        private static XElement Folder(XDocument store, OlDefaultFolders type)
        {
            return store.Root.Elements("Folder").FirstOrDefault(f =>
                (OlDefaultFolders)Enum.Parse(typeof(OlDefaultFolders), (string)f.Attribute("Type")) == type);
        }

        // Sets each property named by a child element from the element's text.
        private static object Fill(object target, XElement e)
        {
            foreach (XElement child in e.Elements())
            {
                PropertyInfo p = target.GetType().GetProperty(child.Name.LocalName, Members);
                if (p == null || (!p.CanWrite && !typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
                    throw new InvalidDataException("Outlook store " + FilePath + ": " + e.Name.LocalName + " has no settable " + child.Name.LocalName);
                if (p.PropertyType == typeof(Recipients))
                    foreach (XElement x in child.Elements())
                        ((Recipients)p.GetValue(target, null)).List.Add((Recipient)Fill(new Recipient(), x));
                else if (p.PropertyType == typeof(Attachments))
                    foreach (XElement x in child.Elements())
                        ((Attachments)p.GetValue(target, null)).List.Add((Attachment)Fill(new Attachment(), x));
                else if (p.PropertyType == typeof(RecurrencePattern))
                    p.SetValue(target, Fill(new RecurrencePattern(), child), null);
                else
                    p.SetValue(target, Parse(p.PropertyType, child.Value), null);
            }
            return target;
        }

        private static object Parse(Type type, string text)
        {
            if (type == typeof(string))
                return text;
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(byte[]))
                return Convert.FromBase64String(text);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static XElement ToElement(object item)
        {
            XElement e = new XElement(item.GetType().Name);
            foreach (PropertyInfo p in item.GetType().GetProperties(Members))
            {
                object value = p.GetValue(item, null);
                if (value is Recipients || value is Attachments)
                    e.Add(new XElement(p.Name, ((IEnumerable)value).Cast<object>().Select(ToElement)));
                else if (p.CanWrite && value != null)
                    e.Add(new XElement(p.Name, Format(value)));
            }
            return e;
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
