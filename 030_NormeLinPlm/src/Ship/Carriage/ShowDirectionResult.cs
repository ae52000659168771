namespace NormeLin.Plm.Ship.Carriage
{
    public enum ShowDirectionResult
    {
        Success,
        MissingCompanyAddress,
        MissingShipmentAddress,
        Undefined,
        // (s33, shp) other-version member: 053's main shipping manager shows a message for it (no carriage); own value (chosen).
        EmptyCarriage
    }
}
