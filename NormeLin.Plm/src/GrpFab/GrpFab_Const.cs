namespace NormeLin.Plm.GrpFab
{
    /// <summary>
    /// Table, view, column and parameter names of the manufacturing groups that GrpFab_Factory reads (its own SQL reads GrpFab_View
    /// with @CPY_ID and @GRP_NAM; GetSPById takes a column name and adds the '@' itself).
    /// </summary>
    internal static class GrpFab_Const
    {
        public const string TABLE_NAME = "GRPFAB";
        public const string SP_SELECT_VIEW = "GrpFab_View";
        public const string SP_SELECT_BYCPY = "GrpFab_View";
        public const string PK_COLUMN_NAME = GrpFab_Table.Description.Fields.GRP_ID;
        public const string SP_PRM_CPY_ID = "CPY_ID";
        public const string SP_PRM_GRP_NAM = "GRP_NAM";
        // nothing shows these parameters' names: each is named after itself (chosen)
        public const string SP_PRM_UPD_DTE = "UPD_DTE";
        public const string SP_PRM_UPD_WHO = "UPD_WHO";
    }

    /// <summary>
    /// Source column that UpdateAllWsGrpFabForCompany binds its update-date parameter to (AddParameter's
    /// sColumnName overload); nothing shows its name: named after itself (chosen).
    /// </summary>
    internal static class Const
    {
        public const string UPDDTE = "UPDDTE"; // chosen
    }
}
