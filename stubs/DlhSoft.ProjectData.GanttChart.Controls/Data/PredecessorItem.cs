// Stand-in for DlhSoft.Windows.Data.PredecessorItem of the DlhSoft Gantt chart library (not served by any registry): a
// dependency of a task on another task, with its type and lag.
using System;
using System.Windows;

namespace DlhSoft.Windows.Data
{
    public class PredecessorItem : DependencyObject
    {
        public static readonly DependencyProperty DependencyTypeProperty = DependencyProperty.Register("DependencyType", typeof(DependencyType), typeof(PredecessorItem));
        public static readonly DependencyProperty TaskItemProperty = DependencyProperty.Register("TaskItem", typeof(object), typeof(PredecessorItem));
        public static readonly DependencyProperty LagProperty = DependencyProperty.Register("Lag", typeof(TimeSpan), typeof(PredecessorItem), new PropertyMetadata(TimeSpan.Zero));

        public DependencyType DependencyType { get { return (DependencyType)GetValue(DependencyTypeProperty); } set { SetValue(DependencyTypeProperty, value); } }

        public TimeSpan Lag { get { return (TimeSpan)GetValue(LagProperty); } set { SetValue(LagProperty, value); } }

        /// <summary>The task this dependency comes from (a task item, as the chart reads it).</summary>
        public object TaskItem { get { return GetValue(TaskItemProperty); } set { SetValue(TaskItemProperty, value); } }
    }
}
