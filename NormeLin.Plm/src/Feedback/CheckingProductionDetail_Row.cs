/*
 * Typed wrapper over one DataRow of the checking production detail table, reading and writing each
 * column by the constants of CheckingProductionDetail_Table. The key properties are read-only and
 * return a fallback when the column is null or DBNull: -1 for KEYRI_ID and KEYDI_ID, 0 for
 * PREASSI_ID. SetDefaultValue fills the audit and link columns of a new row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace NormeLin.Plm.Feedback
{
    [DebuggerDisplay("CHJ_ID={this.CHJ_ID}, PCS_ID={this.PCS_ID}, CHD_QTY={this.CHD_QTY}")]
    public partial class CheckingProductionDetail_Row : Row
    {
        /// <summary>
        /// Values are untyped objects, and callers convert them, for example with ToInt32, before
        /// doing arithmetic.
        /// </summary>
        public object CHD_QTY
        {
            get { return this[CheckingProductionDetail_Table.CHD_QTY]; }
            set { this[CheckingProductionDetail_Table.CHD_QTY] = value; }
        }
        public object PCS_ID { get { return this[CheckingProductionDetail_Table.PCS_ID]; } set { this[CheckingProductionDetail_Table.PCS_ID] = value; } }
        public object CHJ_ID { get { return this[CheckingProductionDetail_Table.CHJ_ID]; } set { this[CheckingProductionDetail_Table.CHJ_ID] = value; } }
        public object CHD_TRA { get { return this[CheckingProductionDetail_Table.CHD_TRA]; } set { this[CheckingProductionDetail_Table.CHD_TRA] = value; } }
        public object CHD_SUPPLIER { get { return this[CheckingProductionDetail_Table.CHD_SUPPLIER]; } set { this[CheckingProductionDetail_Table.CHD_SUPPLIER] = value; } }
        public object CHD_DES { get { return this[CheckingProductionDetail_Table.CHD_DES]; } set { this[CheckingProductionDetail_Table.CHD_DES] = value; } }

        public object KEYRI_ID
        {
            get
            {
                // Reads the PART_KEYRI_ID column and returns -1 when it is null or DBNull, so
                // callers can test for a positive id.
                return this[CheckingProductionDetail_Table.PART_KEYRI_ID].IsNullOrDbNull() ? -1 : (object)this[CheckingProductionDetail_Table.PART_KEYRI_ID];
            }
        }

        public object KEYDI_ID
        {
            get
            {
                return this[CheckingProductionDetail_Table.PART_KEYDI_ID].IsNullOrDbNull() ? -1 : (object)this[CheckingProductionDetail_Table.PART_KEYDI_ID];
            }
        }

        public object PREASSI_ID
        {
            get
            {
                // Unlike the two key ids, a missing PREASSI id falls back to 0 rather than -1.
                return this[CheckingProductionDetail_Table.PART_PREASSI_ID].IsNullOrDbNull() ? 0 : this[CheckingProductionDetail_Table.PART_PREASSI_ID];
            }
        }

        /// <summary>
        /// Wraps an existing DataRow, for example one returned by a factory query.
        /// </summary>
        public CheckingProductionDetail_Row(DataRow dtRow) : base(dtRow)
        {

        }

        /// <summary>
        /// Builds a row for the given DataTable instead of wrapping one that exists.
        /// </summary>
        public CheckingProductionDetail_Row(DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// Both user columns take CurrentUser.ID, and both dates take local DateTime.Now, read
        /// separately, so the two can differ by a few ticks. The company, employee and PEII ids
        /// start at 0.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["CHD_MAJOR_ID"] = CurrentUser.ID;
            this["CHD_COMP_ID"] = 0;
            this["CHD_EMP_ID"] = 0;
            this["CHD_DATE"] = DateTime.Now;
            this["CHD_MAJOR_USER"] = CurrentUser.ID;
            this["CHD_MAJOR_DATE"] = DateTime.Now;
            this["PEII_ID"] = 0;
        }
    }
}
