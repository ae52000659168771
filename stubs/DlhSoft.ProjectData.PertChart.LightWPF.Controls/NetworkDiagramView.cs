// Stand-in for DlhSoft.Windows.Controls.Pert.NetworkDiagramView of the DlhSoft PERT chart library (not served by any
// registry): the WPF network diagram control. It holds its items, legend texts and strokes and tells the critical
// items (no slack) and dependencies apart; it draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DlhSoft.Windows.Controls.Pert
{
    public partial class NetworkDiagramView : Control
    {
        public static readonly DependencyProperty ShapeStrokeProperty = DependencyProperty.RegisterAttached("ShapeStroke", typeof(Brush), typeof(NetworkDiagramView), new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty DependencyLineStrokeProperty = DependencyProperty.RegisterAttached("DependencyLineStroke", typeof(Brush), typeof(NetworkDiagramView), new PropertyMetadata(Brushes.Black));

        private ObservableCollection<NetworkDiagramItem> items;

        public ObservableCollection<NetworkDiagramItem> Items { get { return items; } set { items = value; } }

        public ObservableCollection<NetworkDiagramItem> ManagedItems { get { return items; } }

        public Brush ShapeStroke { get { return (Brush)GetValue(ShapeStrokeProperty); } set { SetValue(ShapeStrokeProperty, value); } }

        public Brush DependencyLineStroke { get { return (Brush)GetValue(DependencyLineStrokeProperty); } set { SetValue(DependencyLineStrokeProperty, value); } }

        public object EarlyStartLegendContent { get; set; }

        public object EarlyFinishLegendContent { get; set; }

        public object LateStartLegendContent { get; set; }

        public object LateFinishLegendContent { get; set; }

        public object SlackLegendContent { get; set; }

        public object EffortLegendContent { get; set; }

        public object DisplayedTextLegendContent { get; set; }

        public static Brush GetShapeStroke(DependencyObject item) { return (Brush)item.GetValue(ShapeStrokeProperty); }

        public static void SetShapeStroke(DependencyObject item, Brush value) { item.SetValue(ShapeStrokeProperty, value); }

        public static Brush GetDependencyLineStroke(DependencyObject item) { return (Brush)item.GetValue(DependencyLineStrokeProperty); }

        public static void SetDependencyLineStroke(DependencyObject item, Brush value) { item.SetValue(DependencyLineStrokeProperty, value); }

        /// <summary>The items of the critical path: those without slack.</summary>
        public IEnumerable<NetworkDiagramItem> GetCriticalItems()
        {
            if (items == null) yield break;
            foreach (NetworkDiagramItem item in items)
                if (item.Slack <= TimeSpan.Zero) yield return item;
        }

        /// <summary>The dependencies of the critical path: a critical item following a critical item that it starts right after.</summary>
        public IEnumerable<NetworkPredecessorItem> GetCriticalDependencies()
        {
            if (items == null) yield break;
            foreach (NetworkDiagramItem item in items)
            {
                if (item.Slack > TimeSpan.Zero || item.Predecessors == null) continue;
                foreach (NetworkPredecessorItem predecessor in item.Predecessors)
                    if (predecessor.Item != null && predecessor.Item.Slack <= TimeSpan.Zero && predecessor.Item.EarlyFinish == item.EarlyStart)
                        yield return predecessor;
            }
        }
    }
}
