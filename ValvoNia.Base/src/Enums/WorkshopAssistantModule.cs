namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Null is the zero default, meaning no module.
    /// </summary>
    public enum WorkshopAssistantModule
    {
        Null=0,
        Feedback=1,
        Options=2,
        Packaging=3,
        WsActivity=4,
        // Other-version module that 085's options screen never offers as the start module; own value (chosen).
        RunCancel=5,
    }
}
