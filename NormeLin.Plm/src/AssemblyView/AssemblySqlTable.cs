namespace NormeLin.Plm.AssemblyView
{
    /// <summary>
    /// Column and relation names that AssemblyView_Table links its assembly, key-drawing, item and GUID tables with. The assembly
    /// and drawing ids are the ASS_ID and DWG_ID columns that KeyDwg_Item_Table declares; the others are named after themselves (chosen).
    /// </summary>
    internal static class AssemblySqlTable
    {
        public const string DWG_ASS_ID = "ASS_ID";
        public const string DWG_DWG_ID = "DWG_ID";
        public const string DWG_GUID_ID = "DWG_GUID_ID"; // chosen
        public const string DWGI_QTY = "DWGI_QTY"; // chosen
        public const string DWGI_RELATION_NAME = "DWGI_RELATION_NAME"; // chosen: the relation is named here and read back under the same name
    }

    /// <summary>
    /// Column names of the assembly-view rows that AssemblyView_Table reads. ASS_ID is the assembly table's key, DWG_DWG_ID the DWG_ID
    /// column of the key-drawing rows and DWG_FAM_ID the column Assembly_Row reads under that name; the others are named after themselves (chosen).
    /// </summary>
    internal static class AssemblyBase
    {
        public const string ASS_ID = "ASS_ID";
        public const string DWG_DWG_ID = "DWG_ID";
        public const string DWG_FAM_ID = "DWG_FAM_ID";
        public const string DWG_DIM_MAJO = "DWG_DIM_MAJO"; // chosen
        public const string KEYD_PARTTYPE = "KEYD_PARTTYPE"; // chosen
    }

    /// <summary>
    /// Column names of the assembly table that AssemblyView_Table tests for updates; named after themselves (chosen).
    /// </summary>
    internal static class AssemblyTable
    {
        public const string CHK_PROD = "CHK_PROD";
    }
}
