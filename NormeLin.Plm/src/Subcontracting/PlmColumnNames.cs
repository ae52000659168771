namespace NormeLin.Plm.Subcontracting
{
    /// <summary>
    /// Project and part column names of another version that SubcontractingPart_Table groups by. The
    /// supplier is the SUP_ID column that the factory selects; nothing shows the others, so each is named
    /// after itself (chosen).
    /// </summary>
    internal static class PlmColumnNames
    {
        public const string SupplierId = "SUP_ID";
        public const string PartId = "PartId";
        public const string PartName = "PartName";
        public const string ProjektName = "ProjektName";
        public const string ProjektNr = "ProjektNr";
        public const string ProjektNummerCode = "ProjektNummerCode";
        public const string ZeichnungDescript = "ZeichnungDescript";
    }
}
