namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// The column and list-item key names the export-to-production screen (FormExportProductionManager) reads its
    /// subcontracting links by (the rows of 030's WsLink_Factory.GetLinkSubContractForMEF, a select * of the view
    /// LinkSubContractMefView) and names its list items' sub-items with. The class is in no part (another version's);
    /// written from its one caller. The link columns are this tree's link column names (LNK_ID, LNK_NAM, LNK_DIR, LNK_DES),
    /// the workstation ones this tree's WS_ID/WS_NAM, the company CPY_ID, the nesting NST_ID; the two the tree names
    /// nowhere are their own names (chosen).
    /// </summary>
    internal static class VariableResources
    {
        public const string Nst_ID = "NST_ID";
        public const string Lnk_ID = "LNK_ID";
        public const string Lnk_NAM = "LNK_NAM";
        public const string Lnk_DIR = "LNK_DIR";
        public const string Lnk_Designation = "LNK_DES";
        public const string Wrk_ID = "WS_ID";
        public const string Wrk_NAM = "WS_NAM";
        public const string CPY_ID = "CPY_ID";
        public const string ISO_ISO_ID = "ISO_ISO_ID"; // chosen
        public const string Fja_ID = "FJA_ID"; // chosen
    }
}
