namespace NormeLin.Plm.OptimizeCuttingView.RefersToDrararo.Const.Nesting.Tools
{
    /// <summary>
    /// Columns of the workstation hole-tool table (WSHOLE_PARAMSET) that CreateNewHoleToolFromDictionary reads under
    /// the names of another version; WsParamGetter and the callers (persoID = MAT_ID, thickness ranges) pin each.
    /// </summary>
    internal static class TableToolsZ
    {
        public const string ToolType = "WSH_TYP";
        public const string ID = "MAT_ID";
        public const string DevFlangTolOver = "WSH_MIN";
        public const string MaxIdoneity = "WSH_MAX";
        public const string D = "WSH_DIA";
        public const string MinFlangeHeight = "WSH_E_MIN";
        public const string MaxFlangeHeight = "WSH_E_MAX";
    }
}
