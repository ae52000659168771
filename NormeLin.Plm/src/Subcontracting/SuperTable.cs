namespace NormeLin.Plm.Subcontracting
{
    /// <summary>
    /// Part-number column names of another version that SubcontractingPart_Table groups by; nothing shows
    /// their spelling, so each is named after itself (chosen).
    /// </summary>
    internal static class SuperTable
    {
        public const string PartNumber = "PartNumber";
        public const string Revision = "Revision";
        public const string PartNumberPrefix = "PartNumberPrefix";
    }
}
