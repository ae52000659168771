namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Notch modes of a bar (BAR_NOTCH) that CheckItemsQtyUnitaire names. UpdateNotchAuto tests the same pair as BAR_NOTCH 2 or 3;
    /// which of the two is punching and which drilling is chosen.
    /// </summary>
    public enum BAR_NOTCH_CODE
    {
        Punching = 2,
        Drilling = 3
    }
}
