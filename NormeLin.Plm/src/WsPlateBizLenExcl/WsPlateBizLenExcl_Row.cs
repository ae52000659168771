/*
 * Wraps one data row of a workstation plate length exclusion with named accessors over its
 * columns. WS_ID and PLBL_ID read and write the row directly. WS_NAM, PLBL_LEN, PLBL_WDT and
 * PLBL_THK first check ContainProperty and return DBNull.Value when it fails, and writes to length
 * and width are ignored in that case.
 */
using System;

namespace NormeLin.Plm.WsPlateBizLenExcl
{
    [System.Diagnostics.DebuggerDisplay("WS_ID={this.WS_ID}, PLBL_ID={this.PLBL_ID}, PLBL_LEN={this.PLBL_LEN}, PLBL_WDT={this.PLBL_WDT}, PLBL_THK={this.PLBL_THK}")]
    public class WsPlateBizLenExcl_Row : Row
    {
        #region Accessors
        public object WS_ID
        {
            get { return this[WsPlateBizLenExcl_Cols.WS_ID]; }
            set { this[WsPlateBizLenExcl_Cols.WS_ID] = value; }
        }

        public object PLBL_ID
        {
            get { return this[WsPlateBizLenExcl_Cols.PLBL_ID]; }
            set { this[WsPlateBizLenExcl_Cols.PLBL_ID] = value; }
        }

        /// <summary>
        /// Read-only; the factory queries supply this value from the workstation join.
        /// </summary>
        public object WS_NAM
        {
            get
            {
                if (ContainProperty(WsPlateBizLenExcl_Cols.WS_NAM))
                {
                    return this[WsPlateBizLenExcl_Cols.WS_NAM];
                }
                return DBNull.Value;
            }
        }

        public object PLBL_LEN
        {
            get
            {
                if (ContainProperty(WsPlateBizLenExcl_Cols.PLBL_LEN))
                {
                    return this[WsPlateBizLenExcl_Cols.PLBL_LEN];
                }
                return DBNull.Value;
            }
            // When ContainProperty fails, the assigned value is dropped without error.
            set
            {
                if (ContainProperty(WsPlateBizLenExcl_Cols.PLBL_LEN))
                {
                    this[WsPlateBizLenExcl_Cols.PLBL_LEN] = value;
                }
            }
        }

        public object PLBL_WDT
        {
            get
            {
                if (ContainProperty(WsPlateBizLenExcl_Cols.PLBL_WDT))
                {
                    return this[WsPlateBizLenExcl_Cols.PLBL_WDT];
                }
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty(WsPlateBizLenExcl_Cols.PLBL_WDT))
                {
                    this[WsPlateBizLenExcl_Cols.PLBL_WDT] = value;
                }
            }
        }

        /// <summary>
        /// Has no setter, so AddExclusion cannot assign a thickness through this row.
        /// </summary>
        public object PLBL_THK
        {
            get
            {
                if (ContainProperty(WsPlateBizLenExcl_Cols.PLBL_THK))
                {
                    return this[WsPlateBizLenExcl_Cols.PLBL_THK];
                }
                return DBNull.Value;
            }
        }
        #endregion

        public WsPlateBizLenExcl_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Creates a row for the given table; AddExclusion uses it with GetTable() before filling
        /// the values and calling NewRow.
        /// </summary>
        public WsPlateBizLenExcl_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Sets no defaults, so columns left unassigned keep whatever the base row gives them.
        /// </summary>
        public override void SetDefaultValue()
        {
            return;
        }
    }
}
