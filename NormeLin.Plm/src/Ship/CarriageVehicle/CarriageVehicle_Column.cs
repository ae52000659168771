namespace NormeLin.Plm.Ship.CarriageVehicle
{
    /// <summary>
    /// Columns of the carriage-vehicle link rows; each is the name of the same spelling.
    /// </summary>
    internal static class CarriageVehicle_Column
    {
        public const string CAR_ID = "CAR_ID";
        public const string VHC_ID = "VHC_ID";
        public const string DATEC = "DATEC";
        public const string DATEM = "DATEM";
    }
}
