namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Never is 0, the default.
    /// </summary>
    public enum UsiWorkflow
    {
        Never,
        First,
        Second,
        Always,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        NotUseAnywhere = 4,
        NothingSelected = 5,
        UseFirstOnly = 6,
    }
}
