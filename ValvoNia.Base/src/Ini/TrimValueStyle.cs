namespace ValvoNia.Base.Ini
{
    /// <summary>
    /// How IniFile trims the values it reads: not at all, both sides, or the right side only.
    /// </summary>
    public enum TrimValueStyle
    {
        Trim,
        TrimRight,
        NONE,
        // Other-version member that Jalvavel.Processes.Plm's MinosseProgram (082) opens the robot's ReserveRC file with; own value (chosen).
        Login,
        // Other-version member that Jalvavel.Processes.Plm's TimeEmulationProcess2 (082) reads its ini file with; own value (chosen).
        Both,
        // Other-version member that 116's DSTV import screen reads its nomenclature format file with; own value (chosen).
        OnlySurroundingQuotes
    }
}
