/*
 * Holds one grid row: a part error type, plus the fix action types that could repair it. The
 * user's choice is kept in Fix. ERR_FIX shows that choice to the grid as 1 or 0 and also accepts
 * it in that form. Edits to Fix are ignored when no action type exists. The read-only and
 * error-info members make the fix column the only editable one, and flag it only when no fix is
 * available.
 */
using System.ComponentModel;
using ValvoNia.Base;
using Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class PartErrorRow : IReadOnlyPropertyObject, SolveVanDataErrorInfo, IDataErrorInfo, INotifyPropertyChanged
    {
        private PartErrorType partErrorType;
        /// <summary>
        /// Candidate fixes for this error; only the first is ever returned by GetFix.
        /// </summary>
        private IFixErrorPartActionType[] actionType;

        private bool fix;

        public string ErrorType { get { return this.partErrorType.TradText; } }
        public bool Fix 
        {
            get { return fix; }
            set
            {
                // Writes are dropped silently when there is no action, so the tick can never be
                // set on a row that has nothing to run.
                if (this.FixAvailable)
                {
                    if (this.fix != value)
                    {
                        this.fix = value;
                        this.OnPropertyChanged("Fix");
                        // Both names are raised because the grid may be bound to either Fix or
                        // ERR_FIX.
                        this.OnPropertyChanged("ERR_FIX");
                    }
                }
            }
        }
        public bool FixAvailable { get { return this.actionType.Length != 0; } }

        public object ERR_TYPE { get { return this.ErrorType; } }
        public object ERR_FIX
        {
            get
            {
                return this.Fix ? 1 : 0; 
            }
            set
            {
                // For example, DBNull gives false, the bool true gives true, the string "1" gives
                // true, and "0" or any other value gives false.
                if (value.IsNullOrDbNull()) this.Fix = false;
                else if (value is bool) this.Fix = (bool)value;
                else if (value.ToString() == "1") this.Fix = true;
                else this.Fix = false;

            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public PartErrorRow(PartErrorType partErrorType, IFixErrorPartActionType[] actionType)
        {

            this.partErrorType = partErrorType;
            this.actionType = actionType;
        }

        public IFixErrorPartActionType GetFix()
        {
            // fix can only become true when actionType is non-empty, so index 0 exists whenever it
            // is read.
            return this.fix ? this.actionType[0] : null;
        }
        
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region IReadOnlyPropertyObject Members
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            // Every property except the fix columns is read-only. The fix columns become read-only
            // too when there is nothing to apply.
            if (propertyName == "ERR_FIX" || propertyName == "Fix") return !this.FixAvailable;

            return true;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            // Rows are never deletable, which matches the table's AllowRemove = false.
            return false;
        }

        #endregion

        #region SolveVanDataErrorInfo Members

        /// <summary>
        /// The error text below is shown as information only and does not stop the form from being
        /// accepted.
        /// </summary>
        bool SolveVanDataErrorInfo.AllowSavingIfError { get { return true; } }

        string IDataErrorInfo.Error { get { return null; } }

        string IDataErrorInfo.this[string columnName]
        {
            get 
            {
                // The message is returned only when no fix is available; rows that can be fixed
                // show no error.
                if (columnName == "ERR_FIX" || columnName == "Fix")
                {
                    if (!this.FixAvailable)
                    {
                        return Traduction.TradWord("Une action est disponible");
                    }
                }
                return null;
            }
        }

        #endregion
    }
}
