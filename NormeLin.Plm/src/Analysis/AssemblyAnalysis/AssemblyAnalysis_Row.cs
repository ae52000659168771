/*
 * Wraps a data row as a read-only assembly analysis record whose columns are exposed through
 * virtual properties read by column name, so subclasses can blank or redirect single columns.
 * READY_TO_ASS is the only writable value: UpdateProgressMonitor copies it from a progress monitor
 * entry and raises change notifications. Disposal runs once through Dispose, which calls the
 * overridable OnDisposing to raise the Disposing event and then drops the reference to the owning
 * table.
 */
namespace NormeLin.Plm.Analysis.AssemblyAnalysis
{
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.ProgressMonitor;
    using ValvoNia.Base.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    [DebuggerDisplay("{this.DisplayName}, ASS_QTY={this.ASS_QTY}")]
    public partial class AssemblyAnalysis_Row : Row, IExpandObject, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Keyed by property name; must be assigned before UpdateProgressMonitor, whose loop throws
        /// a NullReferenceException on null.
        /// </summary>
        private Dictionary<string, ProgressMonitorData> localProgressMonitor;
        /// <summary>
        /// isDisposing blocks re-entry while OnDisposing runs; isDisposed turns later Dispose calls
        /// into no-ops.
        /// </summary>
        protected bool isDisposed;
        protected bool isDisposing;
        /// <summary>
        /// Set only by the three-argument constructor and cleared after disposal; the other
        /// constructors leave it null.
        /// </summary>
        protected AssemblyAnalysis_Table assemblyAnalysisTable;
        private object localExpand;
        private Dictionary<string, bool> localLoaded;
        private EventHandler localDisposing;

        public virtual object COM_ID => this["COM_ID"];

        public virtual object COM_NAM => this["COM_NAM"];

        public virtual object DWG_ID => this["DWG_ID"];

        public virtual object DWG_NAM => this["DWG_NAM"];

        public virtual object ASS_ID => this["ASS_ID"];

        public virtual object ASS_NAM => this["ASS_NAM"];

        public virtual object PCE_NAM => this["PCE_NAM"];

        public virtual object ASS_QTY => this["ASS_QTY"];

        public virtual object PRF_NAM => this["PRF_NAM"];

        public virtual object ASS_WGT => this["ASS_WGT"];

        public virtual object ASS_SUR => this["ASS_SUR"];

        public virtual object ASS_LEN => this["ASS_LEN"];

        public virtual object ASS_WDT => this["ASS_WDT"];

        public virtual object ASS_DEPTH => this["ASS_DEPTH"];

        public virtual object COM_UNI => this["COM_UNI"];

        public virtual object ASS_DES => this["ASS_DESC"];

        public virtual object ASS_TYP => this["ASS_TYP"];

        public virtual object DWG_LIV => this["DWG_LIV"];

        public virtual object ASS_LIV => this["ASS_LIV"];

        public virtual object MEF_ID => this["MEF_ID"];

        public virtual object MEF_NAM => this["MEF_NAM"];

        public virtual object PCE_ID => this["PCE_ID"];

        public string DisplayName => this.GetAssemblyDisplayName();

        public virtual object READY_TO_ASS
        {
            get
            {
                // A missing column or a stored value below 0 reads as DBNull; 0 or above comes
                // back as a boxed int.
                return this.ContainProperty("READY_TO_ASS") && this["READY_TO_ASS"].ToInt32(0) > -1 ? (object)this["READY_TO_ASS"].ToInt32(0) : DBNull.Value;
            }

            set
            {
                if (this.ContainProperty("READY_TO_ASS"))
                {
                    // The value must be a boxed int or the cast throws; the write and the
                    // notification happen only when the number differs, and a row without the
                    // column ignores the assignment.
                    if (this["READY_TO_ASS"].ToInt32(0) != (int)value)
                    {
                        this["READY_TO_ASS"] = (int)value;
                        this.NotifyPropertyChanged("READY_TO_ASS");
                    }
                }
            }
        }

        public virtual object Expand
        {
            get
            {
                return this.localExpand;
            }

            set
            {
                this.localExpand = value;
            }
        }

        public int MaxQty => -1;

        public virtual string JoinExpression
        {
            get
            {
                // With DWG_ID 3 and ASS_ID 8 this yields "ASS_ID = 3 AND PCE_ID = 8"; sub items
                // override it to add a third clause.
                return string.Format("ASS_ID = {0} AND PCE_ID = {1}", this.DWG_ID, this.ASS_ID);
            }
        }

        public virtual string Name => this.ASS_NAM.ToString();

        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get
            {
                return this.localProgressMonitor;
            }

            set
            {
                this.localProgressMonitor = value;
            }
        }

        public Dictionary<string, bool> Loaded
        {
            get
            {
                return this.localLoaded;
            }

            set
            {
                this.localLoaded = value;
            }
        }

        public void UpdateProgressMonitor()
        {
            // Raised before and regardless of the lookup; if a ready entry is found, the setter
            // raises it again only when the number changed.
            this.NotifyPropertyChanged("READY_TO_ASS");
            foreach (KeyValuePair<string, ProgressMonitorData> keyValuePair in this.localProgressMonitor)
            {
                if (keyValuePair.Key == "READY_TO_ASS")
                {
                    if (keyValuePair.Value != null)
                    {
                        if (keyValuePair.Value.WaitingData == false)
                        {
                            // Reads the text of the first value of the entry's first element as an
                            // int, then stops, since dictionary keys are unique.
                            this.READY_TO_ASS = keyValuePair.Value[0].Values.ElementAt<ProgressMonitorValue>(0).Value.Text.ToInt32(0);
                            return;
                        }
                    }
                }
            }
        }

        public event EventHandler Disposing
        {
            // Both accessors combine or remove the handler on a snapshot and publish it with
            // CompareExchange, retrying if another thread changed the field in between, so
            // concurrent subscriptions are not lost.
            add
            {
                EventHandler eventHandler;
                EventHandler comparand = this.localDisposing;
                do
                {
                    eventHandler = comparand;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler, value);
                    comparand = Interlocked.CompareExchange(ref this.localDisposing, value2, eventHandler);
                }
                while (comparand != eventHandler);
            }

            remove
            {
                EventHandler eventHandler;
                EventHandler comparand = this.localDisposing;
                do
                {
                    eventHandler = comparand;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler, value);
                    comparand = Interlocked.CompareExchange(ref this.localDisposing, value2, eventHandler);
                }
                while (comparand != eventHandler);
            }
        }

        public AssemblyAnalysis_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public AssemblyAnalysis_Row(DataTable dt)
            : base(dt)
        {
        }

        public AssemblyAnalysis_Row(DataRow dtRow, AssemblyAnalysis_Table assemblyAnalysisTable)
            : base(dtRow)
        {
            if (assemblyAnalysisTable == null)
            {
                throw new ArgumentNullException();
            }
            this.assemblyAnalysisTable = assemblyAnalysisTable;
            base.NotifyChangedWhenDetached = true;
        }

        private string GetAssemblyDisplayName()
        {
            return StringFunctions.GetAssemblyDisplayName(this.COM_NAM.ToStringValue(null), this.DWG_NAM.ToStringValue(null), this.ASS_NAM.ToStringValue(null));
        }

        public void Dispose()
        {
            // A second call, or one made from a Disposing handler while disposal runs, returns at
            // once.
            if (this.isDisposed == false)
            {
                if (this.isDisposing == false)
                {
                    this.isDisposing = true;
                    this.OnDisposing();
                    // Cleared only after OnDisposing, because overrides such as the item row's
                    // still call into the table.
                    this.assemblyAnalysisTable = null;
                    this.isDisposing = false;
                    this.isDisposed = true;
                }
            }
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            // Every property reports read-only and no row can be deleted, whatever name is passed.
            return true;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        protected virtual void OnDisposing()
        {
            // Raises Disposing with this row as sender; overrides do their own cleanup and call
            // the base to raise it.
            if (this.localDisposing != null)
            {
                this.localDisposing(this, new EventArgs());
            }
        }
    }
}
