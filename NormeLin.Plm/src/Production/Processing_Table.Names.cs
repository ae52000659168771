namespace NormeLin.Plm.Production
{
    // The column and relation names the production entities (pieces of another version) read processing rows by;
    // each column constant holds its own name.
    public partial class Processing_Table
    {
        public const string PCS_ID = "PCS_ID";
        public const string PDE_ID = "PDE_ID";
        public const string cPCS_ID = "PCS_ID";
        public const string cPCS_ID_SRC = "PCS_ID_SRC";
        public const string IDX_PCS_ID = "PCS_ID";
        // The foreign version's name of the MEF column (Proct_Mec_Id) that Processing_Factory's barcode query filters on.
        public const string Proct_Mec_Id = "Proct_Mec_Id";

        public static class Relations
        {
            // The processing-to-source relation whose child rows carry PCS_ID and PCS_ID_SRC (chosen: the name
            // ProcessProductionManager reads it by); the child direction has no name in the tree (chosen).
            public const string PCS_ID_PARENT = "ProcessingProcessingSrc";
            public const string PCS_ID_CHILD = "ProcessingProcessingSrcChild";
        }
    }

    public partial class Processing_Src_Table
    {
        public const string cPCS_ID = "PCS_ID";
        public const string cPCS_ID_SRC = "PCS_ID_SRC";
        public const string cPSS_QTY = "PSS_QTY";
        public const string IDX_PCS_ID = "PCS_ID";
    }

    /// <summary>
    /// Table and column names that Processing_Src_Factory, Processing_Src_Row and Processing_Tooling_Table (another
    /// version) write into their SQL and read their rows by. Each column holds its own name; a table name that nothing
    /// in the tree shows is marked chosen.
    /// </summary>
    public static class PCS_ProcessingSrc
    {
        // The table the Processing_Src rows come from (SELECT [PCS].*): Processing_Src_Table's own name.
        public static readonly string TABLE_NAME = lm.iwe(1213523);
        public const string PCS_ID = "PCS_ID";
    }

    public static class PSS_ProcessingSrcSlab
    {
        public const string TABLE_NAME = "PROCESSING_SRC_SLAB"; // chosen
        public const string PCS_ID_SRC = "PCS_ID_SRC";
        public const string PSS_QTY = "PSS_QTY";
    }

    public static class PTO_ProcessingTooling
    {
        // The table Processing_Tooling_Factory reads (FROM dbo.PROCESSING_TOOLING).
        public const string TABLE_NAME = "PROCESSING_TOOLING";
        public const string PCS_ID = "PCS_ID";
        public const string TOL_ID = "TOL_ID";
        public const string PTO_QTY = "PTO_QTY";
        public const string PTO_COMPLETE = "PTO_COMPLETE";
        public const string PTO_CHECKED = "PTO_CHECKED";
        public const string PTO_OLDOFFSET = "PTO_OLDOFFSET";
        public const string PTO_NEWOFFSET = "PTO_NEWOFFSET";
    }

    public static class TOL_Tool_Description { public const string TOL_ID = "TOL_ID"; }
    public static class SchedulingTableDesc { public const string PCS_ID = "PCS_ID"; public const string TOL_ID = "TOL_ID"; }
    public static class Processing_Cst { public const string PCS_ID = "PCS_ID"; }
    public static class Processing_Tooling_Cst { public const string TOL_ID = "TOL_ID"; }

    public static class PCS_Processing { public const string TABLE_NAME = "PROCESSING"; } // chosen: the FROM PROCESSING of the tree's queries
    public static class MEF_MecaFile { public const string TABLE_NAME = "MEF"; } // chosen: the FROM MEF of the tree's queries
    public static class MAS_Material { public const string TABLE_NAME = "MAS_MATERIAL"; } // chosen
    public static class MFO_MachiningFile { public const string TABLE_NAME = "MFO_MACHININGFILE"; } // chosen
    public static class SO3_ScheduleOrder { public const string TABLE_NAME = "SO3_SCHEDULEORDER"; } // chosen
    public static class BDL_BL_Detail { public const string TABLE_NAME = "BDL_BL_DETAIL"; } // chosen
    public static class BDP_BL_ParentChild { public const string TABLE_NAME = "BDP_BL_PARENTCHILD"; } // chosen
}
