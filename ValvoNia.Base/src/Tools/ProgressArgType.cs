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
        Text,
        // Other-version members that 082's NewProductionTreeHelper reports with (its layout steps, the project check's warnings and errors); own values (chosen).
        WidthPixel,
        PbExWarning,
        PbExError
    }
}
