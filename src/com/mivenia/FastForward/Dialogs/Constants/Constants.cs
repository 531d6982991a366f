namespace com.mivenia.FastForward.Dialogs.Constants
{
    /// <summary>
    /// Definition file with all FastForward event names.
    /// </summary>
    public class FastForwardEventNames
    {
        public const string Click = "Click";
    }
}

namespace com.mivenia.FastForward.Dialogs.Constants
{
    /// <summary>
    /// Status bar texts of the batch export; they are label keys (each value is its member name).
    /// </summary>
    public class StatusbarMessages
    {
        public const string BatchExportActive = "BatchExportActive";
        public const string BatchExportInActive = "BatchExportInActive";
        public const string BatchExportRunning = "BatchExportRunning";
        public const string ErrorMessage = "ErrorMessage";
    }

    /// <summary>
    /// Titles and texts of message boxes; they are label keys.
    /// </summary>
    public class Messageboxes
    {
        public class Title
        {
            public const string BatchExportError = "Title_BatchExportError";
        }

        public class Message
        {
            public const string BatchExportError = "Message_BatchExportError";
        }
    }

    /// <summary>
    /// Group box and label titles of the batch status page; they are label keys (each value is its member name).
    /// </summary>
    public class GroupBoxTitles
    {
        public const string TaskStatus = "TaskStatus";
        public const string TaskStatusStatus = "TaskStatusStatus";
        public const string TaskStatusAnzahlLaeufe = "TaskStatusAnzahlLaeufe";
        public const string TaskStatusExportierteAufgaben = "TaskStatusExportierteAufgaben";
        public const string TaskStatusExportierteEmails = "TaskStatusExportierteEmails";
        public const string TaskStatusExportierteKontakte = "TaskStatusExportierteKontakte";
        public const string TaskStatusExportierteNotizen = "TaskStatusExportierteNotizen";
        public const string TaskStatusExportierteSerientermine = "TaskStatusExportierteSerientermine";
        public const string TaskStatusExportierteTermine = "TaskStatusExportierteTermine";
    }
}
