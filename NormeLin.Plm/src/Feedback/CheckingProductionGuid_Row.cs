/*
 * Wraps one row of CheckingProductionGuid_Table, mapping each object property to a column-name
 * constant from that table through the Row indexer. Every getter but PREASSI_ID returns the stored
 * value unchanged; PREASSI_ID substitutes 0 for null or DBNull. SetDefaultValue fills the
 * bookkeeping columns of a newly created row.
 */
using System;
using System.Data;
using static NormeLin.Plm.Feedback.CheckingProductionGuid_Table;
using ValvoNia.Base;
using static ValvoNia.Base.Extensions.ObjectExtensions;


namespace NormeLin.Plm.Feedback
{
    [global::System.Diagnostics.DebuggerDisplayAttribute("CHJ_ID={this.CHJ_ID}, PCS_ID={this.PCS_ID}, KEYDI_ID={this.KEYDI_ID}, KEYRI_ID={this.KEYRI_ID}, PREASSI_ID={this.PREASSI_ID}")]
    public class CheckingProductionGuid_Row : Row
    {
        #region Fields

        /// <summary>
        /// This class declares no indexer, so base[...] here and this[...] in PREASSI_ID reach the
        /// same Row indexer.
        /// </summary>
        public object CHJ_ID
        {
            get => base[TA_CHJ_ID];
            set => base[TA_CHJ_ID] = value;
        }
        public object PCS_ID
        {
            get => base[TA_PCSID];
            set => base[TA_PCSID] = value;
        }
        public object KEYDI_ID
        {
            get => base[TA_KEYDI_ID];
            set => base[TA_KEYDI_ID] = value;
        }
        public object KEYRI_ID
        {
            get => base[TA_KEYRI_ID];
            set => base[TA_KEYRI_ID] = value;
        }
        public object ASS_ID
        {
            get => base[TA_ASSI_ID];
            set => base[TA_ASSI_ID] = value;
        }
        public object PREASSI_ID_SUB
        {
            get => base[TA_PREASSI_ID_SUB];
            set => base[TA_PREASSI_ID_SUB] = value;
        }

        public object KEYRI_ID_SUB
        {
            get => base[TA_KEYRI_ID_SUB];
            set => base[TA_KEYRI_ID_SUB] = value;
        }
        public object KEYDI_ID_SUB
        {
            get => base[TA_KEYDI_ID_SUB];
            set => base[TA_KEYDI_ID_SUB] = value;
        }

        public object PREASSI_ID
        {
            // Null or DBNull reads as a boxed int 0, so code that unboxes this to another type,
            // such as (long), throws InvalidCastException when the column is empty.
            get => this[TA_PREASSI_ID].IsNullOrDbNull() ? 0 : this[TA_PREASSI_ID];
            set => base[TA_PREASSI_ID] = value;
        }

        #endregion Fields



        #region Constructors

        public CheckingProductionGuid_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public CheckingProductionGuid_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructors


        #region Methods

        public override void SetDefaultValue()
        {
            // Stamps TA_CCRE_ID with CurrentUser.ID and zeroes TA_CMOD_ID and TA_VER; TA_DCRE
            // takes local time from DateTime.Now, not UTC.
            this[TA_CCRE_ID] = CurrentUser.ID;
            this[TA_CMOD_ID] = 0;
            this[TA_VER] = 0;
            this[TA_DCRE] = DateTime.Now;
        }
        #endregion Methods
    }
}
