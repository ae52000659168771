// Stand-in for DlhSoft.Windows.Data.Resource of the DlhSoft Gantt chart library (not served by any registry): the
// resource a resource manager makes of a resource item.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DlhSoft.Windows.Data
{
    public class Resource
    {
        public Resource(ResourceItem resourceItem)
        {
            ResourceItem = resourceItem;
        }

        public ResourceItem ResourceItem { get; private set; }

        internal ResourceManager Manager { get; set; }

        /// <summary>
        /// The allocations of the resource between startTime and finishTime: one for each task item of the manager's
        /// task managers that is assigned to it (through Assignments, or by name in AssignmentsString, "Name" for
        /// full time or "Name (50%)"), cut to the given interval. The working calendar is not applied.
        /// </summary>
        public IEnumerable<Allocation> GetAllocations(DateTime startTime, DateTime finishTime)
        {
            var allocations = new List<Allocation>();
            if (Manager == null || ResourceItem == null) return allocations;
            foreach (TaskManager taskManager in Manager.TaskManagers)
            {
                foreach (TaskItem item in taskManager.TaskItems)
                {
                    double units = UnitsOf(item);
                    if (units <= 0) continue;
                    DateTime start = item.Start > startTime ? item.Start : startTime;
                    DateTime finish = item.Finish < finishTime ? item.Finish : finishTime;
                    if (finish <= start) continue;
                    allocations.Add(new Allocation(new TimeInterval(start, finish), units, new Task(item)));
                }
            }
            return allocations;
        }

        /// <summary>The assignments of the resource: one for each item of its task managers that is assigned to it.</summary>
        public IEnumerable<Assignment> Assignments
        {
            get
            {
                var assignments = new List<Assignment>();
                if (Manager == null || ResourceItem == null) return assignments;
                foreach (TaskManager taskManager in Manager.TaskManagers)
                    foreach (TaskItem item in taskManager.TaskItems)
                        if (UnitsOf(item) > 0) assignments.Add(new Assignment(new Task(item), this));
                return assignments;
            }
        }

        private double UnitsOf(TaskItem item)
        {
            foreach (ResourceAssignmentItem assignment in item.Assignments)
                if (assignment.ResourceItem == ResourceItem) return assignment.Value;
            string name = ResourceItem.ToString();
            if (string.IsNullOrEmpty(item.AssignmentsString) || name.Length == 0) return 0;
            foreach (string part in item.AssignmentsString.Split(','))
            {
                string text = part.Trim();
                if (text == name) return 1;
                if (text.StartsWith(name + " (") && text.EndsWith("%)"))
                {
                    double percent;
                    if (double.TryParse(text.Substring(name.Length + 2, text.Length - name.Length - 4), NumberStyles.Float, CultureInfo.InvariantCulture, out percent))
                        return percent / 100;
                }
            }
            return 0;
        }

        public override string ToString() { return ResourceItem == null ? string.Empty : ResourceItem.ToString(); }
    }
}
