/*
 * Wraps a Gantt chart control so it can be used as a timeline view and printed. The inner control
 * is created in OnControlBuilding, which configures it and attaches three handlers;
 * OnControlDisposing detaches the same three. Those handlers forward context-menu opening,
 * double-clicks on tasks and scroll changes to this wrapper's public events through the protected
 * virtual On* methods. The properties read and write the inner control directly and keep no state
 * of their own, and printing, scrolling and task creation are delegated to it in the same way.
 */
using DlhSoft.Windows.Data;
using ElnoRa.Data;
using ElnoRa.Printing;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ElnoRa.Data.Alridex.Plan.Gantt
{
    /// <summary>
    /// Represente un diagramme de Gantt.
    /// </summary>
    [Description("Wrapper WPF de l'objet \"WpfGanttChartTaskListView\".")]
    [DesignTimeVisible(true)]
    public partial class GanttChartTaskListView : ElnoRa.Data.TimeLineView<WpfGanttChartTaskListView>, IPrintable, ElnoRa.Data.Alridex.Plan.TimeLineViewSync.ITimeLineViewSyncControl
    {
        #region Properties 

        /// <summary>
        /// Returns null when the inner control's View is not a GridView, because of the "as" cast.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridView GridView
        {
            get { return this.WpfControl.View as GridView; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable ItemsSource
        {
            // Passes straight through to the inner control, so the wrapper holds no copy of the
            // items.
            get { return this.WpfControl.ItemsSource; }
            set { this.WpfControl.ItemsSource = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable AssignableResourceItemsSource
        {
            get { return this.WpfControl.AssignableResourceItemsSource; }
            set { this.WpfControl.AssignableResourceItemsSource = value; }
        }

        /// <summary>
        /// The task manager is read and written on the inner control, like the items sources above.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DlhSoft.Windows.Data.TaskManager TaskManagerSource
        {
            get { return this.WpfControl.TaskManagerSource; }
            set { this.WpfControl.TaskManagerSource = value; }
        }

        /// <summary>
        /// This and the next two flags are forwarded unchanged and control which task edits the
        /// inner control accepts.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AreTaskDependenciesReadOnly
        {
            get { return this.WpfControl.AreTaskDependenciesReadOnly; }
            set { this.WpfControl.AreTaskDependenciesReadOnly = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTaskCompletedDurationReadOnly
        {
            get { return this.WpfControl.IsTaskCompletedDurationReadOnly; }
            set { this.WpfControl.IsTaskCompletedDurationReadOnly = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTaskDurationReadOnly
        {
            get { return this.WpfControl.IsTaskDurationReadOnly; }
            set { this.WpfControl.IsTaskDurationReadOnly = value; }
        }

        /// <summary>
        /// Exposes the inner control's ContextMenu under a different name.
        /// </summary>
        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContextMenu ContextMenuControl
        {
            get { return this.WpfControl.ContextMenu; }
            set { this.WpfControl.ContextMenu = value; }
        }

        /// <summary>
        /// Menu the inner control uses for items, as opposed to ContextMenuControl.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContextMenu ItemContextMenu
        {
            get { return this.WpfControl.ItemContextMenu; }
            set { this.WpfControl.ItemContextMenu = value; }
        }

        /// <summary>
        /// Menu the inner control uses for task dependencies.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContextMenu DependencyContextMenu
        {
            get { return this.WpfControl.DependencyContextMenu; }
            set { this.WpfControl.DependencyContextMenu = value; }
        }

        #endregion //properties

        #region Events

        /// <summary>
        /// Raised from OnContextMenuOpening with the inner WPF control as sender, not this wrapper.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event ContextMenuEventHandler ContextMenuOpening;

        /// <summary>
        /// Raised only when the double-clicked element's DataContext is a Task inside the chart
        /// area.
        /// </summary>
        [Browsable(true)]
        [Description("Indique que l'utilisateur à double cliquer sur une tache.")]
        [Category("SelbeRel")]
        public event TaskEventHandler TaskDoubleClic;

        /// <summary>
        /// Relays the chart scroll viewer's ScrollChanged with this wrapper as sender.
        /// </summary>
        [Browsable(true)]
        [Description("Indique un changement sur la position des scroll bar.")]
        [Category("SelbeRel")]
        public event ScrollChangedEventHandler ViewScrollChanged;

        #endregion //Events

        #region Constructor


        /// <summary>
        /// Baseline display is switched on for every instance at construction.
        /// </summary>
        public GanttChartTaskListView()
        {
            this.WpfControl.IsBaselineVisible = true;
        }

        #endregion //Constructor 

        #region Methods

       

        /// <summary>
        /// Handlers attached here must match those removed in OnControlDisposing.
        /// </summary>
        protected override WpfGanttChartTaskListView OnControlBuilding(Type type)
        {
            WpfGanttChartTaskListView ctrl = base.OnControlBuilding(type);
            ctrl.IsItemAppearanceApplied = true;
            var resourceItem = new DlhSoft.Windows.Data.ResourceItem(Cst.Res_cst_recursos, 0);
            ctrl.AssignableResourceItems.Add(resourceItem);
            ctrl.ContextMenuOpening += CtrlOnContextMenuOpening;
            ctrl.PreviewMouseDoubleClick += CtrlOnMouseDoubleClick;
            ctrl.GanttChartViewScrollViewer.ScrollChanged += ViewOnScrollChanged;
            return ctrl;
        }

        /// <summary>
        /// Removes exactly the three handlers added in OnControlBuilding, so a disposed control no
        /// longer calls into this wrapper.
        /// </summary>
        protected override void OnControlDisposing(WpfGanttChartTaskListView wpfControl)
        {
            wpfControl.ContextMenuOpening -= CtrlOnContextMenuOpening;
            wpfControl.PreviewMouseDoubleClick -= CtrlOnMouseDoubleClick;
            wpfControl.GanttChartViewScrollViewer.ScrollChanged -= ViewOnScrollChanged;
        }

        private void ViewOnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.OnViewScrollChanged(e);
        }

        private void CtrlOnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.OnContextMenuOpening(e);
        }

        /// <summary>
        /// Uses PreviewMouseDoubleClick, so the check runs during the tunnelling phase, before
        /// elements inside the control handle the click.
        /// </summary>
        private void CtrlOnMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var p = mouseButtonEventArgs.GetPosition(this.WpfControl.GanttChartViewBase);
            // The position is relative to the chart area, so clicks elsewhere are ignored; the
            // upper bounds are exclusive, so with ActualWidth 500 a click at X = 500 returns here.
            if (p.Y < 0 || p.Y >= this.WpfControl.GanttChartViewBase.ActualHeight
                || p.X < 0 || p.X >= this.WpfControl.GanttChartViewBase.ActualWidth)
                return;

            var originalSource = mouseButtonEventArgs.OriginalSource as FrameworkElement;
            if (originalSource == null) return;

            var dataContect = originalSource.DataContext;
            // A Panel with no DataContext is treated as empty background and ignored.
            if (originalSource is Panel && dataContect == null) return;
            if (dataContect  is DlhSoft.Windows.Data.Resource)
            {
                var Resource = (DlhSoft.Windows.Data.Resource)dataContect;

            }
            if (dataContect is DlhSoft.Windows.Data.Assignment)
            {
                var Assignment = (DlhSoft.Windows.Data.Assignment)dataContect;

            }
            // Of the DataContext types tested, only Task leads to an event.
            if (dataContect is DlhSoft.Windows.Data.Task)
            {
                var task = (DlhSoft.Windows.Data.Task)dataContect;
                this.OnTaskDoubleClic(task);
            }
        }

        protected virtual void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            if (this.ContextMenuOpening != null)
            {
                // The sender passed is the inner WPF control rather than this wrapper, unlike the
                // other two events.
                this.ContextMenuOpening(this.WpfControl, e);
            }
        }

        protected virtual void OnTaskDoubleClic(DlhSoft.Windows.Data.Task task)
        {
            if (this.TaskDoubleClic != null)
            {
                // Wraps the task in a new TaskEventArgs for each double-click.
                this.TaskDoubleClic(this, new TaskEventArgs(task));
            }
        }

        protected virtual void OnViewScrollChanged(ScrollChangedEventArgs e)
        {
            if (this.ViewScrollChanged != null)
            {
                // Passes the original ScrollChangedEventArgs through unchanged.
                this.ViewScrollChanged(this, e);
            }
        }

        /// <summary>
        /// Parameters arrive as top, bottom, left, right.
        /// </summary>
        public DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight)
        {
            var paginator = new DlhSoft.Windows.Controls.GanttChartTaskListViewDocumentPaginator(this.WpfControl);
            // Each printed page gets a one-unit gray border.
            paginator.Border = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Gray, 1);
            // Thickness takes left, top, right, bottom, so the arguments are reordered here: for
            // example, top 10, bottom 20, left 5 and right 15 give Thickness(5, 10, 15, 20).
            paginator.Margin = new System.Windows.Thickness(margesLeft, margesTop, margesRight, margesBottom);
            return paginator;
        }

        /// <summary>
        /// Asks the inner control and its task list to add a new entry, then returns the last entry
        /// of ManagedTasks as the new task.
        /// </summary>
        public DlhSoft.Windows.Data.Task AddNew()
        {
            this.WpfControl.AddNew();
            this.WpfControl.TaskListView.AddNew();
            return this.WpfControl.TaskListView.ManagedTasks[this.WpfControl.TaskListView.ManagedTasks.Count - 1];
        }

        public void ScrollTo(DateTime dateTime)
        {
            this.WpfControl.ScrollTo(dateTime);
        }

        public DateTime GetStartScroll()
        {
            // Converts the horizontal scroll offset to the date at that position, so the value can
            // be passed back to ScrollTo to restore the view.
            return this.WpfControl.GetDateTime(this.WpfControl.GanttChartViewScrollViewer.HorizontalOffset);
        }

        #endregion //Methods

    }
}
