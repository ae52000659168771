/*
 * Mutable holder of hole-tooling settings behind IHoleToolParam: diameter and thickness limits for
 * oxycutting and punching, slot process choices, an undefined-tooling option and a roughness
 * value.
 */
using NormeLin.Plm.WSPARAM;

namespace NormeLin.Plm.Nestdet
{
    public class HoleToolParam : IHoleToolParam
    {
        #region Properties

        public UndefinedHoleTooling UndefinedHoleToolingParam { get; set; }

        public double MinDiamOxycuttingParam { get; set; }

        public double MinDiamPunchingParam { get; set; }

        public double MaxDiamPunchingParam { get; set; }

        public double MaxThicknessPunchingParam { get; set; }

        public SlotProcess SlotProcessParam { get; set; }

        public SlotProcessNibble SlotProcessNibbleParam { get; set; }

        public double RoughnessParam { get; set; }

        #endregion
    }
}
