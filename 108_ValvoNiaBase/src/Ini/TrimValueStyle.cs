namespace ValvoNia.Base.Ini
{
    /// <summary>
    /// How IniFile trims the values it reads: not at all, both sides, or the right side only.
    /// </summary>
    public enum TrimValueStyle
    {
        Trim,
        TrimRight,
        NONE
    }
}
