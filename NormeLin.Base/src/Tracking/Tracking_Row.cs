/*
 * Wraps one tracking data row with named accessors that read or write columns by name through the
 * row indexer. Values come back as untyped objects. Fourteen properties can be read and written.
 * Eleven are read-only and return DBNull.Value when the loaded table lacks the column, so the same
 * class can hold results with or without joined location, storage, order and stock movement data.
 * SetDefaultValue fills only CPY_ID and STA_ID.
 */
namespace NormeLin.Base.Tracking
{
    using System;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// The debugger view calls seven of the unguarded getters, so those columns have to be present
    /// for the display to evaluate.
    /// </summary>
    [DebuggerDisplay("TRK_ID={this.TRK_ID}, TRK_NAM={this.TRK_NAM}, CPY_ID={this.CPY_ID}, STA_ID={this.STA_ID}, TRK_QTY={this.TRK_QTY}, TRK_LENGTH={this.TRK_LENGTH}, TRK_WIDTH={this.TRK_WIDTH}")]
    public class Tracking_Row : Row
    {
        /// <summary>
        /// None of the read/write properties check that their column exists. They rely on every
        /// query for this row selecting these fourteen columns.
        /// </summary>
        public object TRK_ID
        {
            get
            {
                return this["TRK_ID"];
            }
            set
            {
                this["TRK_ID"] = value;
            }
        }

        public object TRK_NAM
        {
            get
            {
                return this["TRK_NAM"];
            }
            set
            {
                this["TRK_NAM"] = value;
            }
        }

        public object CPY_ID
        {
            get
            {
                return this["CPY_ID"];
            }
            set
            {
                this["CPY_ID"] = value;
            }
        }

        public object CRT_ID
        {
            get
            {
                return this["CRT_ID"];
            }
            set
            {
                this["CRT_ID"] = value;
            }
        }

        public object STA_ID
        {
            get
            {
                return this["STA_ID"];
            }
            set
            {
                this["STA_ID"] = value;
            }
        }

        public object DLD_ID
        {
            get
            {
                return this["DLD_ID"];
            }
            set
            {
                this["DLD_ID"] = value;
            }
        }

        /// <summary>
        /// Quantity, length, width, weight and price are returned as object, and callers must
        /// convert them to numbers themselves.
        /// </summary>
        public object TRK_QTY
        {
            get
            {
                return this["TRK_QTY"];
            }
            set
            {
                this["TRK_QTY"] = value;
            }
        }

        public object TRK_LENGTH
        {
            get
            {
                return this["TRK_LENGTH"];
            }
            set
            {
                this["TRK_LENGTH"] = value;
            }
        }

        public object TRK_WIDTH
        {
            get
            {
                return this["TRK_WIDTH"];
            }
            set
            {
                this["TRK_WIDTH"] = value;
            }
        }

        public object TRK_WEIGHT
        {
            get
            {
                return this["TRK_WEIGHT"];
            }
            set
            {
                this["TRK_WEIGHT"] = value;
            }
        }

        public object TRK_STATUS
        {
            get
            {
                return this["TRK_STATUS"];
            }
            set
            {
                this["TRK_STATUS"] = value;
            }
        }

        public object TRK_CMT
        {
            get
            {
                return this["TRK_CMT"];
            }
            set
            {
                this["TRK_CMT"] = value;
            }
        }

        public object TRK_PRICE
        {
            get
            {
                return this["TRK_PRICE"];
            }
            set
            {
                this["TRK_PRICE"] = value;
            }
        }

        public object TRK_ROL_NUM
        {
            get
            {
                return this["TRK_ROL_NUM"];
            }
            set
            {
                this["TRK_ROL_NUM"] = value;
            }
        }


        /// <summary>
        /// Each read-only property checks ContainProperty first. A column the query did not select
        /// gives DBNull.Value instead of an indexer lookup. With no setter, these values cannot be
        /// changed through this class.
        /// </summary>
        public object LOC_ID
        {
            get
            {
                return base.ContainProperty("LOC_ID") ? this["LOC_ID"] : DBNull.Value;
            }
        }

        public object LOC_NAM
        {
            get
            {
                return base.ContainProperty("LOC_NAM") ? this["LOC_NAM"] : DBNull.Value;
            }
        }

        public object STR_ID
        {
            get
            {
                return base.ContainProperty("STR_ID") ? this["STR_ID"] : DBNull.Value;
            }
        }

        public object STR_NAM
        {
            get
            {
                return base.ContainProperty("STR_NAM") ? this["STR_NAM"] : DBNull.Value;
            }
        }

        /// <summary>
        /// This returns an object, not a bool. Callers must test for DBNull.Value before casting.
        /// </summary>
        public object IsLinkedToNST
        {
            get
            {
                return base.ContainProperty("IsLinkedToNST") ? this["IsLinkedToNST"] : DBNull.Value;
            }
        }

        public object ORD_ID
        {
            get
            {
                return base.ContainProperty("ORD_ID") ? this["ORD_ID"] : DBNull.Value;
            }
        }

        public object ODT_ID
        {
            get
            {
                return base.ContainProperty("ODT_ID") ? this["ODT_ID"] : DBNull.Value;
            }
        }

        public object DLV_ID
        {
            get
            {
                return base.ContainProperty("DLV_ID") ? this["DLV_ID"] : DBNull.Value;
            }
        }

        /// <summary>
        /// The lot id and name are read separately, so a result set may carry one without the
        /// other. Each one then gives DBNull.Value on its own.
        /// </summary>
        public object PLO_ID
        {
            get
            {
                return base.ContainProperty("PLO_ID") ? this["PLO_ID"] : DBNull.Value;
            }
        }

        public object PLO_NAM
        {
            get
            {
                return base.ContainProperty("PLO_NAM") ? this["PLO_NAM"] : DBNull.Value;
            }
        }


        /// <summary>
        /// STM_ID is read-only here, while StockMovementProject_Row exposes it with a setter.
        /// </summary>
        public object STM_ID
        {
            get
            {
                return base.ContainProperty("STM_ID") ? this["STM_ID"] : DBNull.Value;
            }
        }

        public Tracking_Row(DataRow dtRow) : base(dtRow)
        { 

        }

        public Tracking_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Only CPY_ID and STA_ID are set, both to the boxed int 0. Every other column keeps the
        /// value the new row starts with, so those two columns must accept an int.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["CPY_ID"] = 0;
            this["STA_ID"] = 0;
        }
    }
}
