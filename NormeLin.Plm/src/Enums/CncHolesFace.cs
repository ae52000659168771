namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// NotManaged is 0 and is the default.
    /// </summary>
    public enum CncHolesFace
    {
        NotManaged,
        TopFlange,
        BottomFlange,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Undefined = 3,
    }
}
