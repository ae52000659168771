namespace NormeLin.Plm.Ship.Carriage
{
    public enum ShowDirectionResult
    {
        Success,
        MissingCompanyAddress,
        MissingShipmentAddress,
        Undefined,
        // Other-version member: 053's main shipping manager shows a message for it (no carriage); own value (chosen).
        EmptyCarriage
    }
}
