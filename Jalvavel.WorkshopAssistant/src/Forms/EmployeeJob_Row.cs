/*
 * Wraps one employee job as a data row whose typed properties read and write named columns through
 * the base row's string indexer, and keeps a reference to the owning EmployeeJob_Table. Most
 * columns are exposed read-only. Selection, status, time, input time and quantity can be written,
 * and only a JOB_TIME write raises a property-changed notification. Dispose raises the Disposing
 * event at most once and then releases the table reference.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using NormeLin;
using System;
using System.Diagnostics;

namespace Jalvavel.WorkshopAssistant.Forms
{
    [DebuggerDisplay("JOB_ID={this.JOB_ID}, JOB_STATUS={this.JOB_STATUS}")]
    public class EmployeeJob_Row : Row, IExpandObject, IDisposable, IReadOnlyPropertyObject
    {
        /// <summary>
        /// isDisposing makes a Dispose call from inside a Disposing handler return at once, and
        /// isDisposed turns every later call into a no-op.
        /// </summary>
        protected bool isDisposed;
        protected bool isDisposing;

        /// <summary>
        /// Set by the constructor and cleared by Dispose, so EmployeeJobTable returns null after
        /// disposal.
        /// </summary>
        protected EmployeeJob_Table employeeJobTable;

        public EmployeeJob_Table EmployeeJobTable
        {
            get { return this.employeeJobTable; }
        }

        #region IExpandObject

        /// <summary>
        /// Holds whatever expansion state callers assign; EmployeeJob_Factory.CollapseTrackings
        /// writes 0 here for rows it collapses.
        /// </summary>
        private object expand;

        public virtual object Expand
        {
            get { return this.expand; }
            set { this.expand = value; }
        }

        #endregion

        #region DisposableObject

        public event EventHandler Disposing;

        public virtual object ITM_ORD
        {
            get { return this["ITM_ORD"]; }
        }

        public virtual object JOB_SELECT
        {
            get { return this["JOB_SELECT"]; }
            set { this["JOB_SELECT"] = value; }
        }

        public virtual object JOB_ID
        {
            get { return this["JOB_ID"]; }
        }

        public virtual object JOB_STATUS
        {
            get { return this["JOB_STATUS"]; }
            set { this["JOB_STATUS"] = value; }
        }

        public virtual object JOB_TIME
        {
            get { return this["JOB_TIME"]; }
            // Unlike the other setters, this one calls OnPropertyChanged, so listeners are told
            // when the tracked time changes; writes to status, quantity, selection and input time
            // store the value silently.
            set { this["JOB_TIME"] = value; OnPropertyChanged("JOB_TIME"); }
        }

        public virtual object JOB_INPUT_TIME
        {
            get { return this["JOB_INPUT_TIME"]; }
            set { this["JOB_INPUT_TIME"] = value; }
        }

        public virtual object ENTITY_TYP
        {
            get { return this["ENTITY_TYP"]; }
        }

        public virtual object ENTITY_NAM
        {
            get { return this["ENTITY_NAM"]; }
        }

        public virtual object MEF_NAM
        {
            get { return this["MEF_NAM"]; }
        }

        public virtual object COM_NAM
        {
            get { return this["COM_NAM"]; }
        }

        public virtual object NES_BON
        {
            get { return this["NES_BON"]; }
        }

        public virtual object PRF_NAM
        {
            get { return this["PRF_NAM"]; }
        }

        public virtual object MAT_NAM
        {
            get { return this["MAT_NAM"]; }
        }

        public virtual object TRT_NOM
        {
            get { return this["TRT_NOM"]; }
        }

        public virtual object PNT_NOM
        {
            get { return this["PNT_NOM"]; }
        }

        public virtual object LENGTH
        {
            get { return this["LENGTH"]; }
        }

        public virtual object WIDTH
        {
            get { return this["WIDTH"]; }
        }

        public virtual object QUANTITY
        {
            get { return this["QUANTITY"]; }
            set { this["QUANTITY"] = value; }
        }

        public virtual object PART_DWG_NAM
        {
            get { return this["PART_DWG_NAM"]; }
        }

        public virtual object PART_ASS_NAM
        {
            get { return this["PART_ASS_NAM"]; }
        }

        public virtual object PART_PCE_NAM
        {
            get { return this["PART_PCE_NAM"]; }
        }

        public virtual object NESTING_BAR_IDT
        {
            get { return this["NESTING_BAR_IDT"]; }
        }

        public virtual object NESTING_BAR_GUID
        {
            get { return this["NESTING_BAR_GUID"]; }
        }

        public virtual object BUNDLE_BDL_ORD
        {
            get { return this["BUNDLE_BDL_ORD"]; }
        }

        public EmployeeJob_Row(EmployeeJob_Table employeeJobTable)
        {
            // A row without its owning table is rejected here, so EmployeeJobTable stays non-null
            // until Dispose runs.
            if (employeeJobTable == null)
            {
                throw new ArgumentNullException();
            }

            this.employeeJobTable = employeeJobTable;
        }

        protected virtual void OnDisposing()
        {
            // Raising is skipped when no handler is subscribed.
            if (this.Disposing != null)
            {
                this.Disposing(this, new EventArgs());
            }
        }

        /// <summary>
        /// The order matters. The flag is set before Disposing is raised, so a handler that calls
        /// Dispose again returns immediately. The table reference is dropped only after the
        /// handlers have run, so they can still read EmployeeJobTable.
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposed == true)
            {
                return;
            }
            else if (this.isDisposing == true)
            {
                return;
            }

            this.isDisposing = true;

            this.OnDisposing();

            this.employeeJobTable = null;

            this.isDisposing = false;
            this.isDisposed = true;
        }

        #endregion

        /// <summary>
        /// Reports every property as read-only without looking at the name, including the
        /// properties that have setters in this class.
        /// </summary>
        public virtual bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }

        /// <summary>
        /// Deletion through this interface is always refused; list rows are removed by
        /// EmployeeJob_Factory through RemoveAt.
        /// </summary>
        public virtual bool CanDeleteObject()
        {
            return false;
        }
    }
}
