/*
 * Abstract base for one row of a cutting-optimization view table: it keeps a reference to its
 * owning table, declares object-typed column properties that subclasses must supply, and handles
 * change notification and disposal. Change notifications are dropped once disposal starts, so
 * listeners hear nothing from a row that is being or has been disposed. Dispose raises Disposing
 * while the row still holds its table, then clears that reference and marks the row disposed. The
 * IDataErrorInfo, read-only and delete queries return fixed virtual defaults that subclasses may
 * override.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.OptimizeCuttingView
{
    #region abstract OptimizeCuttingViewRow
    public abstract partial class OptimizeCuttingViewRow : IExpandObject, System.ComponentModel.INotifyPropertyChanged, System.IDisposable, IReadOnlyPropertyObject, System.ComponentModel.IDataErrorInfo
    {
        #region PropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When called with no argument, CallerMemberName fills propertyName with the calling
        /// member's name, so a property setter can call OnPropertyChanged() without naming itself.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The flags are checked before raising the event, so a property changed by a Disposing
            // handler while Dispose runs produces no notification, and neither does any change
            // after disposal.
            if (this.isDisposing || this.isDisposed)
                return;
            {
                // The row itself is the sender; with no subscribers nothing is raised.
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Disposing
        public event EventHandler Disposing;
        /// <summary>
        /// This method has no disposal guard of its own; Dispose calls it while isDisposing is true
        /// and the table reference is still set, so handlers can still reach
        /// OptimizeCuttingViewTable.
        /// </summary>
        protected virtual void OnDisposing()
        {
            if (Disposing != null) Disposing(this, new EventArgs());
        }
        #endregion

        #region Constructors
        /// <summary>
        /// A row cannot exist without its table: null throws ArgumentNullException (with no
        /// parameter name), and members such as DeleteBaseRowOnDispose rely on the reference being
        /// set until Dispose clears it.
        /// </summary>
        protected OptimizeCuttingViewRow(OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            if (optimizeCuttingViewTable == null)
                throw new System.ArgumentNullException();
            this.optimizeCuttingViewTable = optimizeCuttingViewTable;
        }
        #endregion


        #region BAR_LOCK property
        /// <summary>
        /// Column values are typed as object, so each subclass decides how a value is stored and
        /// converted; some columns are get-only here, others (Expand, WS_ID, BAR_QTY and several
        /// BAR_ columns) also require a setter.
        /// </summary>
        public abstract object BAR_LOCK
        {
            get;
        }
        #endregion

        #region BAR_CHK property
        public abstract object BAR_CHK
        {
            get;
        }
        #endregion

        #region NST_CTL property
        public abstract object NST_CTL
        {
            get;
        }
        #endregion

        #region Expand property
        public abstract object Expand
        {
            get;
            set;
        }
        #endregion

        #region BAR_IDT property
        public abstract object BAR_IDT
        {
            get;
        }
        #endregion

        #region BAR_IDT_DISPLAY property
        public abstract object BAR_IDT_DISPLAY
        {
            get;
        }
        #endregion

        #region PRF_ID property
        public abstract object PRF_ID
        {
            get;
        }
        #endregion

        #region PRF_ID_DISPLAY property
        public abstract object PRF_ID_DISPLAY
        {
            get;
        }
        #endregion

        #region MAT_ID property
        public abstract object MAT_ID
        {
            get;
        }
        #endregion 

        #region TRT_ID property
        public abstract object TRT_ID
        {
            get;
        }
        #endregion

        #region WS_ID property
        public abstract object WS_ID
        {
            get;
            set;
        }
        #endregion

        #region WS_ID_SEC property
        public abstract object WS_ID_SEC
        {
            get;
        }
        #endregion       

        #region BAR_QTY property
        public abstract object BAR_QTY
        {
            get;
            set;
        }
        #endregion

        #region NST_LEN property
        public abstract object NST_LEN
        {
            get;
        }
        #endregion

        #region NST_WDT property
        public abstract object NST_WDT
        {
            get;
        }
        #endregion

        #region NST_CST property
        public abstract object NST_CST
        {
            get;
        }
        #endregion

        #region BAR_CHU property
        public abstract object BAR_CHU
        {
            get;
        }
        #endregion        

        #region BAR_RIB property
        public abstract object BAR_RIB
        {
            get;
        }
        #endregion                
       
        #region BAR_CHU_PERCENT property
        public abstract object BAR_CHU_PERCENT
        {
            get;
        }
        #endregion

        #region BAR_RIB_PERCENT property
        public abstract object BAR_RIB_PERCENT
        {
            get;
        }
        #endregion

        #region BAR_RMQ property
        public abstract object BAR_RMQ
        {
            get;
            set;
        }
        #endregion

        #region BAR_TYP_ID property
        public abstract object BAR_TYP_ID
        {
            get;
            set;
        }
        #endregion

        #region NST_TYP_ICON property
        public abstract object NST_TYP_ICON
        {
            get;
        }
        #endregion     
    
        #region NST_LCK property
        public abstract object NST_LCK
        {
            get;
        }
        #endregion

        #region BAR_UNI property
        public abstract object BAR_UNI
        {
            get;
        }
        #endregion

        #region BAR_UNI_DISPLAY property
        public abstract object BAR_UNI_DISPLAY
        {
            get;
        }
        #endregion        

        #region NBM_FIN_ICON property
        public abstract object NBM_FIN_ICON         
        {
            get;
        }
        #endregion

        #region BAR_GUID property
        public abstract object BAR_GUID
        {
            get;
            set;
        }
        #endregion

        #region BAR_STAGE property
        public abstract object BAR_STAGE
        {
            get;
            set;
        }
        #endregion

        #region BAR_TOTAL_WASTE property
        public abstract object BAR_TOTAL_WASTE
        {
            get;
            set;
        }
        #endregion

        #region BAR_FRONT_WASTE property
        public abstract object BAR_FRONT_WASTE
        {
            get;
            set;
        }
        #endregion

        #region BAR_LENGTH_USED property
        public abstract object BAR_LENGTH_USED
        {
            get;
            set;
        }
        #endregion

        #region BAR_NEED_RECALC property
        public abstract object BAR_NEED_RECALC
        {
            get;
            set;
        }
        #endregion

        #region BAR_FORC_PRM property
        public abstract object BAR_FORC_PRM
        {
            get;
            set;
        }
        #endregion

        #region BDN_ID property
        public abstract object BDN_ID
        {
            get;
        }
        #endregion

        #region COM_STD property
        public abstract object COM_STD
        {
            get;
        }
        #endregion

        #region FrontCutting
        public abstract object FrontCutting
        {
            get;
        }
        #endregion

        #region BackCutting
        public abstract object BackCutting
        {
            get;
        }
        #endregion        

        #region TOL_COD_LIST property
        public abstract object TOL_COD_LIST
        {
            get;
        }
        #endregion

        #region BAR_IDX property
        public abstract object BAR_IDX
        {
            get;
            set;
        }
        #endregion                

        #region ROW_ID
        public abstract object ROW_ID
        {
            get;            
        }
        #endregion        

        #region BAR_INFO_ERROR
        public abstract object BAR_INFO_ERROR
        {
            get;
        }
        #endregion
    
        #region IsDisposed property
        /// <summary>
        /// Protected, so subclasses can read it directly; in this class it becomes true only as the
        /// last step of Dispose and is never reset.
        /// </summary>
        protected bool isDisposed;
        public bool IsDisposed
        {
            get
            {
                return this.isDisposed;
            }
        }
        #endregion

        #region IsDisposing property
        /// <summary>
        /// True only while Dispose is running OnDisposing, which is the window in which
        /// OnPropertyChanged and a nested Dispose call are suppressed.
        /// </summary>
        protected bool isDisposing;
        public bool IsDisposing
        {
            get
            {
                return this.isDisposing;
            }
        }
        #endregion        

        #region DeleteBaseRowOnDispose property
        /// <summary>
        /// Delegates to the owning table, so by default every row of one table gives the same
        /// answer; because Dispose sets the table field to null, this is only meaningful on a row
        /// that has not been disposed.
        /// </summary>
        protected virtual bool DeleteBaseRowOnDispose
        {
            get
            {
                return this.optimizeCuttingViewTable.DeleteBaseRowOnDispose;
            }
        }
        #endregion

        #region OptimizeCuttingViewTable property
        protected OptimizeCuttingViewTable optimizeCuttingViewTable;

        public OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get
            {
                return this.optimizeCuttingViewTable;
            }
        }
        #endregion

        #region Dispose method
        public void Dispose()
        {
            // Re-entrancy guard: a second Dispose call, or one made from inside a Disposing
            // handler, returns at once, so Disposing fires at most once per row.
            if (this.isDisposed || this.isDisposing)
                return;
            this.isDisposing = true;
            {
                // The event is raised before the table reference is cleared so handlers can still
                // use the table.
                OnDisposing();
                // The flags end with isDisposing false and isDisposed true, so IsDisposing reports
                // only the span of the Disposing event while IsDisposed stays true afterwards.
                this.isDisposing = false;
                optimizeCuttingViewTable = null;
                this.isDisposed = true;
            }
        }
        #endregion

        #region IDataErrorInfo implementation
        #region Error property
        /// <summary>
        /// Returning null tells IDataErrorInfo consumers that the row as a whole has no error.
        /// </summary>
        public virtual string Error
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region default Indexer
        /// <summary>
        /// Returns null for every column name, meaning no column-level error unless a subclass
        /// overrides it.
        /// </summary>
        public virtual string this[string columnName]
        {
            get
            {
                return null;
            }
        }
        #endregion        
        #endregion        

        #region IsReadOnlyProperty method
        /// <summary>
        /// Reports every property as read-only, whatever name is passed, including null or a name
        /// that is not a column.
        /// </summary>
        public virtual bool IsReadOnlyProperty(string PropertyName) 
        {
            return true;
        }
        #endregion        

        #region virtual method Can Delete Row
        /// <summary>
        /// By default every row may be deleted; subclasses can override this to refuse deletion.
        /// </summary>
        public virtual bool CanDeleteObject()
        {
            return true;
        }
        #endregion

        #region UpdateDisplayUnit method

        /// <summary>
        /// Raises change notifications for the two display columns so bound views re-read them
        /// without any stored value changing; on a disposing or disposed row both calls do nothing
        /// because of the guard in OnPropertyChanged.
        /// </summary>
        public void UpdateDisplayUnit()
        {
            OnPropertyChanged("PRF_ID_DISPLAY");
            OnPropertyChanged("BAR_IDT_DISPLAY");
        }

        #endregion
    }
    #endregion
}
