namespace NormeLin.Plm.Subcontracting
{
    /// <summary>
    /// Column names of a subcontracted part row under another version's names; each reads the column of
    /// the row property that the sub item overrides with it (SUP_ID, MEF_NAM, PRF_NAM ...).
    /// </summary>
    internal static class FsSubcontractingPart
    {
        public const string SupId = "SUP_ID";
        public const string EquipmentName = "MEF_NAM";
        public const string ProfileName = "PRF_NAM";
        public const string MaterialName = "MAT_NAM";
        public const string CompositionName = "COM_NAM";
        public const string DesignationName = "DWG_NAM";
        public const string AssemblyName = "ASS_NAM";
        public const string PieceName = "PCE_NAM";
        public const string ToolingId = "TOL_ID";
        public const string ToolingName = "TOL_NAM";
        public const string CarName = "CAR_NAM";
        public const string CarStatus = "CAR_STA";
        public const string CarStatusDate = "CAR_STA_DATE";
        public const string ShipmentName = "SHP_NAM";
        public const string ShipStatus = "SHP_STA";
        public const string ShipmentStatusDate = "SHP_STA_DATE";
    }
}
