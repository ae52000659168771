// Written piece (no part holds it), from its caller (053's send-to-production screen marks a bar moved onto a new way with
// RecalcType.bundles_and_bar_production): another build's codes of a bar's BAR_NEED_RECALC column.
namespace NormeLin.Plm.NestBar
{
    /// <summary>The recalculation a bar needs (NestBar_Row.BAR_NEED_RECALC).</summary>
    public enum RecalcType
    {
        /// <summary>Chosen: 1, the code 030 sets on a bar moved onto another cutting workstation and reads back ("BAR_NEED_RECALC=1").</summary>
        bundles_and_bar_production = 1
    }
}
