/*
 * Keeps a TaskItem_Row and its Gantt chart task item in step in both directions. ResetBinding
 * fills the item from the row, choosing colour, effort, completed effort, lock and baseline dates
 * by the row's STATE. RowPropertyChanged copies single row field changes onto the item.
 * OnPropertyChanged writes chart edits of Start, Finish, Effort and LockTask back to the row,
 * unless SuspendCheckRowModification is set. The assignment text is built from the parent resource
 * row, whose Tag is read as the chart resource item.
 */
using NormeLin;
using ElnoRa.Data.Alridex.Production;
using NormeLin.Plm.Plan.TaskItem;
using NormeLin.Plm.WorkResource.Resource;
using System;
using ValvoNia.Base.Extensions;
using System.ComponentModel;
using ZalneBex.Enums.Plm;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class TaskItemRowTaskItem : RowTaskItem<TaskItem_Row>
    {
        /// <summary>
        /// New items start with a DodgerBlue bar fill and black incoming and outgoing dependency
        /// lines until ResetBinding picks a colour by state.
        /// </summary>
        public TaskItemRowTaskItem(TaskItem_Row row) : base(row, true)
        {
            SetColor(System.Windows.Media.Brushes.DodgerBlue);
            DlhSoft.Windows.Controls.GanttChartView.SetToDependencyLineStroke(this, System.Windows.Media.Brushes.Black);
            DlhSoft.Windows.Controls.GanttChartView.SetFromDependencyLineStroke(this, System.Windows.Media.Brushes.Black);
        }
        /// <summary>
        /// Get string resource + percentage for text display
        /// </summary>
        /// <param name="resourceItem"></param>
        /// <returns></returns>
        public string GetAssignementString(DlhSoft.Windows.Data.ResourceItem resourceItem)
        {
            if (resourceItem != null && resourceItem.Content != null)
            {
                // A full 100 percent shows only the resource name. Any other value is appended, so
                // content "A" with 50 gives "A (50%)".
                if (this.Row.TSI_RSC_PCT.ToDouble() == 100)
                    return string.Format("{0}", resourceItem.Content);
                else
                    return string.Format("{0} ({1}%)", resourceItem.Content, Row.TSI_RSC_PCT);
            }
            return string.Empty;
        }

        private void UpdateResource()
        {
            string resource = string.Empty;
            // With no resource id, or with no parent resource row found, AssignmentsString is
            // cleared to an empty string.
            if (Row.RSC_ID.IsNullOrDbNull() == false)
            {
                Resource_Row r = Row.DataRow.GetParentRow(NormeLin.tbl.TASK_ITEM_INFORMATION_k.RESOURCE_RELATION).ToSpRow() as Resource_Row;

                if (r != null)
                {
                    // If the resource row's Tag is not a chart resource item, ri is null and the
                    // text comes back empty.
                    DlhSoft.Windows.Data.ResourceItem ri = r.Tag as DlhSoft.Windows.Data.ResourceItem;
                    resource = GetAssignementString(ri);
                }
            }
            AssignmentsString = resource;
        }
        /// <summary>
        /// Set color for all bar items
        /// </summary>
        /// <param name="brush"></param>
        private void SetColor(System.Windows.Media.Brush brush)
        {
            DlhSoft.Windows.Controls.GanttChartView.SetStandardBarFill(this, brush);
            DlhSoft.Windows.Controls.GanttChartView.SetSummaryBarFill(this, brush);
            DlhSoft.Windows.Controls.GanttChartView.SetMilestoneBarFill(this, brush);
        }
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // While SuspendCheckRowModification is set, chart changes stay on the item and are not
            // written to the row.
            if (SuspendCheckRowModification == false)
            {
                if (propertyName == nameof(Start))
                {
                    // Start is written back only for STATE 0 or 1 and only while the task is
                    // unlocked. Finish and Effort below are written back only for STATE 0.
                    if ((Row.STATE.ToInt32() == 0 || Row.STATE.ToInt32() == 1) && LockTask == false)
                    {
                        if (Row.TSI_START.ToDateTime() != this.Start)
                            Row.TSI_START = this.Start;
                    }
                }
                else if (propertyName == nameof(Finish))
                {
                    if (Row.STATE.ToInt32() == 0)
                        Row.TSI_FINISH = this.Finish;
                }
                else if (propertyName == nameof(Effort))
                {
                    if (Row.STATE.ToInt32() == 0)
                    {
                        // Effort is compared as total hours, because TSI_LOAD holds hours, so an
                        // unchanged effort does not rewrite the row.
                        if (Row.TSI_LOAD.ToDouble() != Effort.TotalHours)
                        {
                            Row.TSI_LOAD = this.Effort.TotalHours;
                        }
                    }

                }
                else if (propertyName == nameof(LockTask))
                {
                    // The boolean lock is stored in the row as 1 or 0.
                    if (LockTask)
                        Row.TSI_LOCK = 1;
                    else
                        Row.TSI_LOCK = 0;
                }
            }
        }
        protected override void RowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.RowPropertyChanged(sender, e);
            if (e.PropertyName == nameof(TaskItem_Row.TSI_NAM))
                Content = Row.TSI_NAM;
            else if (e.PropertyName == nameof(TaskItem_Row.TSI_LOAD))
            {
                // TSI_LOAD is in hours. Only a zero load marks the item as a milestone, and this
                // branch leaves IsMilestone as it is for any other load.
                Effort = TimeSpan.FromHours(Row.TSI_LOAD.ToDouble());
                if (Effort == TimeSpan.Zero)
                {
                    IsMilestone = true;
                }
            }
            else if (e.PropertyName == nameof(TaskItem_Row.TSI_START))
                Start = Row.TSI_START.ToDateTime();
            else if (e.PropertyName == nameof(TaskItem_Row.TSK_ID))
                IndexString = Row.TSI_ID.ToString();
            else if (e.PropertyName == nameof(TaskItem_Row.TSI_LOCK))
                LockTask = Row.TSI_LOCK.ToBoolean();
            else if (e.PropertyName == nameof(TaskItem_Row.RSC_ID) || e.PropertyName == nameof(TaskItem_Row.TSI_RSC_PCT))
                UpdateResource();
        }
        public override void ResetBinding(string propertyName = null)
        {
            string name = string.Empty;
            // When a plan name is present, the content reads "plan : task", otherwise just the
            // task name.
            if (Row.PLP_NAM.IsNullOrDbNull() == false)
            {
                name = $"{Row.PLP_NAM} : {Row.TSI_NAM}";
            }
            else
            {
                name = $"{Row.TSI_NAM}";
            }
            this.Content = name;
            IndexString = Row.TSK_ID.ToString();
            UpdateResource();
            // Each state sets its own colour and lock. Any state not listed leaves the timing and
            // colour as they were.
            switch (Row.STATE.ToInt32())
            {
                case (int)StateWorkPlan.PROCESSING_PLAN:
                    Start = Row.TSI_START.ToDateTime();
                    SetColor(System.Windows.Media.Brushes.LightGray);
                    Effort = TimeSpan.FromHours(Row.TSI_LOAD.ToDouble());
                    CompletedEffort = TimeSpan.Zero;
                    SetInternalLockTask(Row.PLP_LOCK.ToBoolean());
                    break;
                case (int)StateWorkPlan.CURRENT_DOING_PLAN:
                    Start = Row.TSI_START.ToDateTime();
                    SetColor(System.Windows.Media.Brushes.DodgerBlue);
                    SetInternalLockTask(Row.PLP_LOCK.ToBoolean());
                    CompletedEffort = TimeSpan.Zero;
                    Effort = TimeSpan.FromHours(Row.TSI_LOAD.ToDouble());
                    break;
                case (int)StateWorkPlan.IN_QUEUE:
                    Start = Row.TSI_START.ToDateTime();
                    var effort = TimeSpan.FromHours(Row.TSI_LOAD.ToDouble());
                    // DURATION is in seconds, while TSI_LOAD is in hours. Effort is raised to at
                    // least the completed time: a load of 2 h with a duration of 9000 s gives an
                    // effort of 2.5 h. CompletedEffort is then also 2.5 h, so the check at the end
                    // marks the item completed.
                    var completedEffort= TimeSpan.FromSeconds(Row.DURATION.ToDouble());
                    if (effort < completedEffort) effort=completedEffort;
                    Effort = effort;
                    SpBaselineStart = Row.TSI_ESTIMATED_START.ToDateTime();
                    SpBaselineFinish = Row.TSI_ESTIMATED_FINISH.ToDateTime();
                    SetColor(System.Windows.Media.Brushes.Blue);
                    SetInternalLockTask(true);
                    CompletedEffort = completedEffort;
                    break;
                case (int)StateWorkPlan.IS_COMPLETED:
                    Start = Row.TSI_START.ToDateTime();
                    // A completed task takes its effort from the actual duration and counts all of
                    // it as done.
                    Effort = TimeSpan.FromSeconds(Row.DURATION.ToDouble());
                    CompletedEffort = Effort;
                    SetColor(System.Windows.Media.Brushes.Green);
                    SetInternalLockTask(true);
                    SpBaselineStart = Row.TSI_ESTIMATED_START.ToDateTime();
                    SpBaselineFinish = Row.TSI_ESTIMATED_FINISH.ToDateTime();
                    // Setting MaxStart and MinStart both to Start pins a completed task at its
                    // start time.
                    MaxStart = Start;
                    MinStart = Start;
                    break;
                default:
                    break;
            }
            // The row's own lock flag is applied after the state case, whatever the state.
            LockTask = Row.TSI_LOCK.ToBoolean();
            // A zero effort wins over completion, so a completed task with a duration of 0 becomes
            // a milestone and IsCompleted is not set.
            if (Effort == TimeSpan.Zero)
                IsMilestone = true;
            else if (CompletedEffort >= Effort)
                IsCompleted = true;
        }
    }
}
