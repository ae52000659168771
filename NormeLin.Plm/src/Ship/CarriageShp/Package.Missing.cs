namespace NormeLin.Plm.Ship.CarriageShp
{
    /// <summary>
    /// The SHP_PRT value of another version that CarriageShp_Factory filters shipments on;
    /// nothing in the tree shows it: named after itself (chosen).
    /// </summary>
    internal static class Package
    {
        public const string None = "None";
    }
}
