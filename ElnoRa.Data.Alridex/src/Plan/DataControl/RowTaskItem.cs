using DlhSoft.Windows.Data;
using ElnoRa.Data.Alridex.Properties;
using ValvoNia.Base;
using NormeLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
   
        /// <summary>
        /// Binds one database row to a Gantt task item: the row's Tag points back to this item, and
        /// row changes are forwarded only when checking was requested at construction.
        /// </summary>
        public abstract class RowTaskItem<T> : SpTaskItem, INotifyPropertyChanged, IDisposable where T : Row
        {
        private T row;
        private bool checkRowModification = true;
        private bool suspendCheckRowModification;
        private bool lockTask;
        private bool internalLockTask;
        private Marker lockMarker;

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Gets the current database row.
        /// </summary>
        public T Row { get { return row; } }
        /// <summary>
        /// Gets a flag indicating whether row changes are automatically updated.
        /// </summary>
        public bool CheckRowModification { get { return checkRowModification; } }
        /// <summary>
        /// Gets or sets a flag to indicate whether to suspend checking row modifications.
        /// </summary>
        public bool SuspendCheckRowModification { get { return suspendCheckRowModification; } set { suspendCheckRowModification = value; } }
        /// <summary>
        /// Gets or sets a flag indicating whether to lock this task, therefore preventing user changes on it.
        /// </summary>
        public bool LockTask
        {
            // The effective lock combines the user flag with the internal one, so clearing
            // LockTask alone does not unlock a task while an internal lock is set.
            get { return internalLockTask || lockTask; }
            set
            {
                // Only a real change reapplies start limits and the marker; setting the same value
                // again is a no-op.
                if (lockTask != value)
                {
                    lockTask = value;
                    OnLockTaskChanged();
                    OnPropertyChanged(nameof(LockTask));
                }
            }
        }
        /// <summary>
        /// Gets a flag indicating whether to lock this task internally for computation purposes, therefore preventing user changes on it.
        /// </summary>
        public bool InternalLockTask { get { return internalLockTask; } }
        /// <summary>
        /// Occurs when a row property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { PropertyChangedEventHandler handler; PropertyChangedEventHandler oldHandler = propertyChanged; do { handler = oldHandler; PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(handler, value); oldHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, handler); } while (oldHandler != handler); } remove { PropertyChangedEventHandler handler; PropertyChangedEventHandler oldHandler = propertyChanged; do { handler = oldHandler; PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(handler, value); oldHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, handler); } while (oldHandler != handler); } }
        /// <summary>
        /// Updates all data bindings.
        /// </summary>
        /// <param name="propertyName">The property name whose related bindings to update, or null or String.Empty to update all bindings.</param>
        public abstract void ResetBinding(string propertyName = null);

        /// <summary>
        /// Constructs a new instance of a row task item.
        /// </summary>
        /// <param name="row">The underlying database row.</param>
        /// <param name="checkRowModification">Whether to check for row modifications (so that changes in data base are automatically reflected to this task item).</param>
        public RowTaskItem(T row, bool checkRowModification = true)
        {
            if (row == null) throw new ArgumentNullException();
            this.row = row;
            this.checkRowModification = checkRowModification;
            // The handler is attached only when checking is on; DisposeRow detaches it under the
            // same flag, so the flag must not change after construction.
            if (this.checkRowModification) row.PropertyChanged += OnRowPropertyChanged;
            // Tagging the row lets code holding only the row find its task item.
            row.Tag = this;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Dependency property changes are re-raised through INotifyPropertyChanged under the
            // property's own name.
            OnPropertyChanged(e.Property.Name);
        }
        /// <summary>
        /// Called when a property has been changed.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null) propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Called when a property has been changed for the underlying row (without requiring to loop over the associated PropertyChanged events).
        /// This can be used to update associated properties or external related objects.
        /// By default, it does nothing.
        /// </summary>
        /// <param name="sender">Object that triggered this event.</param>
        /// <param name="e">Implementation-dependent arguments of the event.</param>
        protected virtual void RowPropertyChanged(object sender, PropertyChangedEventArgs e) { }
        /// <summary>
        /// Releases any specific data used by the underlying row.
        /// </summary>
        /// <param name="row">The data row to dispose.</param>
        protected virtual void DisposeRow(T row)
        {
            // Detaches only what the constructor attached, keeping the row from holding this item
            // alive through its event.
            if (checkRowModification) row.PropertyChanged -= OnRowPropertyChanged;
        }

        /// <summary>
        /// Internal locking goes through the same lock logic but raises no LockTask notification,
        /// although the LockTask getter result can change.
        /// </summary>
        protected void SetInternalLockTask(bool value)
        {
            if (internalLockTask != value)
            {
                internalLockTask = value;
                OnLockTaskChanged();
            }
        }
        private void OnRowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While suspended, row changes are dropped, not queued; callers must refresh bindings
            // themselves after resuming.
            if (!suspendCheckRowModification)
            {
                RowPropertyChanged(sender, e);
            }
        }
        private void OnLockTaskChanged()
        {
            if (LockTask)
            {
                // Pinning both bounds to the current start keeps scheduling from moving the task,
                // so the start value at lock time is what stays fixed.
                MinStart = Start;
                MaxStart = Start;
                SetLockMarker(new Marker(-20, Properties.Resources.taskLocked16, Traduction.TradWord("Tâche verrouillé")));
            }
            else
            {
                // Unlocking clears both bounds entirely, discarding any limits set elsewhere on
                // this item.
                MinStart = null;
                MaxStart = null;
                SetLockMarker(null);
            }
        }
        private void SetLockMarker(Marker marker)
        {
            // The previous marker is always removed first, so repeated locking never stacks more
            // than one lock marker.
            if (lockMarker != null)
            {
                Markers.Remove(lockMarker);
                lockMarker = null;
            }
            if (marker != null)
            {
                lockMarker = marker;
                Markers.Add(lockMarker);
            }
        }
        /// <summary>
        /// Disposes all resources associated with this item.
        /// </summary>
        public void Dispose()
        {
            // Dispose can be called more than once; after the first call the row is cleared and
            // later calls do nothing.
            if (row != null)
            {
                DisposeRow(row);
                row = default(T);
            }
        }
    }
}
