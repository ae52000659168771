/*
 * A grid column that holds SpBizLenRangeCell cells for one fixed length and labels its header with
 * that length in the current unit. The constructor stores the length, sets up a UnitConverter and
 * builds the header text from it. The CellTemplate setter keeps every template to that cell type.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;

namespace ElnoRa.Data
{
    public class SpBizLenRangeColumn : SpCamembertColumn
    {
        public double BizLen
        {
            get
            {
                return bizLenValue;
            }
        }

        /// <summary>
        /// Set only in the constructor; BizLen exposes it read-only.
        /// </summary>
        private double bizLenValue;
        private UnitConverter unitconv;

        public override System.Windows.Forms.DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Rejects any template that is not a SpBizLenRangeCell or derived from it; null
                // passes through to the base.
                if (value != null &&
                    !typeof(SpBizLenRangeCell).IsAssignableFrom(value.GetType()))
                {
                    throw new System.InvalidCastException(AppWords.bjp(939));
                }
                base.CellTemplate = value;
            }
        }

        public SpBizLenRangeColumn(double bizLenValue)
            : base(new SpBizLenRangeCell())
        {
            this.bizLenValue = bizLenValue;
            unitconv = new UnitConverter();
            unitconv.SP_Type = MeasurementType.Distance; // other version: length (UnitConverter converts lengths as Distance)
            unitconv.SP_separation_decimale = DecimalSeparator.Comma;
            // A comma separator and zero decimals give the header no fractional digits, in the
            // unit taken from Param.Unite.
            unitconv.SP_Nb_Decimale = 0;
            unitconv.SP_Unite = Param.Unite;
            HeaderText = unitconv.SetVal(bizLenValue);
        }
    }
}
