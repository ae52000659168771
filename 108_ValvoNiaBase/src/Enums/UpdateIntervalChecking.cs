namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Never is 0, the default.
    /// </summary>
    public enum UpdateIntervalChecking
    {
        Never = 0,
        Weekly,
        Monthly
    }
}
