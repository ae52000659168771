// Stand-in for DlhSoft.Windows.Data.Task of the DlhSoft Gantt chart library (not served by any registry): the task a
// task manager makes of a task item, which the chart's bars are bound to.
using System;

namespace DlhSoft.Windows.Data
{
    public class Task
    {
        public Task(TaskItem taskItem)
        {
            TaskItem = taskItem;
        }

        public TaskItem TaskItem { get; private set; }

        /// <summary>The indentation of its item (0 for a top-level task).</summary>
        public int Indentation { get { return TaskItem == null ? 0 : TaskItem.Indentation; } }

        /// <summary>The start of its item; setting it moves the item, whose finish follows from its effort.</summary>
        public DateTime Start { get { return TaskItem.Start; } set { TaskItem.Start = value; } }

        /// <summary>The finish of its item.</summary>
        public DateTime Finish { get { return TaskItem.Finish; } }

        /// <summary>The working intervals of the task from its start to its finish, by its item's schedule (day by day).</summary>
        public TimeIntervalCollection WorkTimeIntervals
        {
            get
            {
                var intervals = new TimeIntervalCollection();
                if (TaskItem == null) return intervals;
                DateTime start = TaskItem.Start;
                DateTime finish = TaskItem.Finish;
                Schedule schedule = TaskItem.Schedule ?? Schedule.Continuous;
                for (DateTime day = start.Date; day < finish; day = day.AddDays(1))
                {
                    foreach (TimeInterval interval in schedule.GetDaySchedule(new Date(day)))
                    {
                        DateTime from = interval.Start > start ? interval.Start : start;
                        DateTime to = interval.Finish < finish ? interval.Finish : finish;
                        if (to > from) intervals.Add(new TimeInterval(from, to));
                    }
                }
                return intervals;
            }
        }

        public override string ToString() { return TaskItem == null ? string.Empty : TaskItem.ToString(); }
    }
}
