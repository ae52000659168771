/*
 * Binds one feedback type's capacity for a given year and week to an editable grid row backed by a
 * FbkTypCapacity table. The constructor looks up an existing table row for the type and takes its
 * duration, or else falls back to the supplied default. Edits to FbkCapacity write through to the
 * table row, adding one if needed, while SetDefaultValue discards the row and reverts to the
 * default. PropertyChanged is raised whenever the shown capacity changes.
 */
namespace NormeLin.Plm.Feedback
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Extensions;
    using NormeLin.Plm.Feedback.FbkTypCapacity;
    using System.ComponentModel;

    // =================================================================================================
    // Class: FbkWeekRow
    // =================================================================================================

    public class FbkWeekRow : INotifyPropertyChanged, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        // -------------------------------------------------------------------------------------------------

        private int _fbkTypId;
        /// <summary>
        /// Held in seconds; the public property converts it to and from the display unit.
        /// </summary>
        private double _fbkCapacity;
        private int _defaultCapacity;
        private bool _isDefaultValue;

        private FbkTypCapacity_Table _fbkTypCapacityTable;
        private FbkTypCapacity_Row _fbkTypCapacityRow;

        /// <summary>
        /// Year and week are read only when a new table row has to be created.
        /// </summary>
        private int _year;
        private int _week;

        // -------------------------------------------------------------------------------------------------

        public event PropertyChangedEventHandler PropertyChanged;

        // -------------------------------------------------------------------------------------------------

        public object FbkTypId
        {
            get { return _fbkTypId; }
        }

        // -------------------------------------------------------------------------------------------------

        public double FbkCapacity
        {
            get 
            {
                // In Days mode the stored seconds are divided by 3600 and rounded, e.g. 7200 is
                // shown as 2; otherwise the raw stored value is returned.
                return (ValvoNia.Base.Param.PlanTimeEntryFormatMode == ValvoNia.Base.Enums.PlanTimeEntryFormatModeValues.Days ?
                          (_fbkCapacity / 3600).ToDouble().Round(0) : _fbkCapacity);
            }
            set 
            {
                if (ValvoNia.Base.Param.PlanTimeEntryFormatMode == ValvoNia.Base.Enums.PlanTimeEntryFormatModeValues.Days)
                {
                    // The entered value is multiplied back by 3600, e.g. 2 becomes 7200, so the
                    // field and the table row always hold seconds.
                    double dd = (value.ToDouble() * 3600).ToDouble().Round(0);        // in Sekunden umrechnen

                    // Comparing in seconds means re-entering the same value neither touches the
                    // table nor raises the event.
                    if (_fbkCapacity.ToDouble() != dd)
                    {
                        _fbkCapacity = dd.ToDouble();
                        AddOrUpdateFbkTypCapacityRow();
                        OnPropertyChanged(nameof(FbkCapacity));
                    }
                }
                else 
                { 
                    if (_fbkCapacity != value)
                    {
                        _fbkCapacity = value.ToDouble();

                        AddOrUpdateFbkTypCapacityRow();

                        OnPropertyChanged(nameof(FbkCapacity));
                    }
                }
            }
        }

        // -------------------------------------------------------------------------------------------------

        public int DefaultCapacity
        {
            get { return _defaultCapacity; }
        }

        // -------------------------------------------------------------------------------------------------

        public bool IsDefaultValue
        {
            get { return _isDefaultValue; }
        }

        // -------------------------------------------------------------------------------------------------

        public bool FbkTypCapacityRowIsNull
        {
            get { return _fbkTypCapacityRow == null; }
        }

        // -------------------------------------------------------------------------------------------------
        // Constructor: FbkWeekRow
        // -------------------------------------------------------------------------------------------------

        public FbkWeekRow(int fbkTypId, 
                          FbkTypCapacity_Table fbkTypCapacityTable, 
                          int defaltCapacity,
                          int year, int week)
        {
            _fbkTypId = fbkTypId;
            _fbkTypCapacityTable = fbkTypCapacityTable;

            _defaultCapacity = defaltCapacity;

            _year = year;
            _week = week;

            // The filter uses only the type id, so the first row of that type in the table is
            // taken, whatever its year and week.
            _fbkTypCapacityRow =
                (_fbkTypCapacityTable.SelectFirst($"FDB_TYP_ID = {this._fbkTypId}"));

            // With no stored row the default is applied; that also raises PropertyChanged, which
            // has no subscribers yet at this point.
            if (_fbkTypCapacityRow == null)
            {
                SetDefaultValue();
            }
            else
            {
                // A stored row overrides the default, and IsDefaultValue stays false.
                _fbkCapacity = _fbkTypCapacityRow.FBT_DUR.ToDouble();
            }
        }

        // -------------------------------------------------------------------------------------------------

        private void AddOrUpdateFbkTypCapacityRow()
        {
            // A row is created only when none exists and the type id is positive; for an id of 0
            // or less the value lives only in the field.
            if (_fbkTypCapacityRow == null && _fbkTypId > 0)
            {
                AddFbkTypCapacityRow();
            }

            // The value counts as edited even when no row could be created.
            _isDefaultValue = false;

            if (_fbkTypCapacityRow != null)
            {
                // The row receives the seconds value, never the converted display value.
                _fbkTypCapacityRow.FBT_DUR = _fbkCapacity;
            }
        }

        // -------------------------------------------------------------------------------------------------

        private void AddFbkTypCapacityRow()
        {
            // The row is built against the table's underlying DataTable and then registered
            // through NewRow.
            _fbkTypCapacityRow = new FbkTypCapacity_Row(_fbkTypCapacityTable.GetDataTable());

            _fbkTypCapacityRow.FDB_TYP_ID = _fbkTypId;
            _fbkTypCapacityRow.FBT_YEAR = _year;
            _fbkTypCapacityRow.FBT_WEEK = _week;

            _fbkTypCapacityTable.NewRow(_fbkTypCapacityRow);
        }

        // -------------------------------------------------------------------------------------------------

        protected internal virtual void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        // -------------------------------------------------------------------------------------------------

        public void SetDefaultValue()
        {
            // Resetting removes any stored row, so the default itself is never written to the
            // table.
            _isDefaultValue = true;

            _fbkCapacity = _defaultCapacity;      // Sekunden

            // After this the next edit goes through AddFbkTypCapacityRow again and gets a fresh
            // row.
            DeleteFbkTypCapacityRow();            // Row kann bereits von vorherigem Wert vorhanden sein

            OnPropertyChanged(nameof(FbkCapacity));
        }

        // -------------------------------------------------------------------------------------------------

        protected internal void DeleteFbkTypCapacityRow()
        {
            if (_fbkTypCapacityRow != null)
            {
                // The null check makes repeated calls harmless; clearing the field afterwards
                // stops a removed row from being updated later.
                _fbkTypCapacityTable.Remove(_fbkTypCapacityRow);

                _fbkTypCapacityRow = null;
            }
        }

        // -------------------------------------------------------------------------------------------------

        public bool IsReadOnlyProperty(string propertyName)
        {
            // FbkCapacity is the only editable property; every other name, including unknown ones,
            // reports read-only.
            if (propertyName == nameof(FbkCapacity))
                return false;

            return true;
        }

        // -------------------------------------------------------------------------------------------------

        public bool CanDeleteObject()
        {
            // These rows can never be deleted through the binding layer.
            return false;
        }

        // ---------------------------------------------------------------------------------------
    }
}
