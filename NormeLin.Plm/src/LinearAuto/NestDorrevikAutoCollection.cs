using System.Collections.Generic;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// The bar sources of one profile in the automatic linear nesting (ProfileAuto.NestDorrevikAutoCollection).
    /// Written from its callers.
    /// </summary>
    public partial class NestDorrevikAutoCollection : List<NestDorrevikAuto>
    {
        public NestDorrevikAuto FindNestDorrevikAutoByNestDorrevikRow(Neststk_Row row)
            => Find(x => x.Type == NestDorrevikAuto_Type.NestDorrevikRow && ReferenceEquals(x.NeststkRow, row));

        public NestDorrevikAuto FindNestDorrevikAutoByProfileBizLengthRow(ProfileBizLength_Row row)
            => Find(x => ReferenceEquals(x.ProfileBizLengthRow, row));

        public NestDorrevikAuto FindNestDorrevikAutoByOptimizeCuttingViewRow(OptimizeCuttingViewRow row)
            => Find(x => ReferenceEquals(x.OptimizecuttingViewRow, row));

        public bool HaveCommercialLength() => Exists(x => x.Type == NestDorrevikAuto_Type.Longueur_Commerciale);
    }
}
