/*
 * Typed row for one workstation activity record, with in and out dates, manual or automatic source
 * flags, a status and a history link. WS_NAM and WS_DES are optional columns: their properties
 * check ContainProperty, so a row loaded without them reads DBNull and ignores writes.
 * HasActivityError turns the stored status into ActivityRecordStatus. The IHistoRow members let
 * history code get this row's revision table and the row type to build it with.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Tbl_Histo_Rev;
using ZalneBex.Enums.WorkshopDisplay;
using System;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.WsActivity
{
    [DebuggerDisplay("WS_ID={this.WS_ID}, WS_NAM={this.WS_NAM}, WSA_STATUS={this.WSA_STATUS}")]
    public class WsActivity_Row : Row, IHistoRow<WsActivity_Histo_Rev_Table>, IHistoRow
    {
        #region get/set

        /// <summary>
        /// Read-only because it identifies the stored record.
        /// </summary>
        public object WSA_ID
        {
            get { return this["WSA_ID"]; }
        }
        public object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }
        public object WSA_DAT_IN
        {
            get { return this["WSA_DAT_IN"]; }
            set { this["WSA_DAT_IN"] = value; }
        }
        public object WSA_IN_MANUAL
        {
            get { return this["WSA_IN_MANUAL"]; }
            set { this["WSA_IN_MANUAL"] = value; }
        }
        public object WSA_DAT_OUT
        {
            get { return this["WSA_DAT_OUT"]; }
            set { this["WSA_DAT_OUT"] = value; }
        }
        public object WSA_OUT_MANUAL
        {
            get { return this["WSA_OUT_MANUAL"]; }
            set { this["WSA_OUT_MANUAL"] = value; }
        }
        public object WSA_STATUS
        {
            get { return this["WSA_STATUS"]; }
            set { this["WSA_STATUS"] = value; }
        }
        public object TBH_ID
        {
            get { return this["TBH_ID"]; }
            set { this["TBH_ID"] = value; }
        }
        public object WS_NAM
        {
            // Returns DBNull rather than failing when the column is absent, so callers can treat a
            // missing and a null name the same way.
            get { if(ContainProperty("WS_NAM")) return this["WS_NAM"]; else return DBNull.Value; }
            set { if (ContainProperty("WS_NAM")) this["WS_NAM"] = value; }
        }
        public object WS_DES
        {
            get { if (ContainProperty("WS_DES")) return this["WS_DES"]; else return DBNull.Value; }
            set { if (ContainProperty("WS_DES")) this["WS_DES"] = value; }
        }
        #endregion get/set

        public bool HasActivityError
        {
            get
            {
                // Error is both the value passed to ToEnumType and the value compared with, so the
                // result is true only when the conversion yields Error.
                if (WSA_STATUS.ToEnumType(ActivityRecordStatus.Error) == ActivityRecordStatus.Error)
                    return true;
                return false;
            }
        }

        public WsActivity_Row(DataRow dtRow) : base(dtRow)
        {}
        public WsActivity_Row(DataTable dt) : base(dt)
        {}

        /// <summary>
        /// Raises change events only for the dates, the status and the optional name columns, not
        /// for the ids or the manual flags.
        /// </summary>
        public void NotifyActivityChange()
        {
            NotifyPropertyChanged("WSA_DAT_IN");
            NotifyPropertyChanged("WSA_DAT_OUT");
            NotifyPropertyChanged("WSA_STATUS");
            NotifyPropertyChanged("WS_NAM");
            NotifyPropertyChanged("WS_DES");
        }

        #region Methods SetDefaultValue

        public override void SetDefaultValue()
        {
            // The base defaults come first, so the values below override any that overlap.
            base.SetDefaultValue();
            this["WS_ID"] = 0;
            // In and out dates both start at the same current time and source Automatic, so a new
            // record opens with zero length until callers change it.
            this["WSA_DAT_IN"] = DateTime.Now;
            this["WSA_IN_MANUAL"] = InformationSourceType.Automatic;
            this["WSA_DAT_OUT"] = DateTime.Now;
            this["WSA_OUT_MANUAL"] = InformationSourceType.Automatic;
            this["WSA_STATUS"] = ActivityRecordStatus.None;
            // Assigned through the indexer, which skips these columns when the table was loaded
            // without them.
            this["WS_NAM"] = string.Empty;
            this["WS_DES"] = string.Empty;
        }
        #endregion  Methods SetDefaultValue

        #region GetHisto_Row / GetHisto_Table
        /// <summary>
        /// Wraps the base history DataTable for this row in the typed history table.
        /// </summary>
        public WsActivity_Histo_Rev_Table GetHistoTableForRow()
        {
            return new WsActivity_Histo_Rev_Table(GetHistoDataTableForRow());
        }
        /// <summary>
        /// The explicit interface member returns the same typed table through the ITblHisto
        /// interface.
        /// </summary>
        ITblHisto IHistoRow.GetHistoTableForRow()
        {
            return this.GetHistoTableForRow();
        }
        Type IHistoRow.RowType
        {
            // Tells history code which row class to create for this record's revisions.
            get { return typeof(WsActivity_Histo_Rev_Row); }
        }
        #endregion
    }
}
