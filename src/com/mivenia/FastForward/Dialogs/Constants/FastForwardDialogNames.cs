namespace com.mivenia.FastForward.Dialogs.Constants
{
    /// <summary>
    /// The business objects (wizards) and pages of FastForward that the steps ask about.
    /// </summary>
    public class FastForwardDialogNames
    {
        public enum FastForwardDialog
        {
            Termin,
            Serientermin,
            Kontakt,
            Notiz,
            Email,
            Aufgabe,
            Batch,
            Status,
            Vorgangsperiode,
            Aufgabenstatus
        }
    }

    /// <summary>
    /// Activity titles of the info panel, passed to ControlInfo; they are resource keys.
    /// </summary>
    public class ActivityMonitorTitles
    {
        public const string DialogLoaded = "DialogLoaded";
        public const string VorgaengerDialogloaded = "VorgaengerDialogloaded";
    }
}
