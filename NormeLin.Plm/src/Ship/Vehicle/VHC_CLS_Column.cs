namespace NormeLin.Plm.Ship.Vehicle
{
    /// <summary>
    /// Vehicle and vehicle-class columns (TBL_VHC_VEHICULE joined with its class) that the carriage
    /// vehicle rows read; each is the name of the same spelling.
    /// </summary>
    internal static class VHC_CLS_Column
    {
        public const string VHC_CLS_ID = "VHC_CLS_ID";
        public const string VHC_NAM = "VHC_NAM";
        public const string VHC_IMM = "VHC_IMM";
        public const string VHC_IMM2 = "VHC_IMM2";
    }
}
