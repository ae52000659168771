/*
 * Plans a sequence of tasks back to back from a start time while keeping them out of time taken by
 * a fixed set of locked tasks. Schedule first merges the locked tasks' work intervals that end
 * after the start into non-overlapping blocks. It then walks the tasks in array order: each one
 * starts where the previous one finished. For each task it takes the blocks still ending after
 * that start and moves the task into the first gap that it fits before, or else after the last
 * block.
 */
using System;
using System.Collections.Generic;
using DlhSoft.Windows.Data;

namespace Jalvavel.Forms.Plm.Plan
{
    public class AutoScheduling
    {
        /// <summary>
        /// The caller's list itself is kept, not a copy, and is read again on each Schedule call,
        /// so later changes to it affect later runs.
        /// </summary>
        private readonly List<Task> _lockedTaskList;

        public AutoScheduling(List<Task> lockedTaskList)
        {
            if ((lockedTaskList == null)) throw new ArgumentNullException(nameof(lockedTaskList));
            _lockedTaskList = lockedTaskList;
        }

        public void Schedule(DateTime dateTime, Task[] taskCollection)
        {
            var startSchedulingDateTime = dateTime;

            // Built once per call, because the locked tasks do not move while the tasks in
            // taskCollection are placed.
            var lockedTimeIntervalCollection = CreateProjectLockedTimeIntervalCollection(dateTime, _lockedTaskList);

            for (var t = 0; t < taskCollection.Length; t++)
            {
                var task = taskCollection[t];
                task.Start = startSchedulingDateTime;

                // Recomputed per task because the start point advances, which drops blocks that
                // end at or before it.
                var availableTimeIntervalCollection = GetAvailableTimeIntervals(startSchedulingDateTime, lockedTimeIntervalCollection);
                if ((availableTimeIntervalCollection.Count > 0))
                {
                    ScheduleTaskToAvaliableTimeInterval(task, availableTimeIntervalCollection);
                }

                // Reads Finish after any move, so the next task begins where this one actually
                // ended.
                startSchedulingDateTime = task.Finish;
            }
        }

        private static TimeIntervalCollection CreateProjectLockedTimeIntervalCollection(DateTime value, List<Task> taskCollection)
        {
            var unionTimeIntervalCollection = new List<TimeInterval>();
            foreach (var task in taskCollection)
            {
                foreach (var workTimeInterval in task.WorkTimeIntervals)
                {
                    // Work that ends at or before the scheduling start cannot block anything and
                    // is skipped.
                    if ((workTimeInterval.Finish <= value)) continue;

                    List<TimeInterval> targetListTimeInterval = null;
                    // Collects every merged block that overlaps this interval (Intersect not
                    // null), so one interval can join several blocks into one.
                    foreach (var unionTimeInterval in unionTimeIntervalCollection)
                    {
                        if ((unionTimeInterval.Intersect(workTimeInterval) != null))
                        {
                            if ((targetListTimeInterval == null))
                                targetListTimeInterval = new List<TimeInterval>();

                            targetListTimeInterval.Add(unionTimeInterval);
                        }
                    }

                    if ((targetListTimeInterval != null))
                    {
                        // The blocks are removed only after the list is built, so the list being
                        // walked is never changed during the foreach.
                        var union = workTimeInterval;
                        foreach (var intervalTime in targetListTimeInterval)
                        {
                            union = union.Union(intervalTime);
                            unionTimeIntervalCollection.Remove(intervalTime);
                        }

                        unionTimeIntervalCollection.Add(union);
                    }

                    else
                    {
                        unionTimeIntervalCollection.Add(workTimeInterval);
                    }
                }
            }

            return new TimeIntervalCollection(unionTimeIntervalCollection);
        }

        private static TimeIntervalCollection GetAvailableTimeIntervals(DateTime limit, TimeIntervalCollection collection)
        {
            var availableTimeIntervalCollection = new TimeIntervalCollection();
            foreach (var timeInterval in collection.Ascending)
            {
                if ((timeInterval.Finish > limit)) 
                    availableTimeIntervalCollection.Add(timeInterval);
            }

            return availableTimeIntervalCollection;
        }

        /// <summary>
        /// With blocks 08:00–10:00 and 12:00–13:00 and a task one hour long starting 09:00: it ends
        /// after 08:00, so it is moved to start at 10:00, ends at 11:00 ≤ 12:00, and stays in that
        /// gap.
        /// </summary>
        private static void ScheduleTaskToAvaliableTimeInterval(Task task, TimeIntervalCollection availableTimeIntervalCollection)
        {
            if ((availableTimeIntervalCollection.Count == 0))
                return;

            if ((availableTimeIntervalCollection.Count > 0))
            {
                // A task that ends before the first block begins fits ahead of it and keeps its
                // start.
                if ((task.Finish <= availableTimeIntervalCollection[0].Start))
                    return;

                for (var d = 1; d < availableTimeIntervalCollection.Count; d++)
                {
                    var previousAvailableTimeInterval = availableTimeIntervalCollection[d - 1];
                    task.Start = previousAvailableTimeInterval.Finish;

                    var availableTimeInterval = availableTimeIntervalCollection[d];
                    if ((task.Finish <= availableTimeInterval.Start)) 
                        return;
                }
            }

            // Reached only when no gap between blocks was big enough, so the task goes after the
            // last block.
            task.Start = availableTimeIntervalCollection[availableTimeIntervalCollection.Count - 1].Finish;
        }
    }
}
