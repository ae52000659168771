// FormEmployeesFeedbackManager: the fields and routines its pieces (of several versions) use and no piece declares, written from those callers;
// where no piece shows a routine's work it throws.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.Schedule.Model;
using ElnoRa;
using ValvoNia.Base;
using NormeLin.Base.Employee;
using NormeLin.Base.EmployeeMood;
using NormeLin.Base.Operation;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Plan;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager
    {
        /// <summary>The company whose employees, projects and workstations the screen shows: the current company, as the
        /// sibling analysis screens read it (FormWsOeeManager).</summary>
        private int r_cpyid => CurrentCompany.ID;

        /// <summary>The current employee's resource (its RSC_ID), whose events and company schedule the calendar loads.</summary>
        private int _resourceId;

        /// <summary>The work group of the employee's company schedule (its SCD_ID, -1 without one), whose holidays and days the
        /// calendar loads.</summary>
        private int _calendarWorkGroupId = -1;

        /// <summary>Set: the week view hands its range to the period tool bar once, instead of the other way round.</summary>
        private bool _weekView;

        /// <summary>Read by the group planning loader (FetchGroupPlanningSchedule); no piece sets it.</summary>
        private bool ahsw;

        /// <summary>Whether the view being left was the month view (OnBeforeCalendarViewChange).</summary>
        private bool leavingMonthView;

        /// <summary>The time dispatch screen opened from this one, while it is open.</summary>
        private ManagedForm _ribbonHistoManager;

        /// <summary>The information panel's tables, taken from its completed load by these names (InitFilter).</summary>
        private EmployeeMood_Table mdtTaskEmpMood;
        private EmployeeActivity_Table mdtLogedActivities;
        private Operation_Table mdtOperation;

        /// <summary>Loads the employee's operations of the period into the calendar and registers their table for saving:
        /// the operations counterpart of LoadAttendancePeriod, with the query of the operations grid's loader.</summary>
        private void LoadViewPeriod(DateTime startDate, DateTime endDate)
        {
            this.StopNotificationManaging();
            bool filter = function != null && function.bModification;
            operations = Operation_Factory.GetOperationsFeedback(-1, element.ID, startDate, endDate, r_cpyid, filter, null, false);
            if (operations != null)
            {
                foreach (Operation_Row row in operations)
                {
                    GetTaskFromRow(row, true);
                }
                this.LoadOprModel(true);
            }
        }

        /// <summary>Empties the calendar before a reload.</summary>
        private void ClearGUICalendarEvents()
        {
            calendarModel?.Appointments.Clear();
        }

        /// <summary>Switches the bars and parts grids off for the length of a load and back on when it completes.</summary>
        private void ChargeDataGridView(bool enabled)
        {
            Form.dgvBars.Enabled = enabled;
            Form.dgvParts.Enabled = enabled;
        }

        /// <summary>Carries the selected employee to the other tabs' captions (the employee tab clears them).</summary>
        private void FixElement()
        {
            Form.btnLevelInformations.SelectedElement = element.Name;
            Form.btnLevelBars.SelectedElement = element.Name;
            Form.btnLevelParts.SelectedElement = element.Name;
        }

        /// <summary>A double-click on a production-time line opens the appointment details of its project.</summary>
        private void DgvProdTimes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            employeeInformationControl1_bsAppointments_CurrentChanged();
        }

        private void RefreshEmployeeView() => throw new NotImplementedException("RefreshEmployeeView: no piece shows what is refreshed when the employee changes");

        private void LoadEmployees(bool loaded) => throw new NotImplementedException("LoadEmployees: no piece shows its work");

        private void LoadEmpFeedback() => throw new NotImplementedException("LoadEmpFeedback: no piece shows its work");

        private void LoadMySchedule() => throw new NotImplementedException("LoadMySchedule: no piece shows its work");

        private void LoadOperationByEmployee() => throw new NotImplementedException("LoadOperationByEmployee: no piece shows its work");

        private void LoadSchedulerFeedback() => throw new NotImplementedException("LoadSchedulerFeedback: no piece shows its work");

        private void SetSelectedIndexChanged(bool value) => throw new NotImplementedException("SetSelectedIndexChanged: no piece shows its work");

        private void SetValueChanged(bool value) => throw new NotImplementedException("SetValueChanged: no piece shows its work");

        private void DynamicButtonToDayNavigation() => throw new NotImplementedException("DynamicButtonToDayNavigation: no piece shows its work");

        private void FixOperation(Appointment appointment) => throw new NotImplementedException("FixOperation: no piece shows how an attendance is validated from the calendar");

        private void LoadCalendarToModel(int workGroupId, bool locked) => throw new NotImplementedException("LoadCalendarToModel: no piece shows which calendar it loads");

        private void LoadCalendarForResources(DateTime startDate, DateTime endDate) => throw new NotImplementedException("LoadCalendarForResources: no piece shows its work");

        private void RefreshCalendarData(bool value) => throw new NotImplementedException("RefreshCalendarData: no piece shows its work");

        private void ErasingFeedbackNotification(bool value) => throw new NotImplementedException("ErasingFeedbackNotification: no piece shows its work");

        private void UpdateFeedbackFbkCslView() => throw new NotImplementedException("UpdateFeedbackFbkCslView: no piece shows its work");

        private void cvSchedule_ItemClick(object sender, EventArgs e) => throw new NotImplementedException("cvSchedule_ItemClick: no piece shows what a click on a calendar item does");

        private void DgvOperations_ClickBtnNew(object sender, EventArgs e) => throw new NotImplementedException("DgvOperations_ClickBtnNew: no piece shows how the operations grid adds a line");
    }

    /// <summary>Members of another version that the screen calls on 137's and 030's rows; no piece shows their work.</summary>
    internal static class EmployeesFeedbackOtherVersionExtensions
    {
        public static ProjectAppointment GetProjectAppointment(this Employee_Row row) => throw new NotImplementedException("Employee_Row.GetProjectAppointment: another version's member; no piece shows it");

        public static string GetTreeNodeKey(this ProjectAppointment appointment) => throw new NotImplementedException("ProjectAppointment.GetTreeNodeKey: another version's member; no piece shows it");

        public static string GetParentTreeNodeKey(this ProjectAppointment appointment) => throw new NotImplementedException("ProjectAppointment.GetParentTreeNodeKey: another version's member; no piece shows it");
    }

    /// <summary>The schedule's text constants (in no part): the separator between an operation's details.</summary>
    internal static class CstSchedule
    {
        public static string CJ => throw new NotImplementedException("CstSchedule.CJ: no piece gives the separator");
    }

    /// <summary>The colours' database values (in no part).</summary>
    internal static class CalendarEventColorEnum
    {
        public static string GetDbValue(int index) => throw new NotImplementedException("CalendarEventColorEnum.GetDbValue: no piece gives the colours' database values");
    }
}
