/*
 * Gives typed access to one report stock label record. Each property reads and writes the
 * underlying row's column of the same name as an untyped object, so callers must cast the values
 * themselves. NewReportStockLabelRow in the table class builds these rows through the DataTable
 * constructor, fills them from its arguments and then adds them to the table.
 */
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.ReportStockLabel
{
    /// <summary>
    /// The debugger summary shows the key, type, text and measure columns and leaves out RSL_NAM,
    /// RSL_QRC, RSL_COD, RSL_ID, STA_ID, LOC_ID and PLO_ID.
    /// </summary>
    [DebuggerDisplay("GUID={this.GUID}, RSL_TYP={this.RSL_TYP}, RSL_KEY={this.RSL_KEY}, RSL_KEY1={this.RSL_KEY1}, RSL_TXT={this.RSL_TXT}, RSL_QTY={this.RSL_QTY}, RSL_LENGTH={this.RSL_LENGTH}, RSL_WIDTH={this.RSL_WIDTH}, RSL_WEIGHT={this.RSL_WEIGHT}")]
    public class ReportStockLabel_Row : Row
    {
        public object GUID
        {
            get
            {
                return this["GUID"];
            }
            set
            {
                this["GUID"] = value;
            }
        }

        public object RSL_TYP
        {
            get
            {
                return this["RSL_TYP"];
            }
            set
            {
                this["RSL_TYP"] = value;
            }
        }

        public object RSL_KEY
        {
            get
            {
                return this["RSL_KEY"];
            }
            set
            {
                this["RSL_KEY"] = value;
            }
        }

        public object RSL_KEY1
        {
            get
            {
                return this["RSL_KEY1"];
            }
            set
            {
                this["RSL_KEY1"] = value;
            }
        }

        public object RSL_NAM
        {
            get
            {
                return this["RSL_NAM"];
            }
            set
            {
                this["RSL_NAM"] = value;
            }
        }

        /// <summary>
        /// Printable barcode text, which NewReportStockLabelRow builds as "*" plus prefix plus
        /// text; RSL_COD and RSL_QRC are both derived from it.
        /// </summary>
        public object RSL_TXT
        {
            get
            {
                return this["RSL_TXT"];
            }
            set
            {
                this["RSL_TXT"] = value;
            }
        }

        /// <summary>
        /// QR code image bytes; stays unset when QR generation is off or fails.
        /// </summary>
        public object RSL_QRC
        {
            get
            {
                return this["RSL_QRC"];
            }
            set
            {
                this["RSL_QRC"] = value;
            }
        }

        /// <summary>
        /// The table declares this column as its key and as sChampId, and no setter is offered, so
        /// callers never assign it through this class.
        /// </summary>
        public object RSL_ID
        {
            get
            {
                return this["RSL_ID"];
            }
        }

        /// <summary>
        /// Code 128 encoding of RSL_TXT, produced by StringFunctions.ToCode128.
        /// </summary>
        public object RSL_COD
        {
            get
            {
                return this["RSL_COD"];
            }
            set
            {
                this["RSL_COD"] = value;
            }
        }

        public object RSL_QTY
        {
            get
            {
                return this["RSL_QTY"];
            }
            set
            {
                this["RSL_QTY"] = value;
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

        public object LOC_ID
        {
            get
            {
                return this["LOC_ID"];
            }
            set
            {
                this["LOC_ID"] = value;
            }
        }

        public object RSL_LENGTH
        {
            get
            {
                return this["RSL_LENGTH"];
            }
            set
            {
                this["RSL_LENGTH"] = value;
            }
        }

        public object RSL_WIDTH
        {
            get
            {
                return this["RSL_WIDTH"];
            }
            set
            {
                this["RSL_WIDTH"] = value;
            }
        }

        public object RSL_WEIGHT
        {
            get
            {
                return this["RSL_WEIGHT"];
            }
            set
            {
                this["RSL_WEIGHT"] = value;
            }
        }

        public object PLO_ID
        {
            get
            {
                return this["PLO_ID"];
            }
            set
            {
                this["PLO_ID"] = value;
            }
        }

        /// <summary>
        /// Wraps an existing DataRow.
        /// </summary>
        public ReportStockLabel_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// NewReportStockLabelRow calls this with the table's DataTable, and the row is only added
        /// to the table afterwards through NewRow.
        /// </summary>
        public ReportStockLabel_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Applies no defaults, so every value comes from whoever fills the row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
