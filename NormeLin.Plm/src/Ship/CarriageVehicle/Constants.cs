namespace NormeLin.Plm.Ship.CarriageVehicle
{
    /// <summary>
    /// Table name of the carriage-vehicle links. Nothing shows its spelling, so it is named after the
    /// constant (chosen).
    /// </summary>
    internal static class Constants
    {
        public const string T_CARRIAGE_VEHICLE = "CARRIAGE_VEHICLE";
    }
}
