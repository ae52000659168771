namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Contract is the zero default.
    /// </summary>
    public enum TopLevel
    {
        Contract = 0,
        Phase = 1,
        Mef = 2
    }
}
