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
