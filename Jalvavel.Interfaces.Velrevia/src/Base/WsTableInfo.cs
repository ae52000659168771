/*
 * Bindable record of a table name, a workstation id and a site, with change notification and
 * validation for data-bound editors. Each setter stores the new value and raises PropertyChanged
 * only when it differs, so assigning the same value fires nothing. IsMandatoryField, Error and the
 * column indexer together mark all three fields as required. When one is missing, they return a
 * translated mandatory message.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using NormeLin;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    [Serializable]
    public class WsTableInfo : INotifyPropertyChanged, IMandatoryPropertyObject, IDataErrorInfo
    {
        #region Variables
        #endregion

        #region Constructor
        public WsTableInfo() { }
        #endregion

        #region Properties
        private string __tableName;
        /// <summary>
        /// Gets w_s_table_info.table_name
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("TableName")]
        public string TableName
        {
            get { return this.__tableName; }
            set
            {
                if (this.__tableName != value)
                {
                    this.__tableName = value;
                    this.OnPropertyChanged("TableName");
                }
            }
        }
        /// <summary>
        /// Starts at -1, which both checks below treat as not set.
        /// </summary>
        private int __wsId = -1;
        /// <summary>
        /// Gets w_s_table_info.ws_id
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("WsId")]
        public int WsId
        {
            get { return this.__wsId; }
            set
            {
                if (this.__wsId != value)
                {
                    this.__wsId = value;
                    this.OnPropertyChanged("WsId");
                }
            }
        }
        /// <summary>
        /// Default site; it is the same text as TableConstants.DefaultSite, but written out here.
        /// </summary>
        private string __site = "BMC";
        /// <summary>
        /// Gets w_s_table_info.site
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Site")]
        public string Site
        {
            get { return this.__site; }
            set
            {
                if (this.__site != value)
                {
                    this.__site = value;
                    this.OnPropertyChanged("Site");
                }
            }
        }
        #endregion

        #region Method
        #region Public
        #endregion
        #region Private
        /// <summary>
        /// When a column value has changed, rise an event to notify it
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // Raised only when at least one handler is subscribed; the null check avoids invoking
            // an empty event.
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsMandatoryField(string columnName)
        {
            switch (columnName)
            {
                case "WsId":
                case "TableName":
                case "Site":
                    return true;
            }
            return false;
        }
        #region IDataErrorInfo
        public string Error
        {
            get
            {
                // Whole-object check: a WsId of 0 or less, or a blank or whitespace TableName or
                // Site, returns the translated mandatory message; null means the object passes.
                if (this.WsId <= 0 || (string.IsNullOrWhiteSpace(this.TableName) || string.IsNullOrWhiteSpace(this.Site)))
                    return Traduction.TradWord(NormeLin.RowErrorMsg.Mandatory.GetDescription());

                return null;
            }
        }
        public string this[string columnName]
        {
            get
            {
                // Per-column check: only the named column is tested, and for WsId only negative
                // values fail, so 0 passes here; any other column name returns null.
                if (((columnName == "WsId") && this.WsId < 0)
                    || ((columnName == "TableName") && String.IsNullOrWhiteSpace(this.TableName))
                    || ((columnName == "Site") && String.IsNullOrWhiteSpace(this.Site)))
                    return Traduction.TradWord(NormeLin.RowErrorMsg.Mandatory.GetDescription());

                return null;
            }
        }
        #endregion
        public override string ToString()
        {
            // Uses the backing fields in the order id, table, site; for example, 3, T1, BMC.
            return string.Format("{0}, {1}, {2}", __wsId, __tableName, __site);
        }
        #endregion
    }
}
