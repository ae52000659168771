namespace NormeLin.Plm.Assembly
{
    /// <summary>
    /// Column names that Assembly_Row reads from the assembly-category rows and the part rows. The category bounds point at the
    /// ASSEMBLY_CATEGORY columns of the same meaning (Assembly_Category_Table.Description.Fields); the others are named after themselves.
    /// </summary>
    internal static class C
    {
        public const string ASS_CAT_ID = "ASS_CAT_ID";
        public const string ASS_CAT_MIN_LEN = "ASS_CAT_LEN_MIN";
        public const string ASS_CAT_MAX_LEN = "ASS_CAT_LEN_MAX";
        public const string ASS_CAT_MIN_DEP = "ASS_CAT_DEPTH_MIN";
        public const string ASS_CAT_MAX_DEP = "ASS_CAT_DEPTH_MAX";
        public const string ASS_CAT_MIN_WDT = "ASS_CAT_WIDTH_MIN";
        public const string ASS_CAT_MAX_WDT = "ASS_CAT_WIDTH_MAX";
        public const string ASS_CAT_MAX_WEIGHT = "ASS_CAT_WEIGHT_MAX";
        public const string ASS_CAT_MAX_PCE_WEIGHT = "ASS_CAT_ELT_WEIGHT_MAX";
        public const string ASS_CAT_FOLD = "ASS_CAT_FOLD"; // chosen: no category column of this version names folding
        public const string PCE_ID = "PCE_ID";
        public const string PCE_QTY = "PCE_QTY";
        public const string PCE_WEIGHT = "PCE_WEIGHT";
        public const string PRF_MIN_WIDTH = "PRF_MIN_WIDTH"; // chosen: read with the pattern table's name as prefix
        public const string PRF_MAX_WIDTH = "PRF_MAX_WIDTH"; // chosen: read with the pattern table's name as prefix
    }

    /// <summary>
    /// Table and relation names of Assembly_Table.DsAssemblyCategory that Assembly_Row reads: the category table
    /// (ASSEMBLY_CATEGORY) and its relations to the master patterns ("ASSEMBLY_CATEGORY") and part patterns ("ASSEMBLY_PART").
    /// </summary>
    internal static class ConstTable
    {
        public const string ASSEMBLY_PACK = "ASSEMBLY_CATEGORY";
        public const string REL_ASSEMBLY_PACK_MASTER = "ASSEMBLY_CATEGORY";
        public const string REL_ASSEMBLY_PACK_PART = "ASSEMBLY_PART";
    }
}
