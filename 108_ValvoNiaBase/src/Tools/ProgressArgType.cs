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
        InitProgressBar,
        // Other-version member: a plain progress text (079's simulation import); own value (chosen).
        Text
    }
}
