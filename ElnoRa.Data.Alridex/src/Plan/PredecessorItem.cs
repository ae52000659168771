/*
 * Extends the DlhSoft predecessor link so its lag can be given either as a fixed time offset or as
 * a percentage of the linked task's effort. Setting PercentTaskLag or LagMode, and any later
 * change to the linked task's Effort, all lead to OnLagChanged, which recomputes DependencyType
 * and Lag from the percentage. OnPropertyChanged moves the Effort subscription whenever TaskItem
 * is replaced. The isSettingLag flag keeps that recomputation from re-entering itself while it
 * writes Lag and DependencyType.
 */
using System;

namespace ElnoRa.Data.Alridex.Plan
{
    public class PredecessorItem : DlhSoft.Windows.Data.PredecessorItem
    {
        private DlhSoft.Windows.Data.TaskItem taskItem;

        public double PercentTaskLag { get { return percentTaskLag; } set 
            {
                // A percentage is only accepted outside DateTimeOffset mode, so LagMode must be
                // switched before assigning one.
                if (LagMode == LagMode.DateTimeOffset)
                    throw new InvalidOperationException();
                if (percentTaskLag != value)
                {
                    percentTaskLag = value;
                    OnLagChanged();
                }
            } 
        }
        /// <summary>
        /// The default of 100 means, in percent mode, a finish-to-start link with zero lag.
        /// </summary>
        private double percentTaskLag = 100;


        public LagMode LagMode { get { return lagMode; } set { 
                if(lagMode != value)
                {
                    lagMode = value;
                    OnLagChanged();
                }
            } }
        private LagMode lagMode;

        public PredecessorItem()
        {
        }

        private bool isSettingLag;

        private void OnLagChanged()
        {
            if (!isSettingLag)
            {
                isSettingLag = true;

                // In offset mode the percentage is reset to 100 and the existing Lag and
                // DependencyType are left as they are.
                if (LagMode == LagMode.DateTimeOffset)
                {
                    percentTaskLag = 100.0;
                }
                else if(LagMode == LagMode.PercentValue)
                {
                    // Values of 100 or more are measured from the task's finish and values below
                    // 100 from its start.
                    if (percentTaskLag >= 100)
                    {
                        DependencyType = DlhSoft.Windows.Data.DependencyType.FinishStart;
                    }
                    else
                    {
                        DependencyType = DlhSoft.Windows.Data.DependencyType.StartStart;
                    }
                    // With no linked task there is no effort to scale, so the lag is zero.
                    if (taskItem == null)
                    {
                        Lag = TimeSpan.Zero;
                    }
                    else
                    {
                        double percent;
                        // Example with 40 h of effort: 150 gives FinishStart and 50 % of 40 h,
                        // which is 20 h. A value of 30 gives StartStart and 12 h. Abs turns a
                        // negative value such as -20 into 20.
                        if (percentTaskLag >= 100)
                        {
                            percent = Math.Abs(percentTaskLag-100);
                        }
                        else
                        {
                            percent = Math.Abs(percentTaskLag);
                        }
                        TimeSpan effort = taskItem.Effort;
                        Lag = TimeSpan.FromHours(effort.TotalHours / 100.0 * percent);
                    }
                }
                isSettingLag = false;
            }
        }

        /// <summary>
        /// Subscribed to the linked task's Effort, so a percentage lag keeps tracking the current
        /// effort.
        /// </summary>
        protected virtual void OnEffortChanged(object sender, EventArgs args)
        {
            OnLagChanged();
        }


        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if(e.Property.Name == "TaskItem")
            {
                // Detaching from the previous task first means its effort changes stop affecting
                // this link, and the handler is never attached twice to the same task.
                if(taskItem != null)
                {
                    System.ComponentModel.DependencyPropertyDescriptor.FromProperty(DlhSoft.Windows.Data.TaskItem.EffortProperty, typeof(DlhSoft.Windows.Data.TaskItem))
                    .RemoveValueChanged(taskItem, OnEffortChanged);
                }
                // The as-cast leaves taskItem null when TaskItem is not a DlhSoft TaskItem, which
                // makes the percent mode fall back to a zero lag.
                taskItem = TaskItem as DlhSoft.Windows.Data.TaskItem;
                if (taskItem != null)
                {
                    System.ComponentModel.DependencyPropertyDescriptor.FromProperty(DlhSoft.Windows.Data.TaskItem.EffortProperty, typeof(DlhSoft.Windows.Data.TaskItem))
                        .AddValueChanged(taskItem, OnEffortChanged);
                }
            }
        }
    }
}
