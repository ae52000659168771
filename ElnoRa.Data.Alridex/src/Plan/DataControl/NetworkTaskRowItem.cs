/*
 * Presents a task database row as a network diagram item by copying its name, duration and four
 * schedule dates into the item's display properties. The constructor stores the row and tags the
 * row with this item. It can also subscribe to the row's property changes, so each change reruns
 * UpdateBinding for just that column. The four dates are kept in attached dependency properties
 * that the static constructor registers once. Dispose removes the subscription when one was made
 * and releases the row reference.
 */
using NormeLin.Plm.Plan.Task;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using DlhSoft.Windows.Controls.Pert;
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    /// <summary>
    /// Represents a task item for network layouts.
    /// </summary>
    public class NetworkTaskRowItem : NetworkDiagramItem
    {
        /// <summary>
        /// The static constructor assigns these four fields, so they are set before any instance or
        /// accessor can use them.
        /// </summary>
        public static DependencyProperty SpEarlyStartProperty, SpLateStartProperty, SpEarlyFinishProperty, SpLateFinishProperty;

        public static MarkerCollection GetSpEarlyStart(DependencyObject d) { return (MarkerCollection)d.GetValue(SpEarlyStartProperty); }
        public static void SetSpEarlyStart(DependencyObject d, MarkerCollection value) { d.SetValue(SpEarlyStartProperty, value); }

        public static MarkerCollection GetSpLateStart(DependencyObject d) { return (MarkerCollection)d.GetValue(SpLateStartProperty); }
        public static void SetSpLateStart(DependencyObject d, MarkerCollection value) { d.SetValue(SpLateStartProperty, value); }

        public static MarkerCollection GetSpEarlyFinish(DependencyObject d) { return (MarkerCollection)d.GetValue(SpEarlyFinishProperty); }
        public static void SetSpEarlyFinish(DependencyObject d, MarkerCollection value) { d.SetValue(SpEarlyFinishProperty, value); }

        public static MarkerCollection GetSpLateFinish(DependencyObject d) { return (MarkerCollection)d.GetValue(SpLateFinishProperty); }
        public static void SetSpLateFinish(DependencyObject d, MarkerCollection value) { d.SetValue(SpLateFinishProperty, value); }

        /// <summary>
        /// Assigned once in the constructor and cleared by Dispose.
        /// </summary>
        private Task_Row row;
        /// <summary>
        /// The constructor and Dispose both read this one flag, so unsubscribing happens only when
        /// subscribing did and the two stay paired.
        /// </summary>
        private bool checkRowModification = true;

        /// <summary>
        /// Gets the current database row.
        /// </summary>
        public Task_Row Row { get { return row; } }
        /// <summary>
        /// Gets a flag indicating whether row changes are automatically updated.
        /// </summary>
        public bool CheckRowModification { get { return checkRowModification; } }
        /// <summary>
        /// Gets or sets the early start.
        /// </summary>
        public DateTime? SpEarlyStart { get { return (DateTime?)GetValue(SpEarlyStartProperty); } private set { SetValue(SpEarlyStartProperty, value); } }
        /// <summary>
        /// Gets or sets the late start.
        /// </summary>
        public DateTime? SpLateStart { get { return (DateTime?)GetValue(SpLateStartProperty); } private set { SetValue(SpLateStartProperty, value); } }
        /// <summary>
        /// Gets or sets the early finish.
        /// </summary>
        public DateTime? SpEarlyFinish { get { return (DateTime?)GetValue(SpEarlyFinishProperty); } private set { SetValue(SpEarlyFinishProperty, value); } }
        /// <summary>
        /// Gets or sets the late finish.
        /// </summary>
        public DateTime? SpLateFinish { get { return (DateTime?)GetValue(SpLateFinishProperty); } private set { SetValue(SpLateFinishProperty, value); } }

        static NetworkTaskRowItem()
        {
            // Each date is registered with default metadata and no default value, so it stays null
            // until UpdateBinding assigns it.
            SpEarlyStartProperty = DependencyProperty.RegisterAttached(nameof(SpEarlyStart), typeof(DateTime?), typeof(NetworkTaskRowItem), new FrameworkPropertyMetadata());
            SpLateStartProperty = DependencyProperty.RegisterAttached(nameof(SpLateStart), typeof(DateTime?), typeof(NetworkTaskRowItem), new FrameworkPropertyMetadata());
            SpEarlyFinishProperty = DependencyProperty.RegisterAttached(nameof(SpEarlyFinish), typeof(DateTime?), typeof(NetworkTaskRowItem), new FrameworkPropertyMetadata());
            SpLateFinishProperty = DependencyProperty.RegisterAttached(nameof(SpLateFinish), typeof(DateTime?), typeof(NetworkTaskRowItem), new FrameworkPropertyMetadata());
        }

        /// <summary>
        /// Constructs a new instance of a network task row item.
        /// </summary>
        /// <param name="taskRow">The underlying task database row.</param>
        /// <param name="checkRowModification">Whether to check for row modifications (so that data base changes are automatically reflected to this task item).</param>
        public NetworkTaskRowItem(NormeLin.Plm.Plan.Task.Task_Row taskRow, bool checkRowModification = true)
        {
            // Throws before any field is assigned or any event is hooked, so a rejected row is
            // left untouched.
            if (taskRow == null) throw new ArgumentNullException();
            this.row = taskRow;
            this.checkRowModification = checkRowModification;
            // The row is cast to Row to reach its PropertyChanged event and Tag, which the
            // Task_Row type is not used for here.
            if (this.checkRowModification) ((Row)row).PropertyChanged += OnRowPropertyChanged;
            ((Row)row).Tag = this;
            // With no property name, every mapped block runs, so the new item starts in step with
            // all six row columns.
            UpdateBinding();
        }
        /// <summary>
        /// Updates the binding.
        /// </summary>
        /// <param name="propertyName">The property name whose related binding to update, or null or String.Empty to update all bindings.</param>
        public bool UpdateBinding(string propertyName = null)
        {
            // Stays false when propertyName names a column with no block below, and nothing is
            // touched. A null or empty name runs all six blocks and returns true.
            bool result = false;
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Task_Row.TSK_NAM))
            {
                // A null name becomes an empty string, and the same text is used for both
                // DisplayedText and Content.
                DisplayedText = row.TSK_NAM == null ? string.Empty : row.TSK_NAM.ToString();
                Content = DisplayedText;
                result = true;
            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Task_Row.TSK_DURATION))
            {
                // The duration column is read as hours. For example, 2.5 becomes a 2 hour 30
                // minute Effort, and a null column gives a zero span.
                Effort = row.TSK_DURATION == null ? TimeSpan.FromHours(0d) : TimeSpan.FromHours(row.TSK_DURATION.ToDouble(0d));
                result = true;
            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Task_Row.TSK_EARLY_START))
            {
                // Both null and DBNull produce a null date. This clears the property when the
                // column is unset instead of converting an empty value.
                SpEarlyStart = row.TSK_EARLY_START.IsNullOrDbNull() ? null : (DateTime?)row.TSK_EARLY_START.ToDateTime(true);
                result = true;
            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Task_Row.TSK_LATE_START))
            {
                SpLateStart = row.TSK_LATE_START.IsNullOrDbNull() ? null : (DateTime?)row.TSK_LATE_START.ToDateTime(true);
                result = true;

            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Task_Row.TSK_EARLY_FINISH))
            {
                SpEarlyFinish = row.TSK_EARLY_FINISH.IsNullOrDbNull() ? null : (DateTime?)row.TSK_EARLY_FINISH.ToDateTime(true);
                result = true;
            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Task_Row.TSK_LATE_FINISH))
            {
                SpLateFinish = row.TSK_LATE_FINISH.IsNullOrDbNull() ? null : (DateTime?)row.TSK_LATE_FINISH.ToDateTime(true);
                result = true;
            }
            return result;
        }
        private void OnRowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The row's changed column name is passed straight through, so only the matching block
            // reruns and unmapped columns are ignored.
            UpdateBinding(e.PropertyName);
        }
        protected override void OnPropertyChanged(string propertyName)
        {
            // Adds nothing beyond the base behaviour.
            base.OnPropertyChanged(propertyName);
        }
        /// <summary>
        /// Disposes all resources associated with this item.
        /// </summary>
        public void Dispose()
        {
            // Because row is nulled below, a second call to Dispose finds null and does nothing,
            // so the handler is never removed twice.
            if (row != null)
            {
                if (checkRowModification)
                    ((Row)row).PropertyChanged -= OnRowPropertyChanged;
                row = null;
            }
        }
    }
}
