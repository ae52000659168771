/*
 * Wraps a feedback row over the same DataRow and adds accessors that return DBNull or zero when
 * the row lacks a column. It also provides the surface arithmetic Export.Run uses to share a plate
 * among projects. GetPartsSurface multiplies the nested part count by the part surface.
 * GetPlateUsedSurface takes the nest length times width, subtracts the summed surfaces of the
 * offcuts attached by Export, and scales the result down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;
using FeedbackFbkCsl = NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace Jalvavel.Interfaces.Evvetia.FeedbackExport
{
    [System.Diagnostics.DebuggerDisplay("BAR_GUID={this.BAR_GUID}, COM_NAM={this.COM_NAM}, PCE_NAM={this.PCE_NAM}, PCE_SUR={this.PCE_SUR}, PartNestedQty={this.PartNestedQty}")]
    internal class FeedbackFbkCsl_RowEx : FeedbackFbkCsl.FeedbackFbkCsl_Row
    {
        #region Get Members

        public object BAR_GUID
        {
            get
            {
                if (ContainProperty(nameof(this.BAR_GUID)))
                {
                    return this[nameof(this.BAR_GUID)];
                }

                return DBNull.Value;
            }
        }

        public object PCE_SUR
        {
            get
            {
                if (ContainProperty(nameof(this.PCE_SUR)))
                {
                    return this[nameof(this.PCE_SUR)];
                }

                return DBNull.Value;
            }
        }

        public int PartNestedQty
        {
            get
            {
                if (ContainProperty("PCE_NST") && ContainProperty("PCE_QTY"))
                {
                    // PCE_NST times PCE_QTY, for example 3 × 4 = 12; the result is 0 when either
                    // column is missing.
                    return this["PCE_NST"].ToInt32() * this["PCE_QTY"].ToInt32();
                }

                return 0;
            }
        }

        #endregion Get Members

        private List<DprOffcutInfo> plateOffcuts;

        public List<DprOffcutInfo> PlateOffcuts
        {
            get { return this.plateOffcuts; }
            set { this.plateOffcuts = value; }
        }

        private double usedSurface;

        public double UsedSurface
        {
            get { return this.usedSurface; }
            set { this.usedSurface = value; }
        }


        public FeedbackFbkCsl_RowEx(FeedbackFbkCsl.FeedbackFbkCsl_Row fbkCslRow)
            : base(fbkCslRow.DataRow)
        { }

        public double GetPartsSurface()
        {
            return this.PartNestedQty * this.PCE_SUR.ToDouble();
        }

        public double GetPlateUsedSurface()
        {
            // Both dimensions are converted to int before they are multiplied.
            double surfaceInMeterSquare = this.NST_LEN.ToInt32() * this.NST_WDT.ToInt32();
            // A null offcut list counts as zero surface.
            double offcutsSurface = this.PlateOffcuts?.Sum(offcut => offcut.Surface) ?? 0.0;
            // Divides by 100³ = 1,000,000: 2,000 × 1,500 minus 1,000,000 of offcuts gives 2.0.
            return (surfaceInMeterSquare - offcutsSurface) / Math.Pow(100.0, 3);
        }
    }
}
