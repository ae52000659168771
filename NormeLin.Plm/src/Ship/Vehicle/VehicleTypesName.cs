namespace NormeLin.Plm.Ship.Vehicle
{
    /// <summary>
    /// Vehicle types (VHC_TYP). The vehicle query of Vehicle_Factory writes its type as the literal 1;
    /// the tractor's value is shown nowhere (chosen).
    /// </summary>
    public enum VehicleTypesName
    {
        Tracteur = 2
    }
}
