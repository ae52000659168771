/*
 * Holds one bindable value and raises PropertyChanged whenever it really changes, with BeginEdit,
 * EndEdit and CancelEdit for transactional editing. BeginEdit takes a snapshot, EndEdit keeps the
 * new value and drops the snapshot, and CancelEdit restores the snapshot. Each edit call does
 * nothing when the edit state is already what it would set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ElnoRa
{
    [DefaultBindingProperty("Value")]
    public class ValidatorBinder: INotifyPropertyChanged
    {
        #region member variables

        private object _value;

        private object _backupValue;

        private bool _editting = false;

        #endregion

        #region public properties

        public bool EdittingMode
        {
            get
            {
                return _editting;
            }
        }

        [Browsable(true)]
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Static Equals handles null on either side, so assigning an equal value, or null
                // over null, raises no event.
                if (Equals(_value, value) == false)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        public object BackupValue
        {
            get
            {
                return _backupValue;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region public methods

        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void BeginEdit()
        {
            // A second BeginEdit keeps the first snapshot, so a cancel returns to the value from
            // before the first call.
            if (_editting == false)
            {
                if (_value is ICloneable)
                {
                    // Cloning protects the snapshot from in-place changes; a non-cloneable
                    // reference is shared, so its in-place changes are not undone.
                    _backupValue = ((ICloneable)_value).Clone();
                }
                else
                {
                    _backupValue = _value;
                }
                _editting = true;
            }
        }

        public void EndEdit()
        {
            if (_editting)
            {
                _backupValue = null;
                _editting = false;
            }
        }

        public void CancelEdit()
        {
            if (_editting)
            {
                _editting = false;
                // Restoring through the setter raises PropertyChanged when the restored value
                // differs, so bound controls refresh.
                Value = _backupValue;
            }
        }

        #endregion
    }
}
