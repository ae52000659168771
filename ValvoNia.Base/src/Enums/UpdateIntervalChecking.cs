namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Never is 0, the default.
    /// </summary>
    public enum UpdateIntervalChecking
    {
        Never = 0,
        Weekly,
        Monthly,
        // Other-version members that Jalvavel.Forms.Base's local settings screen (112) offers; own values (chosen).
        Everyday = 3,
        Everytime = 4
    }
}
