namespace NormeLin.Plm.Nesting_Gap
{
    public enum NegStatus
    {
        /// <summary>
        /// Orphan is negative, so it is not built from the forced bits and never combines with
        /// them.
        /// </summary>
        Orphan = -1,
        Unforced = 0x0,
        PartGapForced = 0x2,
        CommonCutForced = 0x4,
        /// <summary>
        /// AllForced equals 0x6, both forced bits set; a value with only one of them is not
        /// AllForced.
        /// </summary>
        AllForced = PartGapForced | CommonCutForced
    }
}
