/*
 * Gives typed access to one purchase request detail row through the base Row indexer. It has two
 * kinds of properties. Read-write properties map the detail's own columns, from PUD_ID to
 * PUD_OLD_QTY. Read-only properties first ask ContainProperty whether the column is present and
 * return DBNull.Value when it is not, so query results with extra joined or computed columns can
 * be read through the same class. A row is built from either a DataRow or a DataTable, both passed
 * straight to the base. SetDefaultValue sets only the line number.
 */
namespace NormeLin.Base.PurchaseRequestDetail
{
    using System;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// The debugger view shows the key, the parent request, the quantity, the dimensions and the
    /// process.
    /// </summary>
    [DebuggerDisplay("PUD_ID={this.PUD_ID}, PUR_ID={this.PUR_ID}, PUD_NUMBER={this.PUD_NUMBER}, PUD_QTY={this.PUD_QTY}, PUD_LENGTH={this.PUD_LENGTH}, PUD_WIDTH={this.PUD_WIDTH}, PUD_PROCESS={this.PUD_PROCESS}")]
    public class PurchaseRequestDetail_Row : Row
    {
        /// <summary>
        /// Every property is typed object, so a DBNull stored in the column comes back unchanged,
        /// and callers must test for DBNull or cast the value themselves.
        /// </summary>
        public object PUD_ID
        {
            get
            {
                return this["PUD_ID"];
            }
            set
            {
                this["PUD_ID"] = value;
            }
        }

        /// <summary>
        /// PUR_ID holds the value of the PUR_ID key of PURCH_REQ, which links the detail to its
        /// parent request.
        /// </summary>
        public object PUR_ID
        {
            get
            {
                return this["PUR_ID"];
            }
            set
            {
                this["PUR_ID"] = value;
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

        public object PUD_NUMBER
        {
            get
            {
                return this["PUD_NUMBER"];
            }
            set
            {
                this["PUD_NUMBER"] = value;
            }
        }

        public object PUD_QTY
        {
            get
            {
                return this["PUD_QTY"];
            }
            set
            {
                this["PUD_QTY"] = value;
            }
        }

        public object PUD_LENGTH
        {
            get
            {
                return this["PUD_LENGTH"];
            }
            set
            {
                this["PUD_LENGTH"] = value;
            }
        }

        public object PUD_WIDTH
        {
            get
            {
                return this["PUD_WIDTH"];
            }
            set
            {
                this["PUD_WIDTH"] = value;
            }
        }

        public object PUD_PROCESS
        {
            get
            {
                return this["PUD_PROCESS"];
            }
            set
            {
                this["PUD_PROCESS"] = value;
            }
        }

        public object PUD_PRD
        {
            get
            {
                return this["PUD_PRD"];
            }
            set
            {
                this["PUD_PRD"] = value;
            }
        }

        /// <summary>
        /// PUD_OLD_QTY is a separate column from PUD_QTY, and neither setter reads or changes the
        /// other.
        /// </summary>
        public object PUD_OLD_QTY
        {
            get
            {
                return this["PUD_OLD_QTY"];
            }
            set
            {
                this["PUD_OLD_QTY"] = value;
            }
        }

        /// <summary>
        /// From here on the getters use the indexer only after ContainProperty confirms the column.
        /// A missing column and a column holding DBNull both return DBNull.Value, so callers cannot
        /// tell the two cases apart.
        /// </summary>
        public object PUR_NUMBER
        {
            get
            {
                if (base.ContainProperty("PUR_NUMBER"))
                {
                    return this["PUR_NUMBER"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_STATUS
        {
            get
            {
                if (base.ContainProperty("PUR_STATUS"))
                {
                    return this["PUR_STATUS"];
                }
                return DBNull.Value;
            }
        }

        public object STA_NAM
        {
            get
            {
                if (base.ContainProperty("STA_NAM"))
                {
                    return this["STA_NAM"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// The PUR_CNT, PUR_COM and PUR_NES names carry a PUR_ prefix in front of the CNT, COM and
        /// NES names used by PurchaseRequest_Table. They are read-only, because this class has no
        /// setter that writes them.
        /// </summary>
        public object PUR_CNT_ID
        {
            get
            {
                if (base.ContainProperty("PUR_CNT_ID"))
                {
                    return this["PUR_CNT_ID"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_CNT_NAM
        {
            get
            {
                if (base.ContainProperty("PUR_CNT_NAM"))
                {
                    return this["PUR_CNT_NAM"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_COM_ID
        {
            get
            {
                if (base.ContainProperty("PUR_COM_ID"))
                {
                    return this["PUR_COM_ID"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_COM_NAM
        {
            get
            {
                if (base.ContainProperty("PUR_COM_NAM"))
                {
                    return this["PUR_COM_NAM"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_NES_ID
        {
            get
            {
                if (base.ContainProperty("PUR_NES_ID"))
                {
                    return this["PUR_NES_ID"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_NES_BON
        {
            get
            {
                if (base.ContainProperty("PUR_NES_BON"))
                {
                    return this["PUR_NES_BON"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// GroupKey and TotalQuantity are not among the columns this class writes. They are only
        /// non-DBNull when the loaded result set includes them.
        /// </summary>
        public object GroupKey
        {
            get
            {
                if (base.ContainProperty("GroupKey"))
                {
                    return this["GroupKey"];
                }
                return DBNull.Value;
            }
        }

        public object TotalQuantity
        {
            get
            {
                if (base.ContainProperty("TotalQuantity"))
                {
                    return this["TotalQuantity"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// PRF_ID, MAT_ID, TRT_ID, PRD_ID and FFAM_ID follow the same check-then-read pattern and
        /// never throw for a missing column here.
        /// </summary>
        public object PRF_ID
        {
            get
            {
                if (base.ContainProperty("PRF_ID"))
                {
                    return this["PRF_ID"];
                }
                return DBNull.Value;
            }
        }

        public object MAT_ID
        {
            get
            {
                if (base.ContainProperty("MAT_ID"))
                {
                    return this["MAT_ID"];
                }
                return DBNull.Value;
            }
        }

        public object TRT_ID
        {
            get
            {
                if (base.ContainProperty("TRT_ID"))
                {
                    return this["TRT_ID"];
                }
                return DBNull.Value;
            }
        }

        public object PRD_ID
        {
            get
            {
                if (base.ContainProperty("PRD_ID"))
                {
                    return this["PRD_ID"];
                }
                return DBNull.Value;
            }
        }

        public object PUR_DATE_CREATION
        {
            get
            {
                if (base.ContainProperty("PUR_DATE_CREATION"))
                {
                    return this["PUR_DATE_CREATION"];
                }
                return DBNull.Value;
            }
        }

        public object FFAM_ID
        {
            get
            {
                if (base.ContainProperty("FFAM_ID"))
                {
                    return this["FFAM_ID"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// This constructor wraps an existing DataRow. The other takes a DataTable; both pass their
        /// argument to Row without further work.
        /// </summary>
        public PurchaseRequestDetail_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public PurchaseRequestDetail_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Only PUD_NUMBER gets a default, 0. Every other column keeps whatever the base row gives
        /// it.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["PUD_NUMBER"] = 0;
        }
    }
}
