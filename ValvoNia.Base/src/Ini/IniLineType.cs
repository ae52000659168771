namespace ValvoNia.Base.Ini
{
    /// <summary>
    /// What one line of an ini file holds.
    /// </summary>
    public enum IniLineType
    {
        Other,
        Section,
        Key
    }
}
