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
        AllForced = PartGapForced | CommonCutForced,
        // Other-version members that 053's plate nesting gaps screen (FormPlateNestingGapsManager) reads on its gap rows:
        // the schema's forced lengthwise and crosswise gaps (drawn bold) and the row in error (drawn red); own values (chosen).
        GapXForced = 0x8, // chosen
        GapYForced = 0x10, // chosen
        Error = 0x20, // chosen
    }
}
