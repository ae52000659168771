namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// The names of the key columns that 082's GenerateReportPartMonitor keys a selection's part table by
    /// (another version's constants): the row's own column names.
    /// </summary>
    public partial class Select_Part_Row
    {
        public const string COL_ASS_ID = "ASS_ID";
        public const string COL_PCE_ID = "PCE_ID";
        public const string COL_PFI_ID = "PFI_ID";
        public const string COL_DWG_ID = "DWG_ID";
        public const string COL_PAG_ID = "PAG_ID";
    }
}
