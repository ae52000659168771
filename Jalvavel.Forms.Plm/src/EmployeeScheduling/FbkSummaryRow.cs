using System.Collections.Generic;
using System.ComponentModel;
using NormeLin.Plm.Feedback;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    /// <summary>
    /// One grid row for a feedback type's planned hours in one year and week. It wraps an optional
    /// stored capacity row, which is created the first time the value is edited.
    /// </summary>
    public class FbkSummaryRow : INotifyPropertyChanged, IReadOnlyPropertyObject
    {
        #region private fields

        private int fbkTypId;
        private double fbkCapacity;
        private int defaultCapacity;
        private bool isDefaultValue;

        private NormeLin.Plm.Feedback.FbkTypCapacity.FbkTypCapacity_Table fbkTypCapacityTable;
        private NormeLin.Plm.Feedback.FbkTypCapacity.FbkTypCapacity_Row fbkTypCapacityRow;

        private int m_Year;
        private int m_Week;

        /// <summary>
        /// Inotifypropertychanged event.
        /// Notify the property of the change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Tyid in property
        /// </summary>
        public object FbkTypId
        {
            get
            {
                return fbkTypId;
            }
        }
        /// <summary>
        /// Fbkcapacity
        /// </summary>
        public double FbkCapacity
        {
            get
            {
                return fbkCapacity;
            }
            set
            {
                //if the given new value and private field value are notequal, then update the property.
                if (fbkCapacity != value)
                {
                    // This converts through the object extension with a fallback of 0.0.
                    double newCapacity = ((object)value).ToDouble(0.0);
                    fbkCapacity = newCapacity;
                    // The stored row is updated before the change is announced, so listeners that
                    // read the table see the new value.
                    UpdateFbkTypCapacityRow();
                    OnPropertyChanged("FbkCapacity");
                }
            }
        }
        /// <summary>
        /// Defaultcapacity
        /// </summary>
        public int DefaultCapacity
        {
            get
            {
                return defaultCapacity;
            }
        }
        /// <summary>
        /// Isdefaultvalue
        /// </summary>
        public bool IsDefaultValue
        {
            get
            {
                return isDefaultValue;
            }
        }
        /// <summary>
        /// Fbktypcapacityrowisnull
        /// </summary>
        public bool FbkTypCapacityRowIsNull
        {
            get
            {
                return fbkTypCapacityRow == null;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="fbkTypId">The fbktypid.</param>
        /// <param name="fbkTypCapacityTable">The fbktypcapacitytable.</param>
        /// <param name="defaltCapacity">The default capacity.</param>
        /// <param name="year">The year.</param>
        /// <param name="week">The week.</param>
        public FbkSummaryRow(int fbkTypId, NormeLin.Plm.Feedback.FbkTypCapacity.FbkTypCapacity_Table fbkTypCapacityTable, int defaltCapacity, int year, int week)
        {
            this.fbkTypId = fbkTypId;
            this.fbkTypCapacityTable = fbkTypCapacityTable;
            this.defaultCapacity = defaltCapacity;

            this.m_Year = year;
            this.m_Week = week;

            // The lookup uses the type id as a string. Year and week are not part of this lookup.
            this.fbkTypCapacityRow = fbkTypCapacityTable.SelectFirst("" + this.fbkTypId.ToString());

            if (fbkTypCapacityRow != null)
            {
                // A stored value wins even when it is 0. The default is used only when no row was
                // found.
                this.fbkCapacity = ((object)fbkTypCapacityRow.FBT_DUR).ToDouble(0.0);
            }
            else
            {
                // If the default is 0 or less, the capacity stays 0 and IsDefaultValue stays
                // false.
                SetDefaultValue();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Updates the fbk typ capacity row.
        /// </summary>
        private void UpdateFbkTypCapacityRow()
        {
            // A record is created only for a positive type id. For zero or a negative id, the
            // edited value stays in memory only.
            if (fbkTypCapacityRow == null && fbkTypId > 0)
            {
                CreateFbkTypCapacity();
            }

            // The default flag is cleared even when no row exists (type id not above zero),
            // because the value was still edited by the user.
            isDefaultValue = false;

            if (fbkTypCapacityRow != null)
            {
                fbkTypCapacityRow.FBT_DUR = fbkCapacity;
            }
        }
        /// <summary>
        /// Creates the fbk typ capacity.
        /// </summary>
        private void CreateFbkTypCapacity()
        {
            // The row is built against the table's schema. Year and week are written only when the
            // row is created.
            fbkTypCapacityRow = new NormeLin.Plm.Feedback.FbkTypCapacity.FbkTypCapacity_Row(fbkTypCapacityTable.GetDataTable());
            fbkTypCapacityRow.FDB_TYP_ID = fbkTypId;
            fbkTypCapacityRow.FBT_YEAR = m_Year;
            fbkTypCapacityRow.FBT_WEEK = m_Week;
            fbkTypCapacityTable.NewRow(fbkTypCapacityRow);
        }
        #endregion

        #region Protected Internal Methods
        /// <summary>
        /// Firing onploperty change event.
        /// </summary>
        /// <param name="PropertyName">PropertyName</param>
        protected internal virtual void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        /// <summary>
        /// Sets the default value.
        /// </summary>
        protected internal void SetDefaultValue()
        {
            if (defaultCapacity > 0)
            {
                isDefaultValue = true;
                // This sets the field directly instead of going through the setter, so showing a
                // default never creates or changes a stored record.
                fbkCapacity = defaultCapacity;
                OnPropertyChanged("FbkCapacity");
            }
        }
        /// <summary>
        /// Deletes the fbk typ capacity row.
        /// </summary>
        protected internal void DeleteFbkTypCapacityRow()
        {
            if (fbkTypCapacityRow != null)
            {
                fbkTypCapacityTable.Remove(fbkTypCapacityRow);
                // Clearing the reference means the next edit creates a new row. The displayed
                // capacity is left unchanged.
                fbkTypCapacityRow = null;
            }
        }
        #endregion

        #region Implementations
        /// <summary>
        /// Determine if the propertyname is read-only propery or not.
        /// </summary>
        /// <param name="propertyName">PropertyName</param>
        /// <returns>False for FbkTypId, otherwise true</returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // This is an exact, case-sensitive name match.
            if (propertyName == "FbkTypId")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Determine if the object can be deleted or not
        /// </summary>
        /// <returns>False</returns>
        public bool CanDeleteObject()
        {
            // This always returns false, whatever the row's state.
            return false;
        }
        #endregion
    }
}
