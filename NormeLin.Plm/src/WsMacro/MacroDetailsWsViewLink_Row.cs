/*
 * Wraps one row of the macro-details-to-workstation view for data binding: each property reads the
 * column of the same name straight from the underlying SP_DataRow, so no value is cached. Only
 * WSMACD_ID_DEFAULT has a setter, which writes into the row and raises PropertyChanged, and
 * IsReadOnlyProperty reports every other name as read-only.
 */
using System.ComponentModel;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.WsMacro
{
    public class MacroDetailsWsViewLink_Row : INotifyPropertyChanged,IReadOnlyPropertyObject
    {
        /// <summary>
        /// The row is held, not copied, so a write through the setter changes the data table the
        /// row belongs to.
        /// </summary>
        private readonly SP_DataRow dataRow;

        #region Properties zzz

        public object MACD_ID
        {
            get { return dataRow["MACD_ID"]; }
        }
        public object MACF_NAM
        {
            get { return dataRow["MACF_NAM"]; }
        }
        /// <summary>
        /// Values come back as object and can be DBNull for the workstation columns when the outer
        /// joins found no match.
        /// </summary>
        public object WS_ID_POSSIBLE
        {
            get { return dataRow["WS_ID_POSSIBLE"]; }
        }
        public object WSMACD_ID_POSSIBLE
        {
            get { return dataRow["WSMACD_ID_POSSIBLE"]; }
        }
        public object WS_NAM_POSSIBLE
        {
            get { return dataRow["WS_NAM_POSSIBLE"]; }
        }
        public object MACD_CAT
        {
            get { return dataRow["MACD_CAT"]; }
        }
        public object MACD_VER
        {
            get { return dataRow["MACD_VER"]; }
        }
        public object WSMACD_ID_DEFAULT
        {
            get
            { return dataRow["WSMACD_ID_DEFAULT"]; }
            set
            {
                // The value is stored before the event is raised, so handlers read the new value;
                // the event fires even when the value is unchanged.
                dataRow["WSMACD_ID_DEFAULT"] = value;
                OnPropertyChanged("WSMACD_ID_DEFAULT");
            }
        }
        #endregion

        #region automatically called methods

        public MacroDetailsWsViewLink_Row(SP_DataRow dataRow)
        {
            this.dataRow = dataRow;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion

        #endregion

        #region IPropertyCollection Members
        public bool IsReadOnlyProperty(string propertyName)
        {
            // The comparison is exact and case-sensitive, so any other spelling is treated as
            // read-only.
            if (propertyName == "WSMACD_ID_DEFAULT")
                return false;
            else
                return true;
        }

        public bool CanDeleteObject()
        {
            // Rows of this view can never be deleted through the binding.
            return false;
        }
        #endregion
    }
}
