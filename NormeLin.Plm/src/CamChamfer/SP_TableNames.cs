namespace NormeLin.Plm.CamChamfer
{
    // Table names the CAM tables map to; CamChamfer_Table's summary names CAM_CHAMFER.
    internal static class SP_TableNames
    {
        public const string CAM_CHAMFER = "CAM_CHAMFER";
    }
}
