/*
 * Wraps a `WpfScheduleChartResourceListView` in the `TimeLineView` base so it can be used as a
 * designer-visible component. Most properties pass straight through to the wrapped control, which
 * `WpfControl` exposes. `OnControlBuilding` sets display defaults and subscribes three handlers,
 * and `OnControlDisposing` removes those same handlers. The handlers re-raise the wrapped
 * control's context-menu, task double-click and chart-scroll events as this wrapper's own events.
 * The class also translates column headers, builds a print paginator and converts between dates
 * and the chart's horizontal scroll position.
 */
using ElnoRa.Data.Alridex.Plan.TimeLineViewSync;
using ElnoRa.Printing;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using ValvoNia.Base;
using ElnoRa;
namespace ElnoRa.Data.Alridex.Plan.Schedule {
	[Description("Wrapper WPF de l'objet \"WpfScheduleChartResourceListView\".")]
	[DesignTimeVisible(true)]
	public partial class ScheduleChartResourceListView : TimeLineView<WpfScheduleChartResourceListView>, ICustomTradItem, IPrintable, ITimeLineViewSyncControl {
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextMenu ContextMenuControl { get { return WpfControl.ContextMenu; } set { WpfControl.ContextMenu = value; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextMenu ItemContextMenu { get { return WpfControl.ItemContextMenu; } set { WpfControl.ItemContextMenu = value; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsTaskCompletedDurationReadOnly { get { return WpfControl.IsTaskCompletedDurationReadOnly; } set { WpfControl.IsTaskCompletedDurationReadOnly = value; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AreResourceAssignmentsReadOnly { get { return WpfControl.AreResourceAssignmentsReadOnly; } set { WpfControl.AreResourceAssignmentsReadOnly = value; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsTaskDurationReadOnly { get { return WpfControl.IsTaskDurationReadOnly; } set { WpfControl.IsTaskDurationReadOnly = value; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridView GridView { get { return WpfControl.View as GridView; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable ItemsSource {
			get { return WpfControl.ItemsSource; }
			set { WpfControl.ItemsSource = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable AssignableTaskItemsSource {
			get {
				return WpfControl.AssignableTaskItemsSource;
			}
			set {
				WpfControl.AssignableTaskItemsSource = value;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextMenu AssignmentContextMenu {
			get {
				return WpfControl.AssignmentContextMenu;
			}
			set {
				WpfControl.AssignmentContextMenu = value;
			}
		}
		/// <summary>
		/// `DoTrad` reads this text and translates it to replace any column whose header reads
		/// "Resource", so changing it renames only that column.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("Ressource")]
		[Description("Permet de saisir le titre de la colonne \"Nom de la ressource\".")]
		[Category("SelbeRel")]
		public string ResourceHeaderColumnText {
			get;
			set;
		} = "Ressource";
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dispatcher Dispatcher { get { return WpfControl.Dispatcher; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TaskManager TaskManagerSource {
			get {
				return WpfControl.TaskManagerSource;
			}
			set {
				WpfControl.TaskManagerSource = value;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public event System.Windows.Controls.ContextMenuEventHandler ContextMenuOpening;
		[Description("Indique que l'utilisateur à double cliquer sur une tache.")]
		[Browsable(true)]
		[Category("SelbeRel")]
		public event TaskEventHandler TaskDoubleClic;
		[Description("Indique un changement sur la position des scroll bar.")]
		[Browsable(true)]
		[Category("SelbeRel")]
		public event System.Windows.Controls.ScrollChangedEventHandler ViewScrollChanged;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AreTaskDependencyConstraintsEnabled {
			get {
				return WpfControl.AreTaskDependencyConstraintsEnabled;
			}
			set {
				WpfControl.AreTaskDependencyConstraintsEnabled = value;
			}
		}
		public ScheduleChartResourceListView() {
		}
		/// <summary>
		/// The base builds the control, and this override then applies the defaults: bars 25 units
		/// high, task appearance applied, and completed duration read-only. The scroll handler is
		/// attached to the inner chart scroll viewer rather than the control, so
		/// `ViewScrollChanged` reports only chart-area scrolling.
		/// </summary>
		protected override WpfScheduleChartResourceListView OnControlBuilding(Type type) {
			WpfScheduleChartResourceListView wpfcontrol = base.OnControlBuilding(type);
			wpfcontrol.BarHeight = 25;
			wpfcontrol.IsTaskAppearanceApplied = true;
			wpfcontrol.IsTaskCompletedDurationReadOnly = true;
			wpfcontrol.ContextMenuOpening += new System.Windows.Controls.ContextMenuEventHandler(this.WpfControl_ContextMenuOpening);
			wpfcontrol.PreviewMouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(WpfControl_PreviewMouseDoubleClick);
			wpfcontrol.ScheduleChartViewScrollViewer.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(WpfControl_ScheduleChartViewChanged);
			return wpfcontrol;
		}
		/// <summary>
		/// Removes exactly the three subscriptions added in `OnControlBuilding`, so a disposed
		/// control no longer calls back into this wrapper.
		/// </summary>
		protected override void OnControlDisposing(WpfScheduleChartResourceListView wpfControl) {
			wpfControl.ContextMenuOpening -= WpfControl_ContextMenuOpening;
			wpfControl.PreviewMouseDoubleClick -= WpfControl_PreviewMouseDoubleClick;
			wpfControl.ScheduleChartViewScrollViewer.ScrollChanged -= WpfControl_ScheduleChartViewChanged;
		}
		/// <summary>
		/// Raises the event only when there are subscribers; the task comes from the data context
		/// found in the double-click handler.
		/// </summary>
		protected virtual void OnTaskDoubleClic(Task task) {
			if (TaskDoubleClic != null) {
				TaskDoubleClic(this, new TaskEventArgs(task));
			}
		}
		protected virtual void OnViewScrollChanged(System.Windows.Controls.ScrollChangedEventArgs e) {
			if (this.ViewScrollChanged != null)
				this.ViewScrollChanged(this, e);
		}
		/// <summary>
		/// Unlike the other relayed events, the sender passed on is the wrapped WPF control, not
		/// this wrapper.
		/// </summary>
		protected virtual void OnContextMenuOpening(ContextMenuEventArgs e) {
			if (ContextMenuOpening != null) {
				ContextMenuOpening((WpfScheduleChartResourceListView)WpfControl, e);
			}
		}
		private void WpfControl_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
			OnContextMenuOpening(e);
		}
		private void WpfControl_ScheduleChartViewChanged(object sender, ScrollChangedEventArgs e) {
			OnViewScrollChanged(e);
		}

		bool ICustomTradItem.TradSubItems {
			get { return false; }
		}

		/// <summary>
		/// Each column header is translated in place, and a header whose text is "Resource" is
		/// replaced by the translation of `ResourceHeaderColumnText`. For example, with the default
		/// setting, a "Resource" header becomes `TradWord("Ressource")`. Headers that are not
		/// strings, such as UI elements, are left untouched.
		/// </summary>
		void ICustomTradItem.DoTrad() {
			foreach (var c in GridView.Columns) {
				if (c.Header?.ToString() == "Resource") {
					c.Header = Traduction.TradWord(this.ResourceHeaderColumnText);
				} else {
					var str = c.Header as string;
					if (str != null) {
						c.Header = Traduction.TradWord(str);
					}
				}
			}
		}

		void WpfControl_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			// The position is measured relative to the chart area, so double-clicks on the grid
			// side fall outside its bounds and are ignored. For example, p.X = -3 fails the `p.X <
			// 0` test and returns.
			Point p = e.GetPosition(this.WpfControl.GanttChartViewBase);
			if (p.X >= this.WpfControl.GanttChartViewBase.ActualWidth || p.X < 0
				|| p.Y >= this.WpfControl.GanttChartViewBase.ActualHeight || p.Y < 0) return;
			var originalItem = e.OriginalSource as FrameworkElement;
			if (originalItem == null)
				return;
			object originalItemDataContext = originalItem.DataContext;
			// A `Panel` with a null `DataContext` gets past this check, but it then matches none
			// of the types below, so nothing is raised.
			if (!(originalItem is Panel) && originalItemDataContext == null)
				return;
			// Only a `Task` data context raises `TaskDoubleClic`; double-clicks on resources and
			// assignments are deliberately ignored.
			if (originalItemDataContext is DlhSoft.Windows.Data.Resource) {
				return;
			} else if (originalItemDataContext is Assignment) {
				return;
			} else if (originalItemDataContext is Task) {
				var task = (Task)originalItemDataContext;
				OnTaskDoubleClic(task);
			}

		}

		/// <summary>
		/// The paginator is built directly over the wrapped control and draws a gray border one
		/// unit thick. The arguments come in top, bottom, left, right order, but `Thickness` takes
		/// left, top, right, bottom, so they are reordered here.
		/// </summary>
		public DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight) {
			DlhSoft.Windows.Controls.ScheduleChartResourceListViewDocumentPaginator documentPaginator = new DlhSoft.Windows.Controls.ScheduleChartResourceListViewDocumentPaginator(this.WpfControl);
			documentPaginator.Border = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Gray, 1.0);
			documentPaginator.Margin = new Thickness(margesLeft, margesTop, margesRight, margesBottom);
			return documentPaginator;
		}

		public void ScrollTo(DateTime dateTime) {
			WpfControl.ScrollTo(dateTime);
		}

		/// <summary>
		/// Converts the chart scroll viewer's current horizontal offset into a date through the
		/// wrapped control's `GetDateTime`, giving a date-based counterpart to the pixel offset.
		/// </summary>
		public DateTime GetStartScroll() {
			return WpfControl.GetDateTime(this.WpfControl.ScheduleChartViewScrollViewer.HorizontalOffset);
		}
	}
}
