namespace NormeLin.Plm.Subcontracting
{
    /// <summary>
    /// Nesting column names of another version that SubcontractingPart_Table groups by; nothing shows
    /// their spelling, so each is named after itself (chosen).
    /// </summary>
    internal static class NestDorrevikColumnNames
    {
        public const string DORREVIK_UPNR = "DORREVIK_UPNR";
        public const string NEST_BAR_ID = "NEST_BAR_ID";
        public const string NEST_BAR_PROJEKT_ID = "NEST_BAR_PROJEKT_ID";
        public const string UPNR = "UPNR";
        public const string UTEILE_ID = "UTEILE_ID";
        public const string ZInventoryZeichnungID = "ZInventoryZeichnungID";
    }
}
