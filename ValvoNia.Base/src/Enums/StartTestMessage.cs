namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// There is no zero member, so default(StartTestMessage) matches no name. Macro is 2.
    /// </summary>
    public enum StartTestMessage
    {
        SawingMacro = 1,
        Macro,
        // Other-version member the PLM main window (184's SelbeRelPlm) tests (a macro file problem); own value (chosen).
        MacroFiles = 3
    }
}
