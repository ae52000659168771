/*
 * Handles the schedule and menu events of the employee feedback manager. The period selector
 * follows the calendar view. A double-click opens a details dialog for a project appointment, or
 * starts attendance editing for attendance and operation appointments. The Delete key starts a
 * deletion. The details dialog gets a BindingSource over the ordered project appointments and
 * calls back into this class through two events while it is shown: one asks for feedback detail
 * nodes, the other moves the schedule's selection. Popup handlers refresh button states each time
 * a menu opens.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Schedule;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalendarView = ElnoRa.Data.Alridex.Plan.CalendarView;
using CalendarEventColor = NormeLin.Plm.Plan.CalendarEventColor;
using FeedbackFbkCsl = NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace Jalvavel.Forms.Plm.Analysis.Employee;

public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
{
    /// <summary>
    /// Only None, Day, Week and Month are mapped; any other view value leaves the period selector
    /// as it is.
    /// </summary>
    private void OnSelectedViewChanged(object sender, SelectedViewEventArgs e)
    {
        switch (e.NewValue)
        {
            case eCalendarView.None:
                // The selector is written only when its value differs, so a view that already
                // matches is not set again.
                if (Form.periodSelector.Value != CalendarView.Null)
                    Form.periodSelector.Value = CalendarView.Null;
                break;
            case eCalendarView.Day:
                if (Form.periodSelector.Value != CalendarView.Day)
                    Form.periodSelector.Value = CalendarView.Day;
                break;
            case eCalendarView.Week:
                if (Form.periodSelector.Value != CalendarView.Week)
                    Form.periodSelector.Value = CalendarView.Week;
                break;
            case eCalendarView.Month:
                if (Form.periodSelector.Value != CalendarView.Month)
                    Form.periodSelector.Value = CalendarView.Month;
                break;
        }
    }

    private void OnMouseDoubleClick(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
            return;
        // An appointment already selected in the schedule wins over the one under the pointer; the
        // hit test at the click location is used only when nothing is selected.
        AppointmentView apptView = null;
        if (Form.cvSchedule.SelectedAppointments != null && Form.cvSchedule.SelectedAppointments.Count > 0)
        {
            apptView = Form.cvSchedule.SelectedAppointments.FirstOrDefault();
        }
        var appointmentView = apptView ?? Form.cvSchedule.GetAppointmentViewFromPoint(e.Location);
        // Appointments without a Tag are ignored, as are clicks that hit no appointment.
        if (appointmentView?.Appointment?.Tag == null)
            return;
        if (appointmentView.Appointment.Tag is ProjectAppointment apptViewSelected)
        {
            // The dialog browses the same ordered list, and Position starts it on the clicked
            // appointment's index in that list.
            var frmAppoints = AnalysisHelper.GetOrderedProjectAppointments(Form.cvSchedule.CalendarModel);
            using (FormAppointmentDetailsManager formAppointmentDetailsManager = new(new BindingSource()
            {
                DataSource = frmAppoints,
                Position = frmAppoints.IndexOf(apptViewSelected)
            }))
            {
                // Handlers are attached before Load and ShowDialog so any raise during those calls
                // reaches this class, and detached afterwards so the dialog no longer holds
                // delegates to this manager.
                formAppointmentDetailsManager.CurrentAppointmentChanged += OnCurrentAppointmentChanged;
                formAppointmentDetailsManager.LoadDetailsRequired += OnLoadDetailsRequired;
                formAppointmentDetailsManager.Load();
                formAppointmentDetailsManager.ShowDialog();
                formAppointmentDetailsManager.CurrentAppointmentChanged -= OnCurrentAppointmentChanged;
                formAppointmentDetailsManager.LoadDetailsRequired -= OnLoadDetailsRequired;
            }
        }
        else
        {
            // Tags of any other type end the double-click without action.
            if (!(appointmentView.Appointment.Tag is AttendanceAppointment) &&
                !(appointmentView.Appointment.Tag is OperationAppointment))
                return;
            // Editing also needs the modification right on the current function.
            if (!function.bModification)
                return;
            ExecuteCalendarEditAttendance();
        }
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Delete)
            return;
        // Delete acts only while attendance or operation display is switched on and the function
        // grants the delete right.
        if (Form.btnShowAttendance.Checked || Form.btnShowOperation.Checked)
        {
            if (function != null && function.bDelete)
                ExecuteDelete();
        }
    }

    /// <summary>
    /// Returns null when the dialog has no project appointment or no detail rows; otherwise returns
    /// one node per row. If an exception occurs mid-loop, the error is shown and the nodes built so
    /// far are returned.
    /// </summary>
    private List<Node> OnLoadDetailsRequired(object sender, EventArgs e)
    {
        CalendarEventColor.CalendarEventColorName eventColor = default;
        string text = default;
        List<Node> nodes = null;
        var formAppointmentDetailsManager = (FormAppointmentDetailsManager)sender;
        if (formAppointmentDetailsManager.ProjectAppt != null)
        {
            var projectAppt = formAppointmentDetailsManager.ProjectAppt;
            // The group toggle decides whether details are fetched by project id or by workstation
            // id; the key set always holds exactly that one id.
            var groupMode = Form.btnGroupByProject.Checked
                ? AnalysisEventGroupMode.Project
                : AnalysisEventGroupMode.Workstation;
            var groupKey = groupMode == AnalysisEventGroupMode.Project ? projectAppt.ProjectId : projectAppt.WsId;
            var keys = new HashSet<int>()
            {
                groupKey
            };
            // A project name is passed only in project mode with a non-positive id, e.g. ProjectId
            // 0 sends the name, ProjectId 12 sends null.
            var projectName = groupMode == AnalysisEventGroupMode.Project && groupKey <= 0
                ? projectAppt.ProjectName
                : null;
            try
            {
                var details = FeedbackFbkCsl.FeedbackFbkCsl_Factory
                    .GetDetailsForEmployeePlan(
                        r_cpyid, projectAppt.GetStartTime(), projectAppt.GetEndTime(),
                        projectAppt.EmpId, groupMode, keys, projectName);

                if (details != null && details.Rows.Count > 0)
                {
                    nodes = new List<Node>();
                    foreach (DataRow dataRow in details.Rows)
                    {
                        // Color and text are reset for every row so values from the previous row
                        // do not carry over.
                        eventColor = CalendarEventColor.CalendarEventColorName.Plan_Feedback;
                        text = null;
                        // The Name cell stays empty in project mode and shows the row's Name in
                        // workstation mode.
                        if (groupMode != AnalysisEventGroupMode.Project)
                            text = dataRow["Name"].ToTrim();
                        // The Code column feeds detailCode, code and taskCode alike, so three
                        // cells of the node show the same value.
                        var detailCode = dataRow["Code"].ToTrim();
                        var code = dataRow["Code"].ToTrim();
                        var startTime = dataRow["StartTime"].ToDateTime(true);
                        var endTime = dataRow["EndTime"].ToDateTime(true);
                        var assetName = dataRow["AssetName"].ToTrim();
                        var duration = dataRow["Duration"].ToDouble(0.0);
                        dataRow["RealDuration"].ToTrim();
                        var taskCode = dataRow["Code"].ToTrim();
                        var wsCode = dataRow["WsCode"].ToTrim();
                        var operName = dataRow["OperName"].ToTrim();
                        // When attendance times exist they replace the planned start, and the end
                        // too if AtEndTime is present, and the row is colored AttendanceOk.
                        if (!dataRow["AtBegTime"].IsNullOrDbNull())
                        {
                            eventColor = CalendarEventColor.CalendarEventColorName.AttendanceOk;
                            startTime = dataRow["AtBegTime"].ToDateTime(true);
                            if (!dataRow["AtEndTime"].IsNullOrDbNull())
                                endTime = dataRow["AtEndTime"].ToDateTime(true);
                            // The comparison trims and lowercases both sides, so the error color
                            // is chosen regardless of case or surrounding spaces.
                            var color = dataRow["AtColor"]
                                .ToStringValue(dataRow["AtColor"].ToTrim()).Trim().ToLower();
                            var lower = CalendarEventColorEnum.GetDbValue(2).ToLower();
                            if (color == lower)
                                eventColor = CalendarEventColor.CalendarEventColorName.AttendanceError;
                        }
                        // The node text is the start time, followed by cells in this order: end,
                        // Name, code, asset, duration, task code, workstation code, operation
                        // name, Code. The named cells "Name", "TxtAsset" and "Code" can be found
                        // by name rather than position.
                        var node = new Node();
                        node.Text = startTime.ToString();
                        var cell1 = new DevComponents.AdvTree.Cell(endTime.ToString());
                        var cell = new DevComponents.AdvTree.Cell(text)
                        {
                            Name = "Name"
                        };
                        var cell2 = new DevComponents.AdvTree.Cell(code);
                        var cell3 = new DevComponents.AdvTree.Cell(assetName)
                        {
                            Name = "TxtAsset"
                        };
                        // Duration is read as seconds, e.g. 5400 becomes a TimeSpan of 1 h 30 min
                        // before formatting.
                        var cell4 =
                            new DevComponents.AdvTree.Cell(ConversionFunctions.TimeSpanToString(
                                TimeSpan.FromSeconds(duration), true, true, false, null, false));
                        var cell5 = new DevComponents.AdvTree.Cell(taskCode);
                        var cell6 = new DevComponents.AdvTree.Cell(wsCode);
                        var cell7 = new DevComponents.AdvTree.Cell(operName);
                        var cell8 = new DevComponents.AdvTree.Cell(detailCode);
                        cell8.Name = "Code";
                        node.Cells.Add(cell1);
                        node.Cells.Add(cell);
                        node.Cells.Add(cell2);
                        node.Cells.Add(cell3);
                        node.Cells.Add(cell4);
                        node.Cells.Add(cell5);
                        node.Cells.Add(cell6);
                        node.Cells.Add(cell7);
                        node.Cells.Add(cell8);
                        // The DataKey carries only the chosen color, under id -1.
                        node.DataKey = new ProjectAppointmentDetail(-1)
                        {
                            Color = eventColor
                        };
                        nodes.Add(node);
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        return nodes;
    }

    private void OnCurrentAppointmentChanged(object sender, EventArgs e)
    {
        var manager = (FormAppointmentDetailsManager)sender;
        if (manager.ProjectAppt == null)
            return;
        // The owner is matched on either the appointment's tree node key or its parent's key, and
        // the first match in the model is used.
        var ownerAppointment = Form.cvSchedule.CalendarModel.Appointments
            .FirstOrDefault(appt =>
                appt.OwnerKey == manager.ProjectAppt.GetTreeNodeKey() ||
                appt.OwnerKey == manager.ProjectAppt.GetParentTreeNodeKey());

        if (ownerAppointment == null)
            return;

        // The selected appointments are collected into a list first, so the filter is evaluated
        // once before any selection is cleared.
        foreach (var selectedAppointment in Form.cvSchedule.CalendarModel.Appointments.Where(appt => appt.IsSelected).ToList())
            selectedAppointment.IsSelected = false;

        // Owner row, date, scroll position and selection are set in that order, so the owner's
        // appointment ends up on screen and is the only one selected.
        Form.cvSchedule.SelectedOwner = ownerAppointment.OwnerKey;
        Form.cvSchedule.ShowDate(ownerAppointment.StartTime);
        Form.cvSchedule.EnsureVisible(ownerAppointment);
        ownerAppointment.IsSelected = true;
    }

    private void OnSldZoomChanged(object sender, EventArgs e)
    {
        // Slot duration is 35 minus the slider value, e.g. 0 gives 35 and 30 gives 5, so moving
        // the slider up shortens the slots.
        Form.cvSchedule.TimeSlotDuration = ((30 - Form.sldZoom.Value) + 5);
    }

    private void OnBeforeCalendarViewChange(object sender, EventArgs e)
    {
        // The flag is true only when the view being left is Month.
        leavingMonthView = false;
        if (Form.cvSchedule.SelectedView == eCalendarView.Month)
        {
            leavingMonthView = true;
        }
    }

    private void OnButtonMenuOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        // Enabled takes IsDisabled's result and Visible takes IsEnabled's, refreshed each time
        // this popup opens.
        Form.btnAttActivate.Enabled = IsDisabled(Form.btnAttActivate);
        Form.btnAttActivate.Visible = IsEnabled(Form.btnAttActivate);
        Form.btnAttDeactivate.Enabled = IsDisabled(Form.btnAttDeactivate);
        Form.btnAttDeactivate.Visible = IsEnabled(Form.btnAttDeactivate);
    }

    private void OnButtonEmpActivityOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        // Same mapping as the attendance menu, applied to the employee activity buttons whenever
        // their popup opens.
        Form.btnHistoEmpActivity.Enabled = IsDisabled(Form.btnHistoEmpActivity);
        Form.btnHistoEmpActivity.Visible = IsEnabled(Form.btnHistoEmpActivity);
        Form.btnEmpActivityFix.Enabled = IsDisabled(Form.btnEmpActivityFix);
        Form.btnEmpActivityFix.Visible = IsEnabled(Form.btnEmpActivityFix);
    }
}
