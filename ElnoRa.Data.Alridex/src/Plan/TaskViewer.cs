/*
 * Shows a planning project's tasks as a network diagram inside a Windows Forms user control. A
 * hidden WPF Gantt chart receives one task item per table row, and the network items it computes
 * supply slack, early and late dates and grid positions. Those values are copied onto this
 * control's own diagram items, which are built from the rows' predecessor links.
 * LoadPlanningProject binds a task table and subscribes to its ListChanged event, so that row
 * edits either rebuild the diagram or refresh only its computed values. The critical path is
 * highlighted after every load, and printing is passed to the network view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Forms;
using ElnoRa.Printing;
using System.Windows.Forms.Integration;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;
using DlhSoft.Windows.Controls.Pert;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using ElnoRa.Data.Alridex.Plan.DataControl;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Alridex.Plan.Network;
using System.Windows.Media;
using System.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan
{
	public class TaskViewer : SpUserControl, IPrintable
	{
		[Browsable(true), Description("Indique le changement des données.")]
		public event EventHandler DataChanged;

		[Browsable(true), Category("SelbeRel"), Description("Indique que l'utilisateur à double cliquer sur une tache.")]
		public event NetworkDiagramItemEventHandler TaskDoubleClic;

		/// <summary>
		/// Set only through LoadPlanningProject, together with taskTable.
		/// </summary>
		PlanningProject_Row planningProjectRow;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public PlanningProject_Row PlanningProjectRow { get { return this.planningProjectRow; } }

		Task_Table taskTable;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Task_Table TaskTable { get { return this.taskTable; } }

		/// <summary>
		/// Resources stay empty here, but the TaskManager constructor needs a ResourceManager.
		/// </summary>
		ObservableCollection<ResourceItem> resources;
		/// <summary>
		/// Gantt task items, refilled from the task table on every load; the chart reads them
		/// through manager.
		/// </summary>
		ObservableCollection<TaskItem> items;
		ResourceManager resourceManager;
		TaskManager manager;
		DlhSoft.Windows.Controls.GanttChartView ganttChart;
		ElementHost elementHost;
		private System.ComponentModel.IContainer components;
		private ElnoRa.Data.Alridex.Plan.Network.NetworkDiagramView networkDiagramView;

		public TaskViewer()
		{
			resources = new ObservableCollection<ResourceItem>();

			items = new ObservableCollection<TaskItem>();

			resourceManager = new ResourceManager(resources);
			manager = new TaskManager(items, resourceManager, DlhSoft.Windows.Data.Schedule.Continuous, false, true, true);

			// Create the Gantt chart.
			this.ganttChart = new DlhSoft.Windows.Controls.GanttChartView();

			// Configure the Gantt chart view.
			this.ganttChart.Schedule = DlhSoft.Windows.Data.Schedule.Continuous;
			// The timeline page starts at construction time, shows five days and scrolls by one
			// day per update.
			this.ganttChart.TimelinePageStart = DateTime.Now;
			this.ganttChart.TimelinePageDuration = TimeSpan.FromDays(5);
			this.ganttChart.TimelinePageUpdateAmount = TimeSpan.FromDays(1);
            // Connects the chart to the task items, so GetNetworkDiagramItems later works on the
            // rows loaded into items.
            this.ganttChart.TaskManagerSource = this.manager;
			this.ganttChart.IsAsyncPresentationEnabled = false;
            this.ganttChart.AreSummaryTaskValueConstraintsEnabled = false;
			this.ganttChart.AreNonworkingHoursVisible = true;
			this.ganttChart.AreNonworkingDaysVisible = true;

            // Must run before the event subscription below, because it creates networkDiagramView.
            InitializeComponent();

			this.SuspendLayout();

			// Create a Windows Forms hosting element for the WPF GanttChartView control.
			this.elementHost = new System.Windows.Forms.Integration.ElementHost();

			// Configure the forms element.
			this.elementHost.Visible = false;
			// The host is hidden, so the Gantt chart computes schedule data without being shown;
			// the network view fills the visible area.
			this.elementHost.Dock = DockStyle.Top;
			this.elementHost.Size = new System.Drawing.Size(200, 300); // Provide size or else it will not appear in designer.

            // Populate the hosting element with the Gantt chart view.
            this.elementHost.Child = this.ganttChart;

            // Add the hosting element to the Windows Form.
            this.Controls.Add(elementHost);

            this.ResumeLayout();
            networkDiagramView.TaskDoubleClic += NetworkDiagramViewTaskDoubleClic;
        }

        /// <summary>
        /// Printing output comes from the network diagram, with the four margins passed through
        /// unchanged.
        /// </summary>
        public DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight)
        {
            return networkDiagramView.GetDocumentPaginator(margesTop, margesBottom, margesLeft, margesRight);
        }

        /// <summary>
        /// Reloads only when the row or the table differs by reference, so passing the current pair
        /// again does nothing. The old table is unsubscribed before the swap, so its edits no
        /// longer trigger reloads. Passing a null table clears the diagram, and DataChanged fires
        /// after every real change.
        /// </summary>
        public void LoadPlanningProject(PlanningProject_Row planningProjectRow, Task_Table taskTable)
        {
            if (this.planningProjectRow != planningProjectRow || this.taskTable != taskTable)
            {
                if (this.taskTable != null)
                    this.taskTable.ListChanged -= taskTable_ListChanged;

                this.planningProjectRow = planningProjectRow;
                this.taskTable = taskTable;
                LoadTaskTable(true);
                if (this.taskTable != null)
                    this.taskTable.ListChanged += taskTable_ListChanged;
                this.OnDataChanged();
            }
        }
        /// <summary>
        /// Linear scan by reference equality on Row; returns null when the view has no items or no
        /// item wraps the row.
        /// </summary>
        NetworkTaskRowItem GetTaskRowItem(Task_Row row)
        {
            if (networkDiagramView.Items != null)
            {
                foreach (NetworkDiagramItem item in networkDiagramView.Items)
                {
                    var taskItem = item as NetworkTaskRowItem;
                    if (taskItem != null && taskItem.Row == row)
                        return (NetworkTaskRowItem)item;
                }
            }

            return null;
        }
        /// <summary>
        /// A true argument rebuilds the diagram items from the rows' predecessor links. A false
        /// argument reuses the view's current items and only refreshes their computed values,
        /// unless the view has no items yet.
        /// </summary>
        void LoadTaskTable(bool refreshPredecessors)
        {
            this.items.Clear();
            if (this.taskTable != null)
            {
                var debugInsertString = "";
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                bool isPartialResync = true;

                // Reload items data.
                if (isPartialResync)
                    foreach (var row in this.taskTable)
                    {
                        // Every row becomes a flat task starting now, with indentation 0 so no row
                        // is treated as a summary of another.
                        var item = new TaskRowTaskItem(null, row, false, DateTime.MinValue, false);
                        item.Indentation = 0;
                        item.Start = DateTime.Now;
                        this.items.Add(item);
                    }
                debugInsertString += "Add:" + stopWatch.Elapsed.TotalMilliseconds;
                stopWatch.Restart();
                // Each element can be cast safely, because items was cleared and filled only with
                // TaskRowTaskItem above.
                foreach (TaskRowTaskItem ti in items)
                {
                    ti.ResetBinding(null);
                }
                debugInsertString += "ResetBinding:" + stopWatch.Elapsed.TotalMilliseconds;
                stopWatch.Restart();
                // The two names label the chart's start and finish milestones, so they can be
                // matched below.
                var tasks = this.ganttChart.GetNetworkDiagramItems(int.MaxValue, "PreviewStart", "PreviewFinish");
                debugInsertString += "GetNetworkDiagramItems:" + stopWatch.Elapsed.TotalMilliseconds;
                stopWatch.Restart();
                ObservableCollection <NetworkDiagramItem> existingItems = null;
                if (refreshPredecessors || networkDiagramView.Items == null)
                     existingItems = GenerateNetworkItems(taskTable);
                else existingItems = networkDiagramView.Items;
                // GenerateNetworkItems puts the start milestone first and the finish milestone
                // last, and reused view items keep that order.
                var previewStart = existingItems[0];
                var previewFinish = existingItems[existingItems.Count - 1];
                debugInsertString += "previewStart:" + stopWatch.Elapsed.TotalMilliseconds;
                stopWatch.Restart();
                ObservableCollection<NetworkDiagramItem> diagramItems = null;
                // When the chart returns nothing, the else branch shows existingItems without
                // fresh computed values.
                if (tasks != null && existingItems != null)
                {
                    diagramItems = new ObservableCollection<NetworkDiagramItem>();
                    foreach (var oldItem in tasks)
                    {
                        var item = (NetworkDiagramItem)null;
                        // Chart items are paired with diagram items by displayed text. Each
                        // diagram item is used at most once, so duplicate names pair in order: two
                        // chart items "A" take the first and then the second existing "A". Chart
                        // items with no match are left out of the new list.
                        if (oldItem.DisplayedText == "PreviewStart")
                            item = previewStart;
                        else if (oldItem.DisplayedText == "PreviewFinish")
                            item = previewFinish;
                        else
                            foreach (var existingItem in existingItems)
                                if (oldItem.DisplayedText == existingItem.DisplayedText && !diagramItems.Contains(existingItem))
                                {
                                    item = existingItem;
                                    break;
                                }
                        if (item != null)
                        {
                            diagramItems.Add(item);

                            // These are the values computed by the Gantt chart: slack, dates and
                            // the cell where the item is drawn.
                            item.Slack = oldItem.Slack;
                            item.EarlyStart = oldItem.EarlyStart;
                            item.EarlyFinish = oldItem.EarlyFinish;
                            item.LateStart = oldItem.LateStart;
                            item.LateFinish = oldItem.LateFinish;
                            item.DisplayedRowIndex = oldItem.DisplayedRowIndex;
                            item.DisplayedColumnIndex = oldItem.DisplayedColumnIndex;
                            var taskItem = item as NetworkTaskRowItem;
                            if (taskItem != null)
                            {
                                // Slack is written back to the row in hours, so a slack of 1 day
                                // 12 hours stores 36.
                                taskItem.Row.TSK_SLACK = item.Slack.TotalHours;
                            }
                        }
                    }
                    debugInsertString += "boucle:" + stopWatch.Elapsed.TotalMilliseconds;
                    stopWatch.Restart();
                }
                else
                    diagramItems = existingItems;
                // Compared by reference, so the view is not reassigned when it already shows the
                // same collection.
                if (networkDiagramView.Items != diagramItems)
                    SetItems(diagramItems);

                debugInsertString += "SetItems:" + stopWatch.Elapsed.TotalMilliseconds;
                stopWatch.Restart();
                // The step timings gathered above are written at debug level as one line.
                Log.WriteLog(LogEventType.Debug, "TaskViewer:LoadTaskTable timing:"+debugInsertString);
            }
            else SetItems(null);

            // Runs after every load, including one that cleared the diagram.
            networkDiagramView.HighlightCriticalPath(true);
        }
        /// <summary>
        /// Added, deleted and reset rows trigger a full rebuild. A changed property refreshes the
        /// matching item's binding first. A change to the predecessor list rebuilds the links,
        /// while a change to TSK_CONFIG only recomputes values on the existing items. Other
        /// property changes only refresh the binding.
        /// </summary>
        void taskTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                LoadTaskTable(true);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                LoadTaskTable(true);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null)
            {
                // NewIndex is the position of the changed row in the table.
                var ni = GetTaskRowItem(taskTable[e.NewIndex]);
                if (ni != null)
                    ni.UpdateBinding(e.PropertyDescriptor.Name);
                if(e.PropertyDescriptor.Name == nameof(Task_Row.PRED_LIST))
                    LoadTaskTable(true);
                else if (e.PropertyDescriptor.Name == nameof(Task_Row.TSK_CONFIG))
                    LoadTaskTable(false);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                LoadTaskTable(true);
            }
        }

        /// <summary>
        /// Passes the double click on to this control's own TaskDoubleClic subscribers.
        /// </summary>
        private void NetworkDiagramViewTaskDoubleClic(object sender, NetworkDiagramItemEventArgs e)
        {
            this.OnTaskDoubleClic(e);
        }

        private void SetItems(ObservableCollection<NetworkDiagramItem> items)
        {
            networkDiagramView.Items = items;
        }

        protected virtual void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        protected virtual void OnTaskDoubleClic(NetworkDiagramItemEventArgs e)
        {
            if (TaskDoubleClic != null)
                TaskDoubleClic(this, e);
        }


        /// <summary>
        /// Builds a start milestone, one item per row and a finish milestone, in that order. Rows
        /// with no predecessors are linked to the start. Every item that is no other item's
        /// predecessor becomes a predecessor of the finish. For example, with rows A and B where B
        /// follows A, A links to start, B links to A, and the finish links to B.
        /// </summary>
        static ObservableCollection<NetworkDiagramItem> GenerateNetworkItems(Task_Table table)
        {
            NetworkDiagramItem startItem = new NetworkDiagramItem();
            {
                startItem.DisplayedText = Traduction.TradWord("Début");
                startItem.Content = startItem.DisplayedText;
                startItem.Slack = TimeSpan.Zero;
                startItem.EarlyStart = DateTime.MinValue;
                startItem.EarlyFinish = DateTime.MinValue;
                startItem.LateStart = DateTime.MinValue;
                startItem.LateFinish = DateTime.MinValue;
                startItem.IsMilestone = true;
            };
            var items = new ObservableCollection<NetworkDiagramItem>();
            items.Add(startItem);
            NetworkDiagramItem finishItem = new NetworkDiagramItem();
            {
                finishItem.DisplayedText = Traduction.TradWord("Fin");
                finishItem.Content = finishItem.DisplayedText;
                finishItem.Slack = TimeSpan.Zero;
                finishItem.EarlyStart = DateTime.MinValue;
                finishItem.EarlyFinish = DateTime.MinValue;
                finishItem.LateStart = DateTime.MinValue;
                finishItem.LateFinish = DateTime.MinValue;
                finishItem.IsMilestone = true;
            };
            // Collects every item that some other item names as a predecessor; the items left out
            // are the ends of chains.
            var targetItems = new List<NetworkDiagramItem>();
            foreach (var item in table)
            {
                var nti = new NetworkTaskRowItem(item, false);
                items.Add(nti);
            }
            foreach (var row in table)
            {
                // Reads the item created for this row in the loop above through the row's Tag, so
                // that loop must finish first.
                var nti = row.Tag as NetworkTaskRowItem;
                if (row.Links.Predecessors.Count > 0)
                {
                    foreach (var taskPred in row.Links.Predecessors)
                    {
                        var predecessorItem = taskPred.Predecessor.Tag as NetworkTaskRowItem;
                        nti.Predecessors.Add(new NetworkPredecessorItem() { Item = predecessorItem });
                        if (!targetItems.Contains(predecessorItem))
                            targetItems.Add(predecessorItem);
                    }
                }
                else
                {
                    nti.Predecessors.Add(new NetworkPredecessorItem() { Item = startItem });
                    // The start item may be added several times; only membership is checked later.
                    targetItems.Add(startItem);
                }
            }
            foreach (var item in items)
            {
                if (item != finishItem)
                {
                    if (!targetItems.Contains(item))
                    {
                        finishItem.Predecessors.Add(new NetworkPredecessorItem() { Item = item });
                    }
                }
            }
            // Added last so that it sits at index Count - 1, where LoadTaskTable reads it.
            items.Add(finishItem);
            return items; 
        }

        /// <summary>
        /// Unsubscribing keeps the bound table from holding and calling back into a disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.taskTable != null)
                    this.taskTable.ListChanged -= taskTable_ListChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the network view, docked to fill the control; the Gantt chart host is added
        /// after this call in the constructor.
        /// </summary>
        void InitializeComponent()
        {
            this.networkDiagramView = new ElnoRa.Data.Alridex.Plan.Network.NetworkDiagramView();
            this.SuspendLayout();
            // 
            // networkDiagramView
            // 
            this.networkDiagramView.BackColor = System.Drawing.Color.Transparent;
            this.networkDiagramView.DataContext = null;
            this.networkDiagramView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.networkDiagramView.Items = null;
            this.networkDiagramView.Location = new System.Drawing.Point(0, 0);
            this.networkDiagramView.Name = "pikachu";
            this.networkDiagramView.Size = new System.Drawing.Size(150, 150);
            this.networkDiagramView.TabIndex = 0;
            // 
            // TaskViewer
            // 
            this.Controls.Add(this.networkDiagramView);
            this.Name = "TaskViewer";
            this.ResumeLayout(false);
        }

	}
}
