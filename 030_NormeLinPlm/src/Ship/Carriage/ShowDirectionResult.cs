namespace NormeLin.Plm.Ship.Carriage
{
    public enum ShowDirectionResult
    {
        Success,
        MissingCompanyAddress,
        MissingShipmentAddress,
        Undefined
    }
}
