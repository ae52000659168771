using NormeLin.Base.BundleStock;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// One source of bars for the automatic linear nesting: a stock row, a commercial length, a bundle
    /// of used bars or a bar the user entered (NestDorrevikAuto_Type). Written from its callers
    /// (ProfileAutoCollection fills it, the LinearNestingBarAuto pieces draw bars from it).
    /// </summary>
    public partial class NestDorrevikAuto
    {
        public NestDorrevikAuto(Neststk_Row neststkRow)
        {
            NeststkRow = neststkRow;
        }

        public NestDorrevikAuto(Neststk_Row neststkRow, int priority, Profile_Row profileRow) : this(neststkRow)
        {
            Priority = priority;
            ProfileRow = profileRow;
        }

        /// <summary>A virtual source (commercial length, bundle or manual bar); its row is set afterwards.</summary>
        public NestDorrevikAuto(int priority, Profile_Row profileRow)
        {
            Priority = priority;
            ProfileRow = profileRow;
        }

        public Neststk_Row NeststkRow { get; set; }
        public Profile_Row ProfileRow { get; set; }
        public ProfileBizLength_Row ProfileBizLengthRow { get; set; }
        public BundleStock_Row BundleStockRow { get; set; }
        public OptimizeCuttingViewRow OptimizecuttingViewRow { get; set; }
        /// <summary>The bar a manual entry stands for.</summary>
        public LinearNestingBarAuto LinearNestingBar { get; set; }

        public int Priority { get; set; }
        public int PriorityWarehouse { get; set; }
        /// <summary>Bars already drawn from this source by the nesting.</summary>
        public int QtyUse { get; set; }

        public NestDorrevikAuto_Type Type
        {
            get
            {
                if (OptimizecuttingViewRow != null) return NestDorrevikAuto_Type.Barre_Manuelle;
                if (ProfileBizLengthRow != null) return NestDorrevikAuto_Type.Longueur_Commerciale;
                if (BundleStockRow != null) return NestDorrevikAuto_Type.Bundle_Stock;
                return NestDorrevikAuto_Type.NestDorrevikRow;
            }
        }

        public double Length
        {
            get
            {
                switch (Type)
                {
                    case NestDorrevikAuto_Type.Longueur_Commerciale: return ProfileBizLengthRow.PBL_LEN.ToDouble(0);
                    case NestDorrevikAuto_Type.Bundle_Stock: return BundleStockRow.BDS_LEN.ToDouble(0);
                    case NestDorrevikAuto_Type.Barre_Manuelle:
                        Neststk_Row row = (OptimizecuttingViewRow as OptimizeCutting)?.NestDorrevikRow;
                        return row == null ? 0 : row.NST_LEN.ToDouble(0);
                    default: return NeststkRow == null ? 0 : NeststkRow.NST_LEN.ToDouble(0);
                }
            }
        }

        /// <summary>
        /// Bars left: a stock row holds NST_QTY less NST_USED_QTY (the test ProfileAutoCollection takes
        /// it in by), a bundle BDS_QTY; commercial lengths are bought as needed.
        /// </summary>
        public int RemainingQty
        {
            get
            {
                switch (Type)
                {
                    case NestDorrevikAuto_Type.Longueur_Commerciale: return int.MaxValue;
                    case NestDorrevikAuto_Type.Bundle_Stock: return BundleStockRow.BDS_QTY.ToInt32(0) - QtyUse;
                    case NestDorrevikAuto_Type.Barre_Manuelle: return ManualRemainingQty();
                    default: return NeststkRow.NST_QTY.ToInt32(0) - NeststkRow.NST_USED_QTY.ToInt32(0) - QtyUse;
                }
            }
        }

        public bool NotCompleted => RemainingQty > 0;

        public bool IsI() => ProfileRow != null && ProfileRow.IsI();

        /// <summary>Two entries are the same source when they stand on the same row.</summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (!(obj is NestDorrevikAuto other) || other.Type != Type) return false;
            switch (Type)
            {
                case NestDorrevikAuto_Type.Longueur_Commerciale: return ReferenceEquals(ProfileBizLengthRow, other.ProfileBizLengthRow);
                case NestDorrevikAuto_Type.Bundle_Stock: return ReferenceEquals(BundleStockRow, other.BundleStockRow);
                case NestDorrevikAuto_Type.Barre_Manuelle: return ReferenceEquals(OptimizecuttingViewRow, other.OptimizecuttingViewRow);
                default: return ReferenceEquals(NeststkRow, other.NeststkRow);
            }
        }

        public override int GetHashCode()
        {
            object key = (object)OptimizecuttingViewRow ?? (object)ProfileBizLengthRow ?? (object)BundleStockRow ?? NeststkRow;
            return key == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(key);
        }
    }
}
