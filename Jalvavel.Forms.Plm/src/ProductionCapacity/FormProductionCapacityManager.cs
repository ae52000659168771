/*
 * Manages per-week and default production capacities for each feedback type of the current
 * company, shown in two grids on separate tabs. FormVisible loads the feedback types and default
 * capacities and binds the default grid, then sets the toolbar date to today. A date change that
 * lands in another week rebuilds the week grid's columns and reloads that week's capacity table.
 * Both the default and week tables are registered with SpDatabase, and the week table is swapped
 * out each time the week changes. Cell formatting, the week popup and the back-to-default button
 * all work on the FbkWeekRow objects bound to the week grid.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.FbkTypCapacity;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectScheduling;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static aps;
using Helper = Jalvavel.Forms.Plm.ProjectScheduling.Helper;
using SP_DataGridViewColumn = ElnoRa.Data.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm.ProductionCapacity
{
    public class FormProductionCapacityManager : FormStandardManager<FormProductionCapacity>
    {
		/// <summary>
		/// View bound to the week grid, rebuilt by InitCapacity whenever the week, the tab or a
		/// cancel needs it.
		/// </summary>
		private NormeLin.Plm.Feedback.FbkWeekView weekView = null;
		private NormeLin.Plm.Feedback.FbkDefaultView defaultView = null;
		private Feedback_Type_Table feedbackTypes = null;
		private FbkTypCapacity_Table capacities = null;
		private FbkTypDefaultCapacity_Table defaultCapacities = null;
		/// <summary>
		/// Week whose capacities are loaded; compared by UniversalNumber to detect a real week
		/// change.
		/// </summary>
		private WeekNumber currentWeek;
		/// <summary>
		/// Stays -1 until the constructor reads CurrentCompany.ID, which FormVisible then uses for
		/// both queries.
		/// </summary>
		private int companyId = -1;
		/// <summary>
		/// Italic and bold fonts are created lazily from the first formatted cell's font and reused
		/// for every later cell.
		/// </summary>
		private Font italicFont = null;
		private Font boldFont = null;
		public FormProductionCapacityManager()
		{
			// Hides two toolbar items and locks the toolbar to week view, so a selection always
			// maps to a whole week.
			this.Form.timeLineViewToolBar.Items[1].Visible = false;
			this.Form.timeLineViewToolBar.Items[2].Visible = false;
			this.Form.timeLineViewToolBar.View = CalendarView.Week;
			this.companyId = CurrentCompany.ID;
			// Starts at the week of DateTime.MinValue, so a real selected date compares as a
			// different week and triggers the first load.
			this.currentWeek = WeekNumber.GetWeekNumber(WeekNumber.GetWeekNumber(DateTime.MinValue).UniversalNumber);
		}

		/// <summary>
		/// Subscribes the handlers that UnhandleEvents removes one for one; keep the two lists in
		/// step.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			this.form.timeLineViewToolBar.SelectedDateChanged += this.OnSelectedDateChanged;
			this.form.cmbWeek.PopupOpen += this.OnWeekPopupOpen;
			this.form.btnBackToDefault.Click += this.OnBackToDefaultClick;
			this.form.tabStrip1.SelectedTabChanged += this.OnSelectedTabChanged;
			this.form.dgvWeek.CellFormatting += this.OnWeekCellFormatting;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			this.form.timeLineViewToolBar.SelectedDateChanged -= this.OnSelectedDateChanged;
			this.form.cmbWeek.PopupOpen -= this.OnWeekPopupOpen;
			this.form.btnBackToDefault.Click -= this.OnBackToDefaultClick;
			this.form.tabStrip1.SelectedTabChanged -= this.OnSelectedTabChanged;
			this.form.dgvWeek.CellFormatting -= this.OnWeekCellFormatting;
		}

		protected override void FormVisible()
		{
			base.FormVisible();
			this.feedbackTypes = NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Factory.GetByCpyId(this.companyId);
			this.defaultCapacities = NormeLin.Plm.Feedback.FbkTypDefaultCapacity.FbkTypDefaultCapacity_Factory.GetByCpyId(this.companyId);
			// The default table is registered once here, unlike the week table, which LoadCapacity
			// replaces.
			SpDatabase.Add(this.defaultCapacities);
			// Called with weekNumber -1, so the default grid gets the checkbox column instead of a
			// week header.
			this.InitDefaultCapacity(this.form.dgvDefault, -1, "");
			this.defaultView = new FbkDefaultView(this.feedbackTypes, this.defaultCapacities);
			this.form.bsFbkTypDefCapacity.DataSource = this.defaultView;
			// Setting the date is meant to run OnSelectedDateChanged and load the current week's
			// capacities.
			this.form.timeLineViewToolBar.SelectedDate = DateTime.Today;
		}

		protected override void Cancel()
		{
			base.Cancel();
			// After the base cancel, both grids are rebound to newly built views over the same
			// tables held in the fields.
			this.defaultView = new FbkDefaultView(this.feedbackTypes, this.defaultCapacities);
			this.form.bsFbkTypDefCapacity.DataSource = this.defaultView;
			this.InitCapacity();
		}

		private void LoadCapacity()
		{
			// The old week table is removed from SpDatabase before it is replaced, so at most one
			// week table stays registered.
			if (this.capacities != null)
			{
				SpDatabase.Remove(this.capacities);
			}
			// The query uses currentWeek, so the caller must update that field before calling this
			// method.
			this.capacities = FbkTypCapacity_Factory.GetByDate(this.currentWeek.Year, this.currentWeek.Number, null);
			if (this.capacities != null)
			{
				SpDatabase.Add(this.capacities);
			}
			this.InitCapacity();
		}

		private void InitCapacity()
		{
			this.weekView = new NormeLin.Plm.Feedback.FbkWeekView(this.feedbackTypes, this.capacities, this.defaultCapacities, this.currentWeek.Year, this.currentWeek.Number);
			this.form.bsFbkTypCapacity.DataSource = this.weekView;
		}

		/// <summary>
		/// The grid is rebuilt from scratch on each call. A weekNumber above zero gives a week
		/// header and tooltip; any other value adds the checkbox column, and only -1 sets the flag
		/// passed to AddColumnDuration.
		/// </summary>
		private void InitDefaultCapacity(SP_DataGridView dgv, int weekNumber = -1, string toolTip = "")
		{
			dgv.ClearColumns();
			DbSearchTextBoxColumn dbSearchTextBoxColumn = SP_DataGridViewColumn.AddDbSearchTextBoxColumn(aicm(373032), aicm(373043), aicm(373055), this.feedbackTypes);
			dbSearchTextBoxColumn.HeaderText = Traduction.TradWord(aicm(373475));
			dbSearchTextBoxColumn.ReadOnly = true;
			dbSearchTextBoxColumn.DataPropertyName = aicm(373006);
			dgv.Columns.Add(dbSearchTextBoxColumn);
			Helper.AddColumnDuration(dgv, Helper.SetColumnCapacityTitle(), aicm(373461), aicm(373443), false, weekNumber == -1, false);
			dgv.Columns[aicm(373443)].Width = 130;
			if (weekNumber > 0)
			{
				// The header is the week number, a separator and the capacity title, e.g. week 12
				// gives "12" followed by the title.
				dgv.Columns[aicm(373443)].HeaderText = string.Concat(new object[]
				{
					this.currentWeek.Number,
					aicm(373017),
					Helper.SetColumnCapacityTitle()
				});
				dgv.Columns[aicm(373443)].ToolTipText = toolTip;
				dgv.Columns[aicm(373443)].Width = 150;
			}
			else
			{
				DataGridViewCheckBoxXColumn dataGridViewCheckBoxXColumn = new DataGridViewCheckBoxXColumn();
				dataGridViewCheckBoxXColumn.CheckBoxImageChecked = ElnoRa.Data.Properties.Resources.Activate16_16.ToBitmap();
				dataGridViewCheckBoxXColumn.CheckBoxImageUnChecked = ElnoRa.Data.Properties.Resources.ErrorState.ToBitmap();
				dataGridViewCheckBoxXColumn.Width = 22;
				dataGridViewCheckBoxXColumn.ToolTipText = Traduction.TradWord(aicm(372738));
				dataGridViewCheckBoxXColumn.DataPropertyName = aicm(372746);
				dataGridViewCheckBoxXColumn.SortMode = DataGridViewColumnSortMode.Automatic;
				dgv.Columns.Add(dataGridViewCheckBoxXColumn);
			}
		}

		private void OnSelectedDateChanged(object sender, EventArgs e)
		{
			// ForceUserToSave is evaluated first, so it runs even when the week is unchanged;
			// nothing is reloaded unless it returns true.
			if (this.ForceUserToSave() && this.currentWeek.UniversalNumber != WeekNumber.GetWeekNumber(this.form.timeLineViewToolBar.SelectedDate).UniversalNumber)
			{
				DateTime t = DateTime.MinValue;
				// Moves the selected date back to that week's Monday, e.g. a Thursday goes back 3
				// days and a Sunday back 6.
				switch (this.form.timeLineViewToolBar.SelectedDate.DayOfWeek)
				{
				case DayOfWeek.Monday:
					t = this.form.timeLineViewToolBar.SelectedDate;
					break;
				case DayOfWeek.Tuesday:
				{
					DateTime selectedDate = this.form.timeLineViewToolBar.SelectedDate;
					t = selectedDate.AddDays(-1.0);
					break;
				}
				case DayOfWeek.Wednesday:
				{
					DateTime selectedDate = this.form.timeLineViewToolBar.SelectedDate;
					t = selectedDate.AddDays(-2.0);
					break;
				}
				case DayOfWeek.Thursday:
				{
					DateTime selectedDate = this.form.timeLineViewToolBar.SelectedDate;
					t = selectedDate.AddDays(-3.0);
					break;
				}
				case DayOfWeek.Friday:
				{
					DateTime selectedDate = this.form.timeLineViewToolBar.SelectedDate;
					t = selectedDate.AddDays(-4.0);
					break;
				}
				case DayOfWeek.Saturday:
				{
					DateTime selectedDate = this.form.timeLineViewToolBar.SelectedDate;
					t = selectedDate.AddDays(-5.0);
					break;
				}
				case DayOfWeek.Sunday:
				{
					DateTime selectedDate = this.form.timeLineViewToolBar.SelectedDate;
					t = selectedDate.AddDays(-6.0);
					break;
				}
				}
				// currentWeek is updated before the header is built and before LoadCapacity,
				// because both read it.
				this.currentWeek = WeekNumber.GetWeekNumber(WeekNumber.GetWeekNumber(this.form.timeLineViewToolBar.SelectedDate).UniversalNumber);
				// The tooltip text includes the week number and the Monday-to-Sunday range, from t
				// to t plus 6 days.
				string value = Traduction.TradWord(aicm(372862)) + aicm(372830) + this.currentWeek.Number.ToString() + aicm(372896) + t.ToShortDateString() + aicm(372918) + t.AddDays(6.0).ToShortDateString() + aicm(372867);
				this.InitDefaultCapacity(this.form.dgvWeek, this.currentWeek.Number, value);
				this.LoadCapacity();
			}
		}

		private void OnSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			// Switching to the week tab rebuilds the week view over the tables already loaded,
			// without a new query.
			if (e.NewTab == this.form.tiWeek)
			{
				this.InitCapacity();
			}
		}

		private void OnWeekCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			if (this.form.dgvWeek.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && this.form.dgvWeek.Rows[e.RowIndex].DataBoundItem != null)
			{
				FbkWeekRow fbkWeekRow = this.form.dgvWeek.Rows[e.RowIndex].DataBoundItem as FbkWeekRow;
				// Only cells of one bound column are styled. Rows still showing the default value
				// are italic, and rows with their own capacity row that differs from the default
				// are bold.
				if (fbkWeekRow != null && this.form.dgvWeek.Columns[e.ColumnIndex].DataPropertyName == aicm(375853))
				{
					if (fbkWeekRow.IsDefaultValue)
					{
						// A Font is built once from the current one and reused, because a cell
						// style font cannot be changed in place.
						if (this.italicFont == null)
						{
							this.italicFont = new Font(e.CellStyle.Font, FontStyle.Italic);
						}
						e.CellStyle.Font = this.italicFont;
					}
					if (!fbkWeekRow.FbkTypCapacityRowIsNull)
					{
						if (!fbkWeekRow.IsDefaultValue)
						{
							if (this.boldFont == null)
							{
								this.boldFont = new Font(e.CellStyle.Font, FontStyle.Bold);
							}
							e.CellStyle.Font = this.boldFont;
						}
					}
				}
			}
		}

		private void OnWeekPopupOpen(object sender, PopupOpenEventArgs e)
		{
			// Only the row of the first selected cell is checked. The popup is refused for a
			// default-valued row, and also when nothing is selected.
			if (this.form.dgvWeek.SelectedCells.Count > 0)
			{
				FbkWeekRow fbkWeekRow = this.form.dgvWeek.SelectedCells[0].OwningRow.DataBoundItem as FbkWeekRow;
				if (fbkWeekRow != null && fbkWeekRow.IsDefaultValue)
				{
					e.Cancel = true;
				}
			}
			if (this.form.dgvWeek.SelectedCells.Count < 1)
			{
				e.Cancel = true;
			}
		}

		private void OnBackToDefaultClick(object sender, EventArgs e)
		{
			if (this.form.dgvWeek.SelectedCells.Count > 0)
			{
				// Resets the row of the first selected cell, then invalidates the grid so cell
				// formatting runs again and the font reflects the default state.
				FbkWeekRow fbkWeekRow = this.form.dgvWeek.SelectedCells[0].OwningRow.DataBoundItem as FbkWeekRow;
				if (fbkWeekRow != null)
				{
					fbkWeekRow.SetDefaultValue();
					this.form.dgvWeek.Invalidate();
				}
			}
		}
	}
}
