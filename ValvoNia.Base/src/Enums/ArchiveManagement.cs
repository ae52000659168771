namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// NotAvailable (-1) is kept apart from Available, which is present but switched off.
    /// </summary>
    public enum ArchiveManagement
    {
        NotAvailable = -1,
        Available = 0,
        Enabled = 1,
        // The names the setup assistant uses for archiving switched on (kept plain or encrypted).
        PlainCollect = Enabled,
        EncryCollect = Enabled,
        // Other-version mode under which 082's message checkers (MessageCheckers) also count the download services; own value (chosen).
        VPLManager = 2,
        // Other-version mode: archiving at part level, under which the affair screen offers its archive button; own value (chosen).
        PartArchiving = 3
    }
}
