namespace com.mivenia.FastForward.DTO
{
    /// <summary>
    /// Raised when the batch export starts (true) or ends (false).
    /// </summary>
    public delegate void BatchActivityChangedEvent(bool bActiv);
}
