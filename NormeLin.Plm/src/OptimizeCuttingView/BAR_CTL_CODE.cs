namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Control codes of a bar (BAR_CTL) that CheckItemsQtyUnitaire names. BAR_CTL 1 marks a bar cut to length
    /// (IsCutToLength, BundleNestitemCreator); that Sawing is that code is chosen.
    /// </summary>
    public enum BAR_CTL_CODE
    {
        Sawing = 1 // chosen
    }
}
