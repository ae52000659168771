namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// Parameter names of the nesting detail queries (Nestdet_Factory).
    /// </summary>
    internal static class QueryManager
    {
        // The id list is bound as "NedIdListTable" (AddIntListParameter) and read as this table-valued parameter.
        public const string NedIdListTableName = "@NedIdListTable";
        // The profile thickness tolerance; named after itself (chosen).
        public const string ParamToleranceBeforeThickness = "@ParamToleranceBeforeThickness";
    }
}
