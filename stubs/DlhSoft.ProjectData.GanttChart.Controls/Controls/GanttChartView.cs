// Stand-in for DlhSoft.Windows.Controls.GanttChartView of the DlhSoft Gantt chart library (not served by any registry):
// the WPF Gantt chart area. It holds the bar colours set on task items and works out the network diagram (critical
// path) of its tasks; it draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DlhSoft.Windows.Controls.Pert;
using DlhSoft.Windows.Controls.Primitives;
using DlhSoft.Windows.Data;

namespace DlhSoft.Windows.Controls
{
    public class GanttChartView : GanttChartViewBase
    {
        public static readonly DependencyProperty StandardBarFillProperty = DependencyProperty.RegisterAttached("StandardBarFill", typeof(Brush), typeof(GanttChartView));
        public static readonly DependencyProperty SummaryBarFillProperty = DependencyProperty.RegisterAttached("SummaryBarFill", typeof(Brush), typeof(GanttChartView));
        public static readonly DependencyProperty MilestoneBarFillProperty = DependencyProperty.RegisterAttached("MilestoneBarFill", typeof(Brush), typeof(GanttChartView));
        public static readonly DependencyProperty ToDependencyLineStrokeProperty = DependencyProperty.RegisterAttached("ToDependencyLineStroke", typeof(Brush), typeof(GanttChartView));
        public static readonly DependencyProperty FromDependencyLineStrokeProperty = DependencyProperty.RegisterAttached("FromDependencyLineStroke", typeof(Brush), typeof(GanttChartView));

        public bool AreSummaryTaskValueConstraintsEnabled { get; set; } = true;

        public static Brush GetStandardBarFill(DependencyObject item) { return (Brush)item.GetValue(StandardBarFillProperty); }
        public static void SetStandardBarFill(DependencyObject item, Brush value) { item.SetValue(StandardBarFillProperty, value); }
        public static Brush GetSummaryBarFill(DependencyObject item) { return (Brush)item.GetValue(SummaryBarFillProperty); }
        public static void SetSummaryBarFill(DependencyObject item, Brush value) { item.SetValue(SummaryBarFillProperty, value); }
        public static Brush GetMilestoneBarFill(DependencyObject item) { return (Brush)item.GetValue(MilestoneBarFillProperty); }
        public static void SetMilestoneBarFill(DependencyObject item, Brush value) { item.SetValue(MilestoneBarFillProperty, value); }
        public static Brush GetToDependencyLineStroke(DependencyObject item) { return (Brush)item.GetValue(ToDependencyLineStrokeProperty); }
        public static void SetToDependencyLineStroke(DependencyObject item, Brush value) { item.SetValue(ToDependencyLineStrokeProperty, value); }
        public static Brush GetFromDependencyLineStroke(DependencyObject item) { return (Brush)item.GetValue(FromDependencyLineStrokeProperty); }
        public static void SetFromDependencyLineStroke(DependencyObject item, Brush value) { item.SetValue(FromDependencyLineStrokeProperty, value); }

        /// <summary>
        /// The network diagram of the managed tasks (at most <paramref name="maxItemCount"/>), framed by a start and a
        /// finish milestone: early and late dates and slack by the critical path method, a column per dependency level.
        /// </summary>
        public ObservableCollection<NetworkDiagramItem> GetNetworkDiagramItems(int maxItemCount, string startText, string finishText)
        {
            List<TaskItem> tasks = TaskManagerSource == null ? new List<TaskItem>() : TaskManagerSource.TaskItems.Take(maxItemCount).ToList();
            DateTime projectStart = tasks.Count == 0 ? TimelinePageStart : tasks.Min(t => t.Start);
            var start = new NetworkDiagramItem { DisplayedText = startText, Content = startText, IsMilestone = true };
            var finish = new NetworkDiagramItem { DisplayedText = finishText, Content = finishText, IsMilestone = true };
            var map = new Dictionary<TaskItem, NetworkDiagramItem>();
            foreach (TaskItem task in tasks)
            {
                string text = task.Content == null ? string.Empty : task.Content.ToString();
                map[task] = new NetworkDiagramItem { DisplayedText = text, Content = task.Content, Effort = task.Effort, IsMilestone = task.IsMilestone };
            }
            var successors = new HashSet<NetworkDiagramItem>();
            foreach (TaskItem task in tasks)
            {
                NetworkDiagramItem item = map[task];
                foreach (Data.PredecessorItem predecessor in task.Predecessors)
                {
                    if (predecessor.TaskItem is TaskItem fromTask && map.TryGetValue(fromTask, out NetworkDiagramItem from))
                    {
                        item.Predecessors.Add(new NetworkPredecessorItem { Item = from });
                        successors.Add(from);
                    }
                }
                if (item.Predecessors.Count == 0) item.Predecessors.Add(new NetworkPredecessorItem { Item = start });
            }
            foreach (NetworkDiagramItem item in map.Values)
                if (!successors.Contains(item)) finish.Predecessors.Add(new NetworkPredecessorItem { Item = item });
            if (map.Count == 0) finish.Predecessors.Add(new NetworkPredecessorItem { Item = start });

            var ordered = new List<NetworkDiagramItem>();
            var visited = new HashSet<NetworkDiagramItem>();
            Visit(finish, ordered, visited);

            // Forward pass: early dates and columns.
            foreach (NetworkDiagramItem item in ordered)
            {
                DateTime earlyStart = projectStart;
                int column = 0;
                foreach (NetworkPredecessorItem p in item.Predecessors)
                {
                    if (p.Item.EarlyFinish > earlyStart) earlyStart = p.Item.EarlyFinish;
                    column = Math.Max(column, p.Item.DisplayedColumnIndex + 1);
                }
                item.EarlyStart = earlyStart;
                item.EarlyFinish = earlyStart + item.Effort;
                item.DisplayedColumnIndex = column;
            }
            // Backward pass: late dates and slack.
            DateTime projectFinish = finish.EarlyFinish;
            foreach (NetworkDiagramItem item in ordered)
            {
                item.LateFinish = projectFinish;
                item.LateStart = projectFinish - item.Effort;
            }
            for (int i = ordered.Count - 1; i >= 0; i--)
            {
                NetworkDiagramItem item = ordered[i];
                foreach (NetworkPredecessorItem p in item.Predecessors)
                {
                    if (item.LateStart < p.Item.LateFinish)
                    {
                        p.Item.LateFinish = item.LateStart;
                        p.Item.LateStart = item.LateStart - p.Item.Effort;
                    }
                }
            }
            var rows = new Dictionary<int, int>();
            var result = new ObservableCollection<NetworkDiagramItem>();
            foreach (NetworkDiagramItem item in ordered)
            {
                item.Slack = item.LateStart - item.EarlyStart;
                rows.TryGetValue(item.DisplayedColumnIndex, out int row);
                item.DisplayedRowIndex = row;
                rows[item.DisplayedColumnIndex] = row + 1;
                result.Add(item);
            }
            return result;
        }

        private static void Visit(NetworkDiagramItem item, List<NetworkDiagramItem> ordered, HashSet<NetworkDiagramItem> visited)
        {
            if (!visited.Add(item)) return;
            foreach (NetworkPredecessorItem p in item.Predecessors) Visit(p.Item, ordered, visited);
            ordered.Add(item);
        }
    }
}
