namespace NormeLin.Plm.GrpTool
{
    public partial class GrpTool_Table
    {
        /// <summary>
        /// The sources GrpTool_Factory reads through GetSPById/GetSPAll (a table and the column it filters on) and
        /// GetSPTableEtDataAdapter (a command text). The table name GRP_TOOL is chosen after the GRP_FAB_GRP_TOOL
        /// relation that Part_Row reads; the flags follow TestGrpToolForUsi (1 required, 2 forbidden).
        /// </summary>
        public static class DescriptionSP
        {
            public const string FctGetAll = "GRP_TOOL";
            public const string FctGetByGrpId = "GRP_TOOL";
            public const string ParamGetByGrpId = DescriptionFields.GRP_ID;
            public const string FctGetByTolId = "GRP_TOOL";
            public const string ParamGetByTolId = DescriptionFields.TOL_ID;
            public const string FctGetObligatoire = "SELECT * FROM GRP_TOOL WHERE GTO_FLG = 1";
            public const string FctGetInterdit = "SELECT * FROM GRP_TOOL WHERE GTO_FLG = 2";
        }

        /// <summary>The column names of GRP_TOOL, as GrpTool_Row reads them.</summary>
        public static class DescriptionFields
        {
            public const string GRP_ID = "GRP_ID";
            public const string TOL_ID = "TOL_ID";
            public const string GTO_FLG = "GTO_FLG";
        }
    }
}
