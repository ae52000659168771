/*
 * Drives a weekly planning screen: a grid of employees with one editable cell per weekday, a
 * per-employee time summary, and a per-feedback-type capacity grid for the same week. Load fetches
 * company-scoped employees, workstations, schedules and the company's schedule id once, and only
 * when planningMode is true. FormVisible loads feedback types and default capacities and sets the
 * selected date to today. Date changes, Cancel and Refresh all go through SetDates, which works
 * out the Monday of the selected week and, only when that week differs from the one held in
 * weekDays, rebuilds the grid columns and data sources. Each week's editable tables are swapped in
 * and out of SpDatabase so that only the displayed week stays registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using System.Globalization;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.WorkResource.Schedule;
using NormeLin.Plm.WorkResource.ScheduleDet;
using NormeLin.Plm.EmployeeFbkTyp;
using NormeLin.Base.Employee;
using ElnoRa.Data;
using ElnoRa;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.FbkTypCapacity;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using NormeLin.Base.Company;
using NormeLin.Plm.Ws;
using ElnoRa.Data.Alridex.FbkEmployee;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    /// <summary>
    /// Manager of the FormEmployeeScheduling
    /// </summary>
    public class FormEmployeeSchedulingManager : FormStandardManager<FormEmployeeScheduling>
    {
        #region Fields

        /// <summary>
        /// The seven day columns are recreated by SetFbkEmployeeColumn every time the week changes,
        /// each bound to the matching weekday property of FbkEmployeeRow.
        /// </summary>
        private FbkTypEmployeeEditorColumn mondayColumn;
        private FbkTypEmployeeEditorColumn tuesdayColumn;
        private FbkTypEmployeeEditorColumn wednesdayColumn;
        private FbkTypEmployeeEditorColumn thursdayColumn;
        private FbkTypEmployeeEditorColumn fridayColumn;
        private FbkTypEmployeeEditorColumn saturdayColumn;
        private FbkTypEmployeeEditorColumn sundayColumn;
        /// <summary>
        /// Holds Monday to Sunday of the loaded week. weekDays[0] also marks which week is loaded:
        /// SetDates compares it with the computed Monday, and Cancel and Refresh overwrite it with
        /// DateTime.MinValue to force a reload.
        /// </summary>
        private DateTime[] weekDays;
        private Employee_Table employees;
        /// <summary>
        /// The current week's employee/feedback-type rows. These are registered in SpDatabase and
        /// removed again before the next week's table replaces them.
        /// </summary>
        private EmployeeFbkTyp_Table employeeFbkTyps;
        private Feedback_Type_Table feedbackTypes;
        private Schedule_Table schedules;
        private ScheduleDet_Table scheduleDets;
        private Ws_Table workstations;
        private FbkEmployeeView fbkEmployeeView;
        private FbkEmployeeSummaryView fbkEmployeeSummaryView;
        private FbkSummaryView fbkSummaryView;
        /// <summary>
        /// Capacity overrides for the displayed year and week number. These are registered in
        /// SpDatabase the same way as employeeFbkTyps and replaced on each week change.
        /// </summary>
        private FbkTypCapacity_Table fbkTypCapacity;
        /// <summary>
        /// Default capacities are loaded once in FormVisible and reused for every week, whereas
        /// fbkTypCapacity is reloaded per week.
        /// </summary>
        private FbkTypDefaultCapacity_Table defaultCapacity;
        /// <summary>
        /// Gates the employee planning part: the Load queries, FillFbkTyp and the visibility of
        /// tabStrip1. When it is false, only the capacity summary is filled.
        /// </summary>
        private bool planningMode;
        /// <summary>
        /// Monday of the selected week, recomputed by SetDates. It starts at today until the first
        /// SetDates call.
        /// </summary>
        private DateTime firstDayOfWeek = DateTime.Today;
        /// <summary>
        /// Starts at -1 and is replaced in the constructor by the current company's ID, which
        /// scopes most of the factory queries.
        /// </summary>
        private int companyId = -1;
        /// <summary>
        /// The company's default schedule id, read in Load with 0 as the fallback passed to
        /// ToInt32. Planning cells whose schedule matches it are shown in italic.
        /// </summary>
        private int scdCpyId = -1;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public FormEmployeeSchedulingManager()
        {
            // Hides toolbar items 1 and 2 and locks the timeline to week view, since the screen
            // always works on whole weeks.
            Form.timeLineViewToolBar.Items[1].Visible = false;
            Form.timeLineViewToolBar.Items[2].Visible = false;
            Form.timeLineViewToolBar.View = ElnoRa.Data.Alridex.Plan.CalendarView.Week;
            // A new array holds seven default DateTime values, so the first SetDates call finds
            // weekDays[0] different from the computed Monday and loads the data.
            weekDays = new DateTime[7];
            companyId = CurrentCompany.ID;
        }

        #region Events

        /// <summary>
        /// Handle the events
        /// </summary>
        protected override void HandleEvents()
        {
            // Base handlers are attached before the form-specific ones. UnhandleEvents detaches
            // the same seven handlers, so any handler added here must also be removed there.
            base.HandleEvents();
            Form.timeLineViewToolBar.SelectedDateChanged += Form_SelectedDateChanged;
            Form.btnRefresh.Click += Form_btnRefresh_Click;

            Form.btnBackToDefault.Click += btnBackToDefault_Click;
            Form.dgvPlanning.CellFormatting += dgvPlanning_CellFormatting;
            Form.dgvPlanning.CellEndEdit += dgvPlanning_CellEndEdit;
            Form.cmbSummary.PopupOpen += cmbSummary_PopupOpen;
            Form.dgvSummary.CellFormatting += dgvSummary_CellFormatting;
        }

        /// <summary>
        /// Unhandle events
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.dgvPlanning.CellFormatting -= dgvPlanning_CellFormatting;
            Form.dgvSummary.CellFormatting -= dgvSummary_CellFormatting;
            Form.btnBackToDefault.Click -= btnBackToDefault_Click;
            Form.cmbSummary.PopupOpen -= cmbSummary_PopupOpen;
            Form.timeLineViewToolBar.SelectedDateChanged -= Form_SelectedDateChanged;
            Form.dgvPlanning.CellEndEdit -= dgvPlanning_CellEndEdit;
            Form.btnRefresh.Click -= Form_btnRefresh_Click;
        }

        /// <summary>
        /// Load the form
        /// </summary>
        public override void Load()
        {
            base.Load();
            if (planningMode)
            {
                // These planning tables are loaded once per Load and shared by every week shown
                // afterwards. Only the per-week tables are reloaded when the date changes.
                employees = Employee_Factory.GetByCpyId(companyId);
                workstations = Ws_Factory.GetWsForEmployeePlanning(companyId);
                // Unlike the other queries, schedule details are fetched for all companies, not
                // filtered by companyId.
                scheduleDets = ScheduleDet_Factory.GetAll();
                schedules = Schedule_Factory.GetByCPY_ID(companyId);
                // Reads SCD_ID from the first row of the company table returned for companyId.
                scdCpyId = ((Table<NormeLin.Base.Company.Company_Row>)Company_Factory.GetById(companyId)).GetFirst().SCD_ID.ToInt32(0);
            }
        }

        /// <summary>
        /// The form is visible
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            // Hides the built-in toolbars of both summary grids, which are read-only views apart
            // from the capacity column.
            Form.dgvSummary.CanShowToolBar = false;
            Form.dgvSummaryEmployees.CanShowToolBar = false;
            feedbackTypes = Feedback_Type_Factory.GetByCpyId(companyId);
            defaultCapacity = FbkTypDefaultCapacity_Factory.GetByCpyId(companyId);
            // Selecting today makes the form open on the current week.
            Form.timeLineViewToolBar.SelectedDate = DateTime.Today;
            Form.tabStrip1.Visible = planningMode;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Cancel
        /// </summary>
        protected override void Cancel()
        {
            // Clearing the week marker makes SetDates reload the current week from the database,
            // so the views are rebuilt from stored data.
            weekDays[0] = DateTime.MinValue;
            SetDates();
        }

        /// <summary>
        /// Set dates
        /// </summary>
        private void SetDates()
        {
            DateTime selectedDate = Form.timeLineViewToolBar.SelectedDate;
            // Moves back to the Monday of the selected week. For example, a Thursday goes back 3
            // days and a Sunday goes back 6, so a week always runs Monday to Sunday.
            switch (selectedDate.DayOfWeek)
            {
                case DayOfWeek.Monday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate; break;
                case DayOfWeek.Tuesday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate.AddDays(-1); break;
                case DayOfWeek.Wednesday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate.AddDays(-2); break;
                case DayOfWeek.Thursday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate.AddDays(-3); break;
                case DayOfWeek.Friday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate.AddDays(-4); break;
                case DayOfWeek.Saturday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate.AddDays(-5); break;
                case DayOfWeek.Sunday: firstDayOfWeek = Form.timeLineViewToolBar.SelectedDate.AddDays(-6); break;
            }
            // Picking another day in the week already loaded changes nothing. Columns and views
            // are rebuilt only when the Monday differs.
            if (firstDayOfWeek != weekDays[0])
            {
                // Fills the seven dates from Monday onward. The column headers and the inclusive
                // query range in FillFbkTyp depend on them.
                for (int dayIndex = 0; dayIndex < 7; dayIndex++)
                    weekDays[dayIndex] = firstDayOfWeek.AddDays(dayIndex);
                if (planningMode)
                    FillFbkTyp();
                // The capacity summary is refreshed whether or not planningMode is on.
                FillSummary();
            }
        }

        /// <summary>
        /// Fill the Fbk Typ
        /// </summary>
        private void FillFbkTyp()
        {
            // Columns are rebuilt before the data sources are rebound, so the day headers show the
            // new week's dates.
            SetFbkEmployeeColumn();
            // Removes the previous week's table from SpDatabase before loading the new one.
            // Without this, stale rows would stay registered alongside the new week.
            if (employeeFbkTyps != null)
                SpDatabase.Remove(employeeFbkTyps);
            // Loads the rows from Monday to Sunday, with both ends taken from weekDays.
            employeeFbkTyps = EmployeeFbkTyp_Factory.GetByDate(weekDays[0], weekDays[6]);
            if (employeeFbkTyps != null)
                SpDatabase.Add(employeeFbkTyps);
            // Combines the per-week rows with the tables loaded once in Load and the company
            // schedule id into one row-per-employee view.
            fbkEmployeeView = new FbkEmployeeView(employees, firstDayOfWeek, employeeFbkTyps, scheduleDets, feedbackTypes, workstations, scdCpyId);
            Form.bsFbkEmployeeView.DataSource = fbkEmployeeView;
            // The employee summary is derived from fbkEmployeeView, so it must be built after it.
            fbkEmployeeSummaryView = new FbkEmployeeSummaryView(fbkEmployeeView);
            Form.bsFbkSummaryView.DataSource = fbkEmployeeSummaryView;
        }

        /// <summary>
        /// Fill the summary
        /// </summary>
        private void FillSummary()
        {
            SetSummaryColumns();
            if (fbkTypCapacity != null)
                SpDatabase.Remove(fbkTypCapacity);
            DateTime monday = firstDayOfWeek;
            // The week number uses CalendarWeekRule.FirstDay with Monday as the first day, so week
            // 1 is the week that contains January 1. This is not ISO numbering.
            int week = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(monday, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            // Both the year and the week number come from the Monday, so a week running from
            // December into January is keyed on the December year.
            fbkTypCapacity = FbkTypCapacity_Factory.GetByDate(firstDayOfWeek.Year, week);
            if (fbkTypCapacity != null)
                SpDatabase.Add(fbkTypCapacity);
            // Builds one summary row per feedback type from the week's overrides and the defaults.
            // The year and week are passed along with the tables.
            fbkSummaryView = new FbkSummaryView(feedbackTypes, fbkTypCapacity, defaultCapacity, firstDayOfWeek.Year, week);
            Form.bsFbkTypDefault.DataSource = fbkSummaryView;
        }

        /// <summary>
        /// Set the Fbk employee column
        /// </summary>
        private void SetFbkEmployeeColumn()
        {
            // Clears all planning columns, including the previous week's day columns, before
            // recreating them.
            Form.dgvPlanning.Columns.Clear();

            // WorkDone is shown but cannot be edited.
            DataGridViewTextBoxColumn workDoneColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WorkDone", "WorkDone");
            workDoneColumn.HeaderText = Traduction.TradWord("WorkDone");
            workDoneColumn.ReadOnly = true;
            Form.dgvPlanning.Columns.Add(workDoneColumn);

            // Shows AFS_NAME looked up by AFS_ID in the schedules table. The column is bound to
            // the row's FBK_TYPID.
            DbSearchTextBoxColumn scheduleColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("AFS_NAME", "AFS_ID", "FBK_TYP", schedules);
            scheduleColumn.DataPropertyName = "FBK_TYPID";
            Form.dgvPlanning.Columns.Add(scheduleColumn);

            mondayColumn = new FbkTypEmployeeEditorColumn(true, true);
            mondayColumn.DataPropertyName = nameof(FbkEmployeeRow.Monday);
            mondayColumn.Width = 150;
            // The header combines the translated text of the date formatted with the "dddd" pattern
            // under the French culture and the short date in the current culture.
            mondayColumn.HeaderText = Traduction.TradWord((weekDays[0].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[0].ToShortDateString();
            // The name is "Cap" plus the short date, which keeps the seven column names distinct
            // within one week.
            mondayColumn.Name = "Cap" + weekDays[0].ToShortDateString();
            mondayColumn.ReadOnly = false;
            mondayColumn.Resizable = DataGridViewTriState.True;
            mondayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(mondayColumn);

            tuesdayColumn = new FbkTypEmployeeEditorColumn(true, true);
            tuesdayColumn.DataPropertyName = nameof(FbkEmployeeRow.Tuesday);
            tuesdayColumn.Width = 150;
            tuesdayColumn.HeaderText = Traduction.TradWord((weekDays[1].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[1].ToShortDateString();
            tuesdayColumn.Name = "Cap" + weekDays[1].ToShortDateString();
            tuesdayColumn.ReadOnly = false;
            tuesdayColumn.Resizable = DataGridViewTriState.True;
            tuesdayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(tuesdayColumn);

            wednesdayColumn = new FbkTypEmployeeEditorColumn(true, true);
            wednesdayColumn.DataPropertyName = nameof(FbkEmployeeRow.Wednesday);
            wednesdayColumn.Width = 150;
            wednesdayColumn.HeaderText = Traduction.TradWord((weekDays[2].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[2].ToShortDateString();
            wednesdayColumn.Name = "Cap" + weekDays[2].ToShortDateString();
            wednesdayColumn.ReadOnly = false;
            wednesdayColumn.Resizable = DataGridViewTriState.True;
            wednesdayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(wednesdayColumn);

            thursdayColumn = new FbkTypEmployeeEditorColumn(true, true);
            thursdayColumn.DataPropertyName = nameof(FbkEmployeeRow.Thursday);
            thursdayColumn.Width = 150;
            thursdayColumn.HeaderText = Traduction.TradWord((weekDays[3].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[3].ToShortDateString();
            thursdayColumn.Name = "Cap" + weekDays[3].ToShortDateString();
            thursdayColumn.ReadOnly = false;
            thursdayColumn.Resizable = DataGridViewTriState.True;
            thursdayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(thursdayColumn);

            fridayColumn = new FbkTypEmployeeEditorColumn(true, true);
            fridayColumn.DataPropertyName = nameof(FbkEmployeeRow.Friday);
            fridayColumn.Width = 150;
            fridayColumn.HeaderText = Traduction.TradWord((weekDays[4].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[4].ToShortDateString();
            fridayColumn.Name = "Cap" + weekDays[4].ToShortDateString();
            fridayColumn.ReadOnly = false;
            fridayColumn.Resizable = DataGridViewTriState.True;
            fridayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(fridayColumn);

            saturdayColumn = new FbkTypEmployeeEditorColumn(true, true);
            saturdayColumn.DataPropertyName = nameof(FbkEmployeeRow.Saturday);
            saturdayColumn.Width = 150;
            saturdayColumn.HeaderText = Traduction.TradWord((weekDays[5].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[5].ToShortDateString();
            saturdayColumn.Name = "Cap" + weekDays[5].ToShortDateString();
            saturdayColumn.ReadOnly = false;
            saturdayColumn.Resizable = DataGridViewTriState.True;
            saturdayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(saturdayColumn);

            sundayColumn = new FbkTypEmployeeEditorColumn(true, true);
            sundayColumn.DataPropertyName = nameof(FbkEmployeeRow.Sunday);
            sundayColumn.Width = 150;
            sundayColumn.HeaderText = Traduction.TradWord((weekDays[6].ToString("dddd", new CultureInfo("fr")))) + "/" + weekDays[6].ToShortDateString();
            sundayColumn.Name = "Cap" + weekDays[6].ToShortDateString();
            sundayColumn.ReadOnly = false;
            sundayColumn.Resizable = DataGridViewTriState.True;
            sundayColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvPlanning.Columns.Add(sundayColumn);

            //Add columns to the employee summary grid
            Form.dgvSummaryEmployees.Columns.Clear();
            // The type column translates FBK_TYPID into the feedback type name from feedbackTypes.
            DbSearchTextBoxColumn typeColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("AFS_NAME", "AFS_ID", "FBK_TYP", feedbackTypes);
            typeColumn.HeaderText = Traduction.TradWord("Type");
            typeColumn.ReadOnly = true;
            typeColumn.DataPropertyName = "FBK_TYPID";
            Form.dgvSummaryEmployees.Columns.Add(typeColumn);

            // The time column holds integer values, is edited with seconds enabled and stays
            // read-only.
            LongTimeSpanEditColumn timeColumn = new LongTimeSpanEditColumn();
            timeColumn.EditSecond = true;
            timeColumn.CellValueType = ElnoRa.ValueType.Int;
            timeColumn.HeaderText = Traduction.TradWord("Time");
            timeColumn.DataPropertyName = "Time";
            timeColumn.Name = "Time";
            timeColumn.ReadOnly = true;
            Form.dgvSummaryEmployees.Columns.Add(timeColumn);
        }

        /// <summary>
        /// Set the summary columns
        /// </summary>
        private void SetSummaryColumns()
        {
            // Rebuilds the capacity grid columns each time the week changes, before fbkSummaryView
            // is rebound.
            Form.dgvSummary.Columns.Clear();
            #region Forminit.cs
            DbSearchTextBoxColumn typeColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("AFS_NAME", "AFS_ID", "FBK_TYP", feedbackTypes);
            typeColumn.HeaderText = Traduction.TradWord("Type");
            typeColumn.ReadOnly = true;
            typeColumn.DataPropertyName = "FBK_TYPID";
            Form.dgvSummary.Columns.Add(typeColumn);
            // The capacity column is the only editable column in the summary grid. It is bound to
            // the Value of each FbkSummaryRow and stores exact integer values with seconds.
            LongTimeSpanEditColumn capacityColumn = new LongTimeSpanEditColumn();
            capacityColumn.ExactValue = true;
            capacityColumn.ReadOnly = false;
            capacityColumn.EditSecond = true;
            capacityColumn.HeaderText = Traduction.TradWord("Capacity");
            capacityColumn.CellValueType = ElnoRa.ValueType.Int;
            capacityColumn.DataPropertyName = "Value";
            capacityColumn.Name = "Value";
            Form.dgvSummary.Columns.Add(capacityColumn);
            #endregion
        }

        #endregion

        #region Handle event

        /// <summary>
        /// Put back the capacity to the default value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnBackToDefault_Click(object sender, EventArgs e)
        {
            // Acts only on the row of the first selected cell. It deletes that row's capacity
            // override before restoring the default value.
            if (Form.dgvSummary.SelectedCells.Count > 0)
            {
                FbkSummaryRow currentRow = Form.dgvSummary.SelectedCells[0].OwningRow.DataBoundItem as FbkSummaryRow;
                currentRow.DeleteFbkTypCapacityRow();
                currentRow.SetDefaultValue();
            }
        }
        /// <summary>
        /// Blocks the summary popup when no cell is selected or when the selected row already holds
        /// the default value, so the popup opens only for rows with an override.
        /// </summary>
        void cmbSummary_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (Form.dgvSummary.SelectedCells.Count > 0)
            {
                if ((Form.dgvSummary.SelectedCells[0].OwningRow.DataBoundItem as FbkSummaryRow).IsDefaultValue == true)
                    e.Cancel = true;
            }
            else
                e.Cancel = true;
        }


        /// <summary>
        /// The selected date has changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Form_SelectedDateChanged(object sender, EventArgs e)
        {
            // SetDates runs only when ForceUserToSave returns true. Otherwise the displayed week
            // stays as it is.
            if (ForceUserToSave())
                SetDates();
        }

        /// <summary>
        /// Refresh the formatting when an end edit occurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvPlanning_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Repainting re-runs CellFormatting, so an edited day cell switches between italic and
            // bold once its default status changes.
            Form.dgvPlanning.Refresh();
        }

        

        /// <summary>
        /// Cell formatting
        /// Default capacities are in italic, the other values in bold
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvPlanning_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // Cells with a null value and unbound rows keep the grid's default font.
            if (Form.dgvPlanning.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                if (Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem != null)
                {
                    FbkEmployeeRow currentRow = (Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem as FbkEmployeeRow);
                    // Each day column is matched by the FbkEmployeeRow property it is bound to. A
                    // default value for that day gives italic, and the return stops the cell from
                    // falling through to bold.
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Monday))
                        && (currentRow.Monday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Tuesday))
                        && (currentRow.Tuesday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Wednesday))
                        && (currentRow.Wednesday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Thursday))
                        && (currentRow.Thursday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Friday))
                        && (currentRow.Friday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Saturday))
                        && (currentRow.Saturday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }
                    if ((Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == nameof(FbkEmployeeRow.Sunday))
                        && (currentRow.Sunday.IsDefaultValue == true))
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        return;
                    }

                    // The schedule column is italic when the employee's schedule is the company's
                    // default one, taken from scdCpyId.
                    if (Form.dgvPlanning.Columns[e.ColumnIndex].DataPropertyName == "FBK_TYPID")
                    {
                        //the schedule of the company is the default one
                        if (currentRow.ScdId.ToInt32(0) == scdCpyId)
                        {
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                            return;
                        }
                    }
                    // Any other non-null cell ends up bold, including WorkDone and day cells with
                    // a non-default value. For example, a Monday cell whose IsDefaultValue is
                    // false passes every check above and becomes bold.
                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                }
            }
        }


        /// <summary>
        /// Handle the cell formatting of the summary table
        /// Data is in italic when the value is the default one
        /// Data is in bold when there is a row in the fbk_typ_capacity table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvSummary_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            if (Form.dgvSummary.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                if (Form.dgvSummary.Rows[e.RowIndex].DataBoundItem != null)
                {
                    FbkSummaryRow currentRow = (Form.dgvSummary.Rows[e.RowIndex].DataBoundItem as
                                                    FbkSummaryRow);
                    // Only the capacity column is styled. The type column keeps the grid font.
                    if (Form.dgvSummary.Columns[e.ColumnIndex].DataPropertyName == "Value")
                    {
                        // A default value gives italic. A non-default value with a capacity row
                        // gives bold. A non-default value without a capacity row keeps the
                        // unchanged font.
                        if (currentRow.IsDefaultValue)
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        if ((currentRow.FbkTypCapacityRowIsNull == false)
                            && (currentRow.IsDefaultValue == false))
                        {
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handle the refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Form_btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh applies the same unsaved-changes check as a date change, then forces both
            // grids to reload the current week.
            if (ForceUserToSave())
            {
                // Clearing the marker forces a reload even when the selected date has not changed.
                weekDays[0] = DateTime.MinValue;
                SetDates();
            }
        }
        #endregion
    }
}
