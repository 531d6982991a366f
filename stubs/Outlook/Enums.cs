// Stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook): Outlook is a host program
// that can't be had here. These are the enums the program uses, with Outlook's documented values.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook's enum also has other folders, such as olFolderDrafts and olFolderOutbox; here only
    /// these six exist.
    /// </summary>
    public enum OlDefaultFolders
    {
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderNotes = 12,
        olFolderTasks = 13
    }

    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlSensitivity
    {
        olNormal = 0,
        olPersonal = 1,
        olPrivate = 2,
        olConfidential = 3
    }

    public enum OlImportance
    {
        olImportanceLow = 0,
        olImportanceNormal = 1,
        olImportanceHigh = 2
    }

    public enum OlTaskStatus
    {
        olTaskNotStarted = 0,
        olTaskInProgress = 1,
        olTaskComplete = 2,
        olTaskWaiting = 3,
        olTaskDeferred = 4
    }

    public enum OlRecurrenceType
    {
        olRecursDaily = 0,
        olRecursWeekly = 1,
        olRecursMonthly = 2,
        olRecursMonthNth = 3,
        olRecursYearly = 5,
        olRecursYearNth = 6
    }

    [Flags]
    public enum OlDaysOfWeek
    {
        olSunday = 1,
        olMonday = 2,
        olTuesday = 4,
        olWednesday = 8,
        olThursday = 16,
        olFriday = 32,
        olSaturday = 64
    }

    public enum OlMeetingRecipientType
    {
        olRequired = 1,
        olOptional = 2
    }
}
