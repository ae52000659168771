// The schedule chart's timeline members that 053's plan-shipping screen sets and reads and this version's file does not hold, written from their callers and from the DotNetBar sibling ScheduleDotNetBar, which holds the same members.
using System;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Plan.Schedule {
	public partial class ScheduleChartResourceListView {
		private CalendarView view;
		private DateTime selectedDate = DateTime.Now;
		private uint nbPeriod = 1u;
		private bool isModificationOfTimelinePageSuspended;
		private TimeLineViewToolBar timeLineViewToolBar;
		private CalendarViewSelector calendarViewSelector;

		public event EventHandler SelectedDateChange;

		/// <summary>The working-time schedule the chart follows (the screen gives its main schedule); held for the chart.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DlhSoft.Windows.Data.Schedule Schedule { get; set; }

		/// <summary>The date whose page the chart shows; a change rebuilds the page and raises SelectedDateChange.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime SelectedDate {
			get { return selectedDate; }
			set {
				if (selectedDate != value) {
					selectedDate = value;
					UpdateControlTimeLinePage();
					OnSelectedDateChange();
				}
			}
		}

		/// <summary>The toolbar whose date and period count the chart follows.</summary>
		public TimeLineViewToolBar TimeLineViewToolBar {
			get { return timeLineViewToolBar; }
			set {
				if (timeLineViewToolBar != value) {
					if (timeLineViewToolBar != null) {
						timeLineViewToolBar.SelectedDateChanged -= this.timeLineViewToolBar_SelectedDateChanged;
						timeLineViewToolBar.NbPeriodChanged -= this.timeLineViewToolBar_NbPeriodChanged;
					}
					timeLineViewToolBar = value;
					if (timeLineViewToolBar != null) {
						nbPeriod = timeLineViewToolBar.NbPeriod;
						SelectedDate = timeLineViewToolBar.SelectedDate;
						timeLineViewToolBar.NbPeriodChanged += this.timeLineViewToolBar_NbPeriodChanged;
						timeLineViewToolBar.SelectedDateChanged += this.timeLineViewToolBar_SelectedDateChanged;
					}
				}
			}
		}

		/// <summary>The selector whose view (day, week, month, year) the chart's page follows.</summary>
		public CalendarViewSelector CalendarViewSelector {
			get { return calendarViewSelector; }
			set {
				if (calendarViewSelector != value) {
					if (calendarViewSelector != null) {
						calendarViewSelector.ValueChanged -= calendarViewSelector_ValueChanged;
					}
					calendarViewSelector = value;
					if (calendarViewSelector != null) {
						view = calendarViewSelector.Value;
						UpdateControlTimeLinePage();
						calendarViewSelector.ValueChanged += calendarViewSelector_ValueChanged;
					}
				}
			}
		}

		/// <summary>Sets the chart's page for the view, the selected date and the period count (Helpers, as ScheduleDotNetBar does for its calendar); a call made while the page is rebuilt is dropped.</summary>
		public void UpdateControlTimeLinePage() {
			if (!isModificationOfTimelinePageSuspended) {
				isModificationOfTimelinePageSuspended = true;
				try {
					Helpers.UpdateControlTimeLinePage(WpfControl.GanttChartViewBase, view, selectedDate, nbPeriod);
				} finally {
					isModificationOfTimelinePageSuspended = false;
				}
			}
		}

		protected virtual void OnSelectedDateChange() {
			if (timeLineViewToolBar != null && timeLineViewToolBar.SelectedDate != selectedDate) {
				timeLineViewToolBar.SelectedDate = selectedDate;
			}
			if (SelectedDateChange != null) {
				SelectedDateChange(this, EventArgs.Empty);
			}
		}

		private void calendarViewSelector_ValueChanged(object sender, EventArgs e) {
			if (view != calendarViewSelector.Value) {
				view = calendarViewSelector.Value;
				UpdateControlTimeLinePage();
			}
		}

		private void timeLineViewToolBar_SelectedDateChanged(object sender, EventArgs e) {
			SelectedDate = timeLineViewToolBar.SelectedDate;
		}

		private void timeLineViewToolBar_NbPeriodChanged(object sender, EventArgs e) {
			if (nbPeriod != timeLineViewToolBar.NbPeriod) {
				nbPeriod = timeLineViewToolBar.NbPeriod;
				UpdateControlTimeLinePage();
			}
		}
	}
}
