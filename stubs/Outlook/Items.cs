// Stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook): Outlook is a host program
// that can't be had here. The item types hold what the program reads; the store (Store.cs) fills them
// by property name, and an unset date is Outlook's "none" date, 01.01.4501.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class MailItem
    {
        private readonly Attachments _attachments = new Attachments();

        public DateTime LastModificationTime { get; set; } = Store.NoDate;
        public string SenderName { get; set; } = "";
        public string To { get; set; } = "";
        public string CC { get; set; } = "";
        public string Subject { get; set; } = "";
        public DateTime ReceivedTime { get; set; } = Store.NoDate;
        public OlSensitivity Sensitivity { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public string Body { get; set; } = "";

        public Attachments Attachments
        {
            get { return _attachments; }
        }

        // Appends the mail to the store's sent folder.
        public void Send()
        {
            // Outlook hands a sent mail to its transport for delivery. Here nothing is delivered:
            // the mail goes into the store file at once, with SenderName and both times
            // overwritten by the store.
            Store.AddToSentFolder(this);
        }
    }

    public class ContactItem
    {
        public DateTime LastModificationTime { get; set; } = Store.NoDate;
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string Email1Address { get; set; } = "";
        public string HomeTelephoneNumber { get; set; } = "";
        public string BusinessTelephoneNumber { get; set; } = "";
        public string BusinessFaxNumber { get; set; } = "";
        public string MobileTelephoneNumber { get; set; } = "";
        public string WebPage { get; set; } = "";
        public string BusinessAddress { get; set; } = "";
        public string HomeAddress { get; set; } = "";
        public OlSensitivity Sensitivity { get; set; }
    }

    public class AppointmentItem
    {
        private readonly Recipients _recipients = new Recipients();

        public DateTime LastModificationTime { get; set; } = Store.NoDate;
        public string Subject { get; set; } = "";
        public string Location { get; set; } = "";
        public DateTime Start { get; set; } = Store.NoDate;
        public DateTime End { get; set; } = Store.NoDate;
        public bool AllDayEvent { get; set; }
        public string Organizer { get; set; } = "";
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public OlSensitivity Sensitivity { get; set; }
        public string Body { get; set; } = "";

        // Minutes between start and end.
        public int Duration
        {
            // Read-only here, unlike Outlook, where setting Duration moves End. The cast drops
            // partial minutes, so 90.5 minutes give 90.
            get { return (int)(End - Start).TotalMinutes; }
        }

        public Recipients Recipients
        {
            get { return _recipients; }
        }

        internal RecurrencePattern RecurrencePattern { get; set; }

        public bool IsRecurring
        {
            get { return RecurrencePattern != null; }
        }

        public RecurrencePattern GetRecurrencePattern()
        {
            // Gives null for a non-recurring appointment, unlike Outlook, which then returns a new
            // empty pattern.
            return RecurrencePattern;
        }
    }

    public class TaskItem
    {
        public DateTime LastModificationTime { get; set; } = Store.NoDate;
        public string Subject { get; set; } = "";
        public DateTime StartDate { get; set; } = Store.NoDate;
        public DateTime DueDate { get; set; } = Store.NoDate;
        public OlTaskStatus Status { get; set; }
        public OlSensitivity Sensitivity { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public string Body { get; set; } = "";
    }

    public class NoteItem
    {
        public DateTime LastModificationTime { get; set; } = Store.NoDate;
        public DateTime CreationTime { get; set; } = Store.NoDate;
        public string Categories { get; set; } = "";
        public string Body { get; set; } = "";

        // As in Outlook, a note's subject is the first line of its text.
        public string Subject
        {
            get { return new StringReader(Body).ReadLine() ?? ""; }
        }
    }

    public class Recipients : IEnumerable
    {
        internal readonly List<Recipient> List = new List<Recipient>();

        public int Count
        {
            get { return List.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class Recipient
    {
        public string Name { get; set; } = "";
        public string Address { get; set; } = "";
        public int Type { get; set; } = (int)OlMeetingRecipientType.olRequired;
    }

    public class RecurrencePattern
    {
        public DateTime PatternStartDate { get; set; } = Store.NoDate;
        public DateTime PatternEndDate { get; set; } = Store.NoDate;
        public OlRecurrenceType RecurrenceType { get; set; }
        public int MonthOfYear { get; set; }
        public int DayOfMonth { get; set; }
        public OlDaysOfWeek DayOfWeekMask { get; set; }
        public bool NoEndDate { get; set; }
        public DateTime EndTime { get; set; } = Store.NoDate;
        public int Interval { get; set; } = 1;
        public int Occurrences { get; set; }
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<Attachment> List = new List<Attachment>();

        public int Count
        {
            get { return List.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        // Source is the path of the file; its content is taken in at once, as Outlook does.
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            // Type, Position and DisplayName are ignored here, though Outlook uses them. A Source
            // that is not a string, such as an Outlook item, which Outlook accepts, throws
            // InvalidCastException here.
            string path = (string)Source;
            Attachment attachment = new Attachment { FileName = Path.GetFileName(path), Content = File.ReadAllBytes(path) };
            List.Add(attachment);
            return attachment;
        }
    }

    public class Attachment
    {
        public string FileName { get; set; } = "";
        internal byte[] Content { get; set; }
    }
}
