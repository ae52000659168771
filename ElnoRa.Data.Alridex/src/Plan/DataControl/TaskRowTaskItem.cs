using System;
using System.Collections.Generic;
using System.ComponentModel;
using DlhSoft.Windows.Data;
using NormeLin.Plm.Plan.Task;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ElnoRa.Data.Alridex.Properties;
using NormeLin.Base;
using System.Windows.Media;
using System.Windows;
using DlhSoft.Windows.Controls;
using NormeLin.Plm.WorkResource.Resource;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    /// <summary>
    /// <see cref="TaskItem"/> that has been generated from <see cref="Task_Row"/>.
    /// </summary>
    public class TaskRowTaskItem : RowTaskItem<Task_Row>
    {
        #region Fields
        /// <summary>
        /// Indicates whether the start date range is violated or not.
        /// </summary>
        private bool minMaxStartErrored = false;

        /// <summary>
        /// Indicates whether the finish date range is violated or not.
        /// </summary>
        private bool minMaxFinishErrored = false;

        /// <summary>
        /// Start date of the task item.
        /// </summary>
        private DateTime startDate = DateTime.Now;

        /// <summary>
        /// If true the min and max dates of the row are applied
        /// to the task item.
        /// </summary>
        private bool useMinMaxDate = true;

        /// <summary>
        /// Defines a min max node marker
        /// which will be displayed at the end of the task.
        /// </summary>
        private Marker minMaxMarker;

        /// <summary>
        /// Defines a parent <see cref="PlanningProjectTaskItem"/>.
        /// </summary>
        private PlanningProjectTaskItem planningProjectTaskItem;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a new instance of <see cref="TaskRowTaskItem"/> for the specified row.
        /// </summary>
        /// <param name="row">The <see cref="Task_Row"/> instance.</param>
        /// <param name="checkRowModification">A value indicating whether changes of the specified row modify the current task item.</param>
        public TaskRowTaskItem(PlanningProjectTaskItem planningProjectTaskItem, Task_Row row, bool checkRowModification = true, DateTime? startDate = null, bool useMinMaxDate = true)
            : base(row, checkRowModification)
        {
            this.planningProjectTaskItem = planningProjectTaskItem;
            // A task without a parent project still keeps its own marker; it just reports nothing
            // upward.
            if(this.planningProjectTaskItem != null)
            {
                // Register this instance since this task needs to be able
                // to change the error state of the 'parent' ProjectItem
                // if an error accours.
                this.planningProjectTaskItem.RegisterTask(this);
            }

            this.useMinMaxDate = useMinMaxDate;

            if (startDate.HasValue)
                this.startDate = startDate.Value;

            // The subscription is tied to CheckRowModification so DisposeRow can undo it under the
            // same condition.
            if (checkRowModification)
                row.LinksInitialize += new EventHandler(RowLinksInitialized);

            // Every bar kind and both dependency line ends get the same fixed colours, whatever
            // the row holds.
            GanttChartView.SetStandardBarFill(this, Brushes.DimGray);
            GanttChartView.SetSummaryBarFill(this, Brushes.DimGray);
            GanttChartView.SetMilestoneBarFill(this, Brushes.DimGray);
            GanttChartView.SetToDependencyLineStroke(this, Brushes.Black);
            GanttChartView.SetFromDependencyLineStroke(this, Brushes.Black);
        }
        #endregion

        #region OnPropertyChange
        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // MinStart, MinFinish, Start and Finish changes trigger a recheck here; the other bounds are
            // rechecked explicitly in ResetBinding.
            if (propertyName == MinStartPropertyName || propertyName == MinFinishPropertyName
                || propertyName == nameof(Start) || propertyName == nameof(Finish))
                RecalculateMinMaxErrorState();
        }

        /// <inheritdoc />
        protected override void RowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.RowPropertyChanged(sender, e);
            // Only the binding for the changed property is refreshed; a null or empty name would
            // refresh everything.
            this.ResetBinding(e.PropertyName);
        }
        #endregion OnPropertyChange

        #region DisposeRow
        /// <inheritdoc />
        protected override void DisposeRow(Task_Row row)
        {
            base.DisposeRow(row);
            if (CheckRowModification)
                row.LinksInitialize -= new EventHandler(RowLinksInitialized);

            // Unregistering also clears this task's error flag in the project, so a disposed task
            // cannot leave the project marked invalid.
            if(this.planningProjectTaskItem != null)
            {
                // Unregister this instance because after destroying this task
                // it should not longer be able to change the error state of
                // the 'parent' ProjectItem which could become a disposed object
                // and throw an exception on 'SetTaskErrorState'
                this.planningProjectTaskItem.UnregisterTask(this);
                // Nulling the parent makes any later error recalculation skip reporting instead of
                // throwing from UnregisterTask's missing key.
                this.planningProjectTaskItem = null;
            }
        }
        #endregion DisposeRow

        #region Binding
        /// <summary>
        /// Store predecessors into the current task.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RowLinksInitialized(object sender, EventArgs e)
        {
            ResetPredecessors();
        }

        /// <summary>
        /// Adds all predecessors refered 
        /// into the properties of the task.
        /// </summary>
        private void ResetPredecessors()
        {
            // Rebuilt from scratch each time, so predecessors removed from the row also disappear
            // from the chart.
            Predecessors.Clear();

            foreach (var predecessor in Row.Links.Predecessors)
            {
                PredecessorItem taskItemPredecessor = new PredecessorItem();
                // PredType is cast directly, so its numeric values must match the chart's
                // DependencyType values.
                taskItemPredecessor.DependencyType = (DependencyType)predecessor.PredType;
                taskItemPredecessor.LagMode = LagMode.TimeSpanValue;
                // The row lag is in hours; for example a lag of 1.5 becomes a 90-minute TimeSpan.
                taskItemPredecessor.Lag = TimeSpan.FromHours(predecessor.Lag);
                // The predecessor row's Tag must already hold its TaskItem; otherwise the link
                // points at whatever Tag contains.
                taskItemPredecessor.TaskItem = predecessor.Predecessor.Tag;

                Predecessors.Add(taskItemPredecessor);
            }
        }
        #endregion

        #region RecalculateMinMaxErrorState
        /// <summary>
        /// Recalculates the min max error state of the task.
        /// </summary>
        private void RecalculateMinMaxErrorState()
        {
            string errorMessage = string.Empty;
            bool upperRangeError = false;
            bool lowerRangeError = false;

            // A missing bound never counts as a violation; either side of the start window can
            // trigger the error.
            if ((MinStart.HasValue && Start < MinStart.Value) || (MaxStart.HasValue && Start > MaxStart.Value))
            {
                upperRangeError = true;
                errorMessage += string.Format("{0}\r\n{1}", Traduction.TradWord("Date de début d'exécution"), Traduction.TradWord("(au plus tot est au plus tard)"));
            }

            // Both messages can be concatenated when start and finish are both out of range.
            if ((MinFinish.HasValue && Finish < MinFinish.Value) || (MaxFinish.HasValue && Finish > MaxFinish.Value))
            {
                lowerRangeError = true;
                errorMessage += string.Format("{0}\r\n{1}", Traduction.TradWord("Date de fin d'exécution"), Traduction.TradWord("(au plus tot est au plus tard)"));
            }


            // Markers and the parent are only touched when the error state actually flips, which
            // avoids repeated marker churn on every recheck.
            if (upperRangeError != this.minMaxStartErrored || lowerRangeError != this.minMaxFinishErrored)
            {
                if (upperRangeError || lowerRangeError)
                {
                    // add min max node marker marker
                    PutMinMaxMarker(new Marker(
                        10,
                        Properties.Resources.errorProviderIcon,
                        errorMessage));

                    if(this.planningProjectTaskItem != null)
                    {
                        //send the error state to the 'parent' ProjectItem
                        this.planningProjectTaskItem.SetTaskErrorState(
                            this,
                            true);
                    }
                }
                else
                {
                    // Mark binding item as not min max errored.
                    PutMinMaxMarker(null);

                    if (this.planningProjectTaskItem != null)
                    {
                        this.planningProjectTaskItem.SetTaskErrorState(
                            this,
                            false);
                    }
                }

                // The cached flags are updated last so the comparison above always reflects what
                // is currently displayed.
                this.minMaxStartErrored = upperRangeError;
                this.minMaxFinishErrored = lowerRangeError;
            }
        }

        /// <summary>
        /// Put or remove min max marker from task item.
        /// </summary>
        /// <param name="marker"></param>
        private void PutMinMaxMarker(Marker marker)
        {
            // Only the marker this class added is removed, leaving other markers on the item
            // untouched.
            if (minMaxMarker != null)
            {
                Markers.Remove(minMaxMarker);
                minMaxMarker = null;
            }

            if (marker != null)
            {
                minMaxMarker = marker;
                Markers.Add(minMaxMarker);
            }
        }
        #endregion 

        #region ResetBinding
        /// <inheritdoc />
        public override void ResetBinding(string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName) || propertyName == Task_Row.NamPropertyName)
            {
                base.Content = Row.TSK_NAM;
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == Task_Row.IdPropertyName)
            {
                this.IndexString = Row.TSK_ID.ToString();
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == Task_Row.DurationPropertyName)
            {
                // A null or unconvertible duration falls back to 0 hours of effort.
                Effort = TimeSpan.FromHours(Row.TSK_DURATION.ToDouble(0d));
            }

            // Start is set only on a full refresh, so row property changes never move a task the
            // user has already placed.
            if (string.IsNullOrEmpty(propertyName))
            {
                Start = this.startDate;
            }

            // When disabled, the min/max bounds are never set from the row and no range error is
            // computed here.
            if (useMinMaxDate)
            {
                if (string.IsNullOrEmpty(propertyName) 
                    || propertyName == Task_Row.EarlyStartPropertyName)
                {
                    if (CompareFunctions.NullOrDbNull(Row.TSK_EARLY_START))
                    {
                        MinStart = null;
                    }
                    else
                    {
                        MinStart = Row.TSK_EARLY_START.ToDateTime(true);
                    }

                    // Each bound change is rechecked right away, so a full refresh may recompute
                    // up to four times as bounds arrive one by one.
                    RecalculateMinMaxErrorState();
                }


                if (string.IsNullOrEmpty(propertyName) 
                    || propertyName == Task_Row.LateStartPropertyName)
                {
                    if (CompareFunctions.NullOrDbNull(Row.TSK_LATE_START))
                    {
                        MaxStart = null;
                    }
                    else
                    {
                        MaxStart = Row.TSK_LATE_START.ToDateTime(true);
                    }

                    RecalculateMinMaxErrorState();
                }

                if (string.IsNullOrEmpty(propertyName) 
                    || propertyName == Task_Row.EarlyFinishPropertyName)
                {
                    if (CompareFunctions.NullOrDbNull(Row.TSK_EARLY_FINISH))
                    {
                        MinFinish = null;
                    }
                    else
                    {
                        MinFinish = Row.TSK_EARLY_FINISH.ToDateTime(true);
                    }

                    RecalculateMinMaxErrorState();
                }

                if (string.IsNullOrEmpty(propertyName) 
                    || propertyName == Task_Row.LateFinishPropertyName)
                {
                    if (CompareFunctions.NullOrDbNull(Row.TSK_LATE_FINISH))
                    {
                        MaxFinish = null;
                    }
                    else
                    {
                        MaxFinish = Row.TSK_LATE_FINISH.ToDateTime(true);
                    }

                    RecalculateMinMaxErrorState();
                }
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == Task_Row.LinksPropertyName)
            {
                ResetPredecessors();
            }
        }
        #endregion
    }
}
