// Stand-in for DlhSoft.Windows.Data.TaskItem of the DlhSoft Gantt chart library (not served by any registry): a bar of
// the Gantt chart. It holds what it is given; its finish follows from its start and effort over its schedule, and
// setting the finish sets the effort.
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace DlhSoft.Windows.Data
{
    public class TaskItem : DependencyObject
    {
        protected const string ContentPropertyName = "Content";
        protected const string StartPropertyName = "Start";
        protected const string FinishPropertyName = "Finish";
        protected const string EffortPropertyName = "Effort";
        protected const string MinStartPropertyName = "MinStart";
        protected const string MaxStartPropertyName = "MaxStart";
        protected const string MinFinishPropertyName = "MinFinish";
        protected const string MaxFinishPropertyName = "MaxFinish";

        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(TaskItem));
        public static readonly DependencyProperty IndexStringProperty = DependencyProperty.Register("IndexString", typeof(string), typeof(TaskItem));
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start", typeof(DateTime), typeof(TaskItem), new PropertyMetadata(DateTime.Today, OnTimingChanged));
        public static readonly DependencyProperty FinishProperty = DependencyProperty.Register("Finish", typeof(DateTime), typeof(TaskItem), new PropertyMetadata(DateTime.Today, OnFinishChanged));
        public static readonly DependencyProperty EffortProperty = DependencyProperty.Register("Effort", typeof(TimeSpan), typeof(TaskItem), new PropertyMetadata(TimeSpan.Zero, OnTimingChanged));
        public static readonly DependencyProperty CompletedEffortProperty = DependencyProperty.Register("CompletedEffort", typeof(TimeSpan), typeof(TaskItem), new PropertyMetadata(TimeSpan.Zero));
        public static readonly DependencyProperty MinStartProperty = DependencyProperty.Register("MinStart", typeof(DateTime?), typeof(TaskItem));
        public static readonly DependencyProperty MaxStartProperty = DependencyProperty.Register("MaxStart", typeof(DateTime?), typeof(TaskItem));
        public static readonly DependencyProperty MinFinishProperty = DependencyProperty.Register("MinFinish", typeof(DateTime?), typeof(TaskItem));
        public static readonly DependencyProperty MaxFinishProperty = DependencyProperty.Register("MaxFinish", typeof(DateTime?), typeof(TaskItem));
        public static readonly DependencyProperty IsMilestoneProperty = DependencyProperty.Register("IsMilestone", typeof(bool), typeof(TaskItem));
        public static readonly DependencyProperty IsCompletedProperty = DependencyProperty.Register("IsCompleted", typeof(bool), typeof(TaskItem));
        public static readonly DependencyProperty AssignmentsStringProperty = DependencyProperty.Register("AssignmentsString", typeof(string), typeof(TaskItem));
        public static readonly DependencyProperty IndentationProperty = DependencyProperty.Register("Indentation", typeof(int), typeof(TaskItem));
        public static readonly DependencyProperty TagProperty = DependencyProperty.Register("Tag", typeof(object), typeof(TaskItem));

        // The setters also work out the finish (or effort) themselves: Mono's WindowsBase does not call the properties'
        // change callbacks.
        private bool settingTiming;
        private Schedule schedule = Schedule.Continuous;

        public TaskItem()
        {
            Predecessors = new ObservableCollection<PredecessorItem>();
            Assignments = new ObservableCollection<ResourceAssignmentItem>();
        }

        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }

        public string IndexString { get { return (string)GetValue(IndexStringProperty); } set { SetValue(IndexStringProperty, value); } }

        public DateTime Start { get { return (DateTime)GetValue(StartProperty); } set { SetValue(StartProperty, value); UpdateFinish(); } }

        public DateTime Finish { get { return (DateTime)GetValue(FinishProperty); } set { SetValue(FinishProperty, value); OnFinishChanged(this, default(DependencyPropertyChangedEventArgs)); } }

        public TimeSpan Effort { get { return (TimeSpan)GetValue(EffortProperty); } set { SetValue(EffortProperty, value); UpdateFinish(); } }

        public TimeSpan CompletedEffort { get { return (TimeSpan)GetValue(CompletedEffortProperty); } set { SetValue(CompletedEffortProperty, value); } }

        public DateTime? MinStart { get { return (DateTime?)GetValue(MinStartProperty); } set { SetValue(MinStartProperty, value); } }

        public DateTime? MaxStart { get { return (DateTime?)GetValue(MaxStartProperty); } set { SetValue(MaxStartProperty, value); } }

        public DateTime? MinFinish { get { return (DateTime?)GetValue(MinFinishProperty); } set { SetValue(MinFinishProperty, value); } }

        public DateTime? MaxFinish { get { return (DateTime?)GetValue(MaxFinishProperty); } set { SetValue(MaxFinishProperty, value); } }

        public bool IsMilestone { get { return (bool)GetValue(IsMilestoneProperty); } set { SetValue(IsMilestoneProperty, value); } }

        public bool IsCompleted { get { return (bool)GetValue(IsCompletedProperty); } set { SetValue(IsCompletedProperty, value); } }

        public string AssignmentsString { get { return (string)GetValue(AssignmentsStringProperty); } set { SetValue(AssignmentsStringProperty, value); } }

        public int Indentation { get { return (int)GetValue(IndentationProperty); } set { SetValue(IndentationProperty, value); } }

        public object Tag { get { return GetValue(TagProperty); } set { SetValue(TagProperty, value); } }

        public ObservableCollection<PredecessorItem> Predecessors { get; private set; }

        public ObservableCollection<ResourceAssignmentItem> Assignments { get; private set; }

        /// <summary>The working calendar the finish is worked out over.</summary>
        public Schedule Schedule
        {
            get { return schedule; }
            set { schedule = value ?? Schedule.Continuous; UpdateFinish(); }
        }

        private static void OnTimingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TaskItem)d).UpdateFinish();
        }

        private static void OnFinishChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TaskItem item = (TaskItem)d;
            if (item.settingTiming) return;
            item.settingTiming = true;
            try { item.Effort = item.schedule.GetEffort(item.Start, item.Finish); }
            finally { item.settingTiming = false; }
        }

        private void UpdateFinish()
        {
            if (settingTiming) return;
            settingTiming = true;
            try { Finish = schedule.GetFinish(Start, Effort); }
            finally { settingTiming = false; }
        }

        public override string ToString() { return Content == null ? string.Empty : Content.ToString(); }
    }
}
