/*
 * Typed row for a checking-production break, exposing its columns as untyped object properties
 * read and written by column name, and stamping audit columns when a row is created.
 */
using ValvoNia.Base;
using NormeLin.Base;
using System;
using System.Data;

namespace NormeLin.Plm.Feedback
{
    [System.Diagnostics.DebuggerDisplay("CHP_ID={this.CHP_ID}, CHB_DAT_DEB={this.CHB_DAT_DEB}, CHB_DAT_FIN={this.CHB_DAT_FIN}, FBR_ID={this.FBR_ID}")]
    public class CheckingProductionBreak_Row : Row
    {

        public object CHP_ID
        {
            get { return this["CHP_ID"]; }
            set { this["CHP_ID"] = value; }
        }
        public object CHB_NUM
        {
            get { return this["CHB_NUM"]; }
            set { this["CHB_NUM"] = value; }
        }
        public object CHB_DAT_DEB
        {
            get { return this["CHB_DAT_DEB"]; }
            set { this["CHB_DAT_DEB"] = value; }
        }
        /// <summary>
        /// Null or DBNull while the break is still open; the factory's ResumeChecking looks for
        /// such a row.
        /// </summary>
        public object CHB_DAT_FIN
        {
            get { return this["CHB_DAT_FIN"]; }
            set { this["CHB_DAT_FIN"] = value; }
        }
        public object FBR_ID
        {
            get { return this["FBR_ID"]; }
            set { this["FBR_ID"] = value; }
        }

        public CheckingProductionBreak_Row(DataRow dtRow) : base(dtRow)
        { }

        public CheckingProductionBreak_Row(DataTable dt) : base(dt)
        { }

        /// <summary>
        /// Stamps the current user and time into the audit columns; SYS_UPDATER_USER is written
        /// twice and ends as CurrentUser.ID.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["SYS_CREATION_USER"] = CurrentUser.ID;
            this["SYS_CREATION_DATE"] = DateTime.Now;
            this["SYS_UPDATER_USER"] = 0;
            this["SYS_UPDATED_DATE"] = DateTime.Now;
            this["SYS_UPDATER_USER"] = CurrentUser.ID;
        }
    }
}
