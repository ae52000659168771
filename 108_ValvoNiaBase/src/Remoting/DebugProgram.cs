namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// Which program a debug command line asks for.
    /// </summary>
    public enum DebugProgram
    {
        None,
        Plm,
        WorkshopAssistant
    }
}
