namespace NormeLin.Plm.WsTool
{
    /// <summary>
    /// Column names of another version's workstation toolings that 053's template selection dialog
    /// (SelectTemplateFormManager) reads from the rows of WsTool_Factory.GetWsIdWsNamWsTolPrmByCpyIdAndTolId; no part
    /// holds this class or gives their values: each is the column's name (chosen).
    /// </summary>
    public static class WsTool_Base
    {
        /// <summary>The workstation id column (rows of the current workstation are hidden).</summary>
        public const string WSID = "WSID";

        /// <summary>The name shown in the workstation list.</summary>
        public const string WSTOL_NAM = "WSTOL_NAM";

        /// <summary>The workstation tooling's file column (the bytes the dialog hands on as a stream).</summary>
        public const string WSTOL_FIL = "WSTOL_FIL";
    }
}
