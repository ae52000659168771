namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// Which program a debug command line asks for.
    /// </summary>
    public enum DebugProgram
    {
        None,
        Plm,
        WorkshopAssistant,
        // Other-version programs that Jalvavel.Win32's Program (185) restarts in debug mode; own values (chosen).
        SOLROZO,
        SOLROZO_TUBE
    }
}
