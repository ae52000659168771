/*
 * Wraps one processing-monitor DataRow and exposes its columns by name. The first eight properties
 * read and write their columns directly. PCM_QTY, BAR_ID, WS_ID_CUTTING, COULEE and EMP_NAME are
 * read-only and check ContainProperty first, so they read DBNull.Value when the row's table lacks
 * that column. CUTTING_PROCESSING is computed from WS_ID_CUTTING and WS_ID, and SetDefaultValue
 * fills PCM_AUTO_CTL.
 */
using System;
using System.Data;
using ValvoNia;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.Processing_Monitor
{
    /// <summary>
    /// The debugger shows each row by its PCS_ID and FFC_ID values.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("PCS_ID={this.PCS_ID}, FFC_ID={this.FFC_ID}")]
    public class Processing_Monitor_Row : Row
    {
        #region Propriétés

        public Object PCS_ID
        {
            get { return this["PCS_ID"]; }
            set { this["PCS_ID"] = value; }
        }
        public Object PCF_ORD
        {
            get { return this["PCF_ORD"]; }
            set { this["PCF_ORD"] = value; }
        }
        public Object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }
        public Object PCM_DAT_END
        {
            get { return this["PCM_DAT_END"]; }
            set { this["PCM_DAT_END"] = value; }
        }
        public Object PCM_DUR
        {
            get { return this["PCM_DUR"]; }
            set { this["PCM_DUR"] = value; }
        }
        public Object PCN_ID
        {
            get { return this["PCN_ID"]; }
            set { this["PCN_ID"] = value; }
        }
        public Object FFC_ID
        {
            get { return this["FFC_ID"]; }
            set { this["FFC_ID"] = value; }
        }
        public Object PCM_AUTO_CTL
        {
            get { return this["PCM_AUTO_CTL"]; }
            set { this["PCM_AUTO_CTL"] = value; }
        }
        public Object PCM_QTY
        {
            get { return ContainProperty("PCM_QTY") ? this["PCM_QTY"] : DBNull.Value; }
        }
        public Object BAR_ID
        {
            get { return ContainProperty("BAR_ID") ? this["BAR_ID"] : DBNull.Value; }
        }
        public Object WS_ID_CUTTING
        {
            get { return ContainProperty("WS_ID_CUTTING") ? this["WS_ID_CUTTING"] : DBNull.Value; }
        }
        public Object COULEE
        {
            get { return ContainProperty("COULEE") ? this["COULEE"] : DBNull.Value; }
        }
        public Object EMP_NAME
        {
            get { return ContainProperty("EMP_NAME") ? this["EMP_NAME"] : DBNull.Value; }
        }
        public Object CUTTING_PROCESSING
        {
            // Yields 1 when a cutting workstation is set and equals the row's own WS_ID, compared
            // as integers, and 0 otherwise. For example, WS_ID_CUTTING 12 with WS_ID 12 gives 1,
            // WS_ID 15 gives 0, and a null or DBNull WS_ID_CUTTING gives 0 without reading WS_ID.
            get { return !this.WS_ID_CUTTING.IsNullOrDbNull() ? (this.WS_ID_CUTTING.ToInt32(0) == this.WS_ID.ToInt32(0) ? 1 : 0) : 0; }
        }

        #endregion

        #region Constructeur

        public Processing_Monitor_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public Processing_Monitor_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
        #endregion
        #region Méthodes

        /// <summary>
        /// Only PCM_AUTO_CTL gets a default here, which is 0; this method leaves the other columns
        /// untouched.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.PCM_AUTO_CTL = 0;
        }

        #endregion
    }
}
