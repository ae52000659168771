namespace NormeLin.Plm.Ship.VehicleClass
{
    /// <summary>
    /// Vehicle-class columns that the carriage vehicle rows read; each is the name of the same spelling.
    /// </summary>
    internal static class VehicleClass_Column
    {
        public const string VHC_CLS_NAM = "VHC_CLS_NAM";
    }
}
