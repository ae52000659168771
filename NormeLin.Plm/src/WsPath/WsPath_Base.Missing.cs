namespace NormeLin.Plm.WsPath
{
    /// <summary>
    /// Column names of another version's workstation connections that 053's template selection dialog
    /// (SelectTemplateFormManager) reads from the rows of WsPath_Factory.GetWspIdWs1NamWs2NamWspPrmByCpyId; no part
    /// holds this class or gives their values: each is the column's name (chosen).
    /// </summary>
    public static class WsPath_Base
    {
        /// <summary>The connection's file column (the bytes the dialog hands on as a stream).</summary>
        public const string WSPATH_FIL = "WSPATH_FIL";

        /// <summary>The connection's end workstation column (rows at the current workstation are hidden).</summary>
        public const string WSPIDWS2 = "WSPIDWS2";

        /// <summary>The start workstation's name column.</summary>
        public const string WS1_NAM = "WS1_NAM";

        /// <summary>The end workstation's name column.</summary>
        public const string WS2_NAM = "WS2_NAM";
    }
}
