namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Kind of a progress message.
    /// </summary>
    public enum ProgressArgType
    {
        Info,
        Warning,
        Error,
        Message,
        Data,
        InitProgressBar
    }
}
