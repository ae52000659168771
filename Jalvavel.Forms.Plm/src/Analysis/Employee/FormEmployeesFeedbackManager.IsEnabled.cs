/*
 * Decides the state of the form's buttons, runs the calendar delete, edit and fix actions, loads
 * the employee list and colours its mood column. IsEnabled and IsDisabled map the sender control
 * to a boolean. They look at whether the ProductionManager module is present, the rights on
 * `function`, and the current activity grid row or the single selected calendar appointment. The
 * Execute methods act on the first selected appointment and branch on its Tag type,
 * AttendanceAppointment or OperationAppointment, keeping calendarModel in step with
 * employeeActivities or operations. Loading runs in order: onLoad, then onLoadingData builds the
 * period's employee table, then onLoadDataAutoCompleted stores it in `employees` and refreshes the
 * views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;

using DevComponents.Schedule.Model;
using DevComponents.DotNetBar.Schedule;
using NormeLin.Base.Employee;
using ElnoRa;
using NormeLin.Base.Holidays;
using ElnoRa.Graphics;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Base.Operation;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {

        #region Methods C/R/U/D

        /// <summary>
        /// Both attendance buttons depend only on the ProductionManager module being present; the
        /// history button always gets false and the fix button always gets true.
        /// </summary>
        private bool IsEnabled(object sender)
        {
            Log.WriteLine(ValvoNia.Base.Enums.LogEventType.Trace, "IsEnabled");

            // Any sender not matched below falls through and gets false.
            bool bReturn = false;
            if (sender == Form.btnAttActivate)
            {
                bReturn = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager);
            }
            else if (sender == Form.btnAttDeactivate)
            {
                bReturn = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager);
            }
            else if (sender == Form.btnHistoEmpActivity)
            {
                bReturn = false;
            }
            else if (sender == Form.btnEmpActivityFix)
            {
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Returns true only when the current rights and selection allow the action for that
        /// sender; unknown senders, a null `function` and a missing selection all give false.
        /// </summary>
        private bool IsDisabled(object sender)
        {
            Log.WriteLine(ValvoNia.Base.Enums.LogEventType.Trace, "IsDisabled");

            bool bReturn = false;

            if (sender == Form.btnAttActivate)
            {
                // Depends only on the creation right; with no `function` object the result is
                // false.
                bReturn = function != null && function.bCreation;
            }
            else if (sender == Form.btnAttDeactivate)
            {
                bReturn = function != null && function.bCreation;
            }
            else if (sender == Form.btnHistoEmpActivity)
            {
                // True only when the current row is bound to an EmployeeActivity_Row whose TBH_ID
                // is neither null nor DBNull; the `is` test runs first, so the `as` cast after it
                // cannot yield null.
                bReturn = (Form.employeeInformationControl1.DgvEmpActivity.CurrentRow != null && Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem is EmployeeActivity_Row && !(Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem as EmployeeActivity_Row).TBH_ID.IsNullOrDbNull());
            }
            else if (sender == Form.btnEmpActivityFix)
            {
               if(function!=null)
                {
                    // The modification right is the starting value. When the current row is an
                    // activity row, the result is narrowed by that row's CanValidate; with no such
                    // row, the right alone decides.
                    bReturn = function.bModification;
                    if (bReturn)
                    {
                        if (Form.employeeInformationControl1.DgvEmpActivity.CurrentRow != null && Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem is NormeLin.Plm.EmployeeActivity.EmployeeActivity_Row)
                        {
                            NormeLin.Plm.EmployeeActivity.EmployeeActivity_Row oRow = Form.employeeInformationControl1.DgvEmpActivity.CurrentRow.DataBoundItem as NormeLin.Plm.EmployeeActivity.EmployeeActivity_Row;
                            bReturn &= oRow.CanValidate();
                        }
                    }
                }
                
            }
            else if (sender == Form.btnCalendarDelAttendance)
            {
                if (function != null && function.bDelete)
                {
                    // Exactly one selected appointment is required; zero or several selections
                    // leave the result false.
                    if (Form.cvSchedule.SelectedAppointments != null && Form.cvSchedule.SelectedAppointments.Count == 1)
                    {
                        if (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag != null)
                        {
                            // Either appointment type enables the action; a Tag of any other type
                            // leaves false.
                            bReturn = (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag is AttendanceAppointment || Form.cvSchedule.SelectedAppointments[0].Appointment.Tag is OperationAppointment);
                        }

                    }
                }
            }
            else if (sender == Form.btnCalendarEditAttendance)
            {
                if (function != null && function.bModification)
                {
                    if (Form.cvSchedule.SelectedAppointments != null && Form.cvSchedule.SelectedAppointments.Count == 1)
                    {
                        if (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag != null)
                        {
                            bReturn = (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag is AttendanceAppointment || Form.cvSchedule.SelectedAppointments[0].Appointment.Tag is OperationAppointment);
                        }

                    }
                }
            }
            else if (sender == Form.btnCalendarFixAttendance)
            {
                if (function != null && function.bModification)
                {
                    if (Form.cvSchedule.SelectedAppointments != null && Form.cvSchedule.SelectedAppointments.Count == 1)
                    {
                        if (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag != null)
                        {
                            // Fixing applies only to attendance appointments, so a selected
                            // operation appointment gives false here; ExecuteCalendarFixAttendance
                            // throws for that type.
                            if (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag is AttendanceAppointment)
                            {
                                bReturn = (Form.cvSchedule.SelectedAppointments[0].Appointment.Tag as AttendanceAppointment).CanValidate();
                            }
                        }
                    }
                }
            }

            return bReturn;
        }

        private void ExecuteDelete()
        {
           
            // The null-conditional yields null for a missing collection, and null > 0 is false, so
            // nothing happens; with several selections only the first is handled.
            if (Form.cvSchedule.SelectedAppointments?.Count > 0)
            {
                Appointment oAppointment = Form.cvSchedule.SelectedAppointments[0].Appointment;
                if (oAppointment.Tag != null)
                {
                    if (oAppointment.Tag is AttendanceAppointment || oAppointment.Tag is OperationAppointment)
                    {
                        // The appointment leaves the calendar first, and the backing list is
                        // changed only when that removal succeeded.
                        bool bRemoved = calendarModel.Appointments.Remove(oAppointment);

                        if (bRemoved)
                        {
                            if (oAppointment.Tag is AttendanceAppointment)
                            {
                                if (employeeActivities?.Count > 0)
                                {
                                    // The appointment Id is used as the primary key of the
                                    // activity row; returning here skips the operation branch
                                    // below, which would not match an attendance Tag anyway.
                                    employeeActivities.Remove(employeeActivities.FindPrimaryKey(oAppointment.Id));
                                    return;
                                }
                            }
                        }
                        if (bRemoved)
                        {
                            if (oAppointment.Tag is OperationAppointment)
                            {
                                if (operations?.Count > 0)
                                {
                                    // The operation row is found by the same Id-as-primary-key
                                    // lookup and removed from `operations`.
                                    operations.Remove(operations.FindPrimaryKey(oAppointment.Id));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ExecuteCalendarEditAttendance()
        {
            
            if (Form.cvSchedule.SelectedAppointments?.Count > 0)
            {
                Appointment oAppointment = Form.cvSchedule.SelectedAppointments[0].Appointment;
                if (oAppointment.Tag != null)
                {
                    // Attendance appointments are edited through GetFromCalendar and operation
                    // appointments through EditOperation; any other Tag type does nothing.
                    if (oAppointment.Tag is AttendanceAppointment)
                    {
                        GetFromCalendar(oAppointment);
                        return;
                    }
                    if (oAppointment.Tag is OperationAppointment)
                    {
                        EditOperation(oAppointment);
                        return;
                    }
                }
            }
        }

        private void ExecuteCalendarFixAttendance()
        {
           
            if (Form.cvSchedule.SelectedAppointments?.Count > 0)
            {
                Appointment oAppointment = Form.cvSchedule.SelectedAppointments[0].Appointment;
                if (oAppointment.Tag != null)
                {
                    if (oAppointment.Tag is AttendanceAppointment)
                    {
                        FixOperation(oAppointment);
                        return;
                    }
                    if (oAppointment.Tag is OperationAppointment)
                    {
                        // Operation appointments cannot be fixed; reaching this line throws
                        // ArgumentOutOfRangeException.
                        throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        #endregion

        #region Events

        private void Form_onLoad(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            // Runs before the data load with false; the completion handler calls LoadEmployees
            // again with true once the table is available.
            LoadEmployees(false);
        }

        private void Form_onLoadingData(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // The table covers the company r_cpyid and the period currently set on the toolbar,
            // and the filter from the event arguments is applied to it.
            NormeLin.Base.Employee.Employee_Table oEmployeeTable = Employee_Factory.GetByCpyIdWithStatus(r_cpyid, Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate);
            if (oEmployeeTable != null)
            {
                oEmployeeTable.Filter = e.Filter.Value;
            }

            if (moodEnabled)
            {
                // The count is computed once for the period, and the same value is written to
                // every employee row.
                int nbWorkingDays = GetJourneesTravaillees(r_cpyid, Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate);
                foreach (Employee_Row oEmployeeRow in oEmployeeTable)
                {
                    oEmployeeRow.NbWorkingDays = nbWorkingDays;
                }
            }

            e.DataSource = oEmployeeTable;
        }

        private void Form_onLoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // On error the message is shown and the method returns, so `employees` keeps its
                // previous value and no reload happens.
                ElnoRa.Data.MessageBox.Show(e.Error);
                return;
            }
            employees = e.DataSource as NormeLin.Base.Employee.Employee_Table;
         
            LoadEmployees(true);
            LoadEmpFeedback();
            e.ForceGridFocus = false;
        }

        /// <summary>
        /// Counts every date from start to end, both included, that is not a Saturday, Sunday or
        /// holiday. Example: a Monday-to-Sunday week with one holiday on Wednesday gives 4. The
        /// order check uses the full timestamps, before the times are dropped.
        /// </summary>
        private static int GetJourneesTravaillees(int p_iCpyId, DateTime p_sdtStart, DateTime p_sdtEnd)
        {
            if (p_sdtEnd < p_sdtStart)
            {
                throw new ArgumentException();
            }
            DateTime sdtStart, sdtEnd;
            int nbDays = 0;
            HashSet<Holiday> holidays = HolidaysHelper.GetOffDate(p_iCpyId, p_sdtStart, p_sdtEnd).GetDays();
            sdtStart = p_sdtStart.Date;
            sdtEnd = p_sdtEnd.Date;

            while (true)
            {
                // Holiday membership is tested with a new Holiday built from the date, so it
                // relies on Holiday's equality and hash.
                if (sdtStart.DayOfWeek != DayOfWeek.Sunday && sdtStart.DayOfWeek != DayOfWeek.Saturday && !holidays.Contains(new Holiday(sdtStart)))
                {
                    nbDays++;
                }

                // The check comes after counting so the end date itself is included; both dates
                // are whole days and start is not after end, so the loop reaches equality and
                // stops.
                if (sdtEnd == sdtStart)
                {
                    break;
                }
                sdtStart = sdtStart.AddDays(1.00);
            }

            return nbDays;
        }

        #region Employee history

        
        /// <summary>
        /// Walks back from the end while it is a weekday, then forward from the start while it is a
        /// weekday, and adds 5 for each full 7 days left between them. Example: Monday to the
        /// Friday of the next week counts 5 going back and 5 going forward; Saturday to Sunday
        /// leaves 1 day, adding 0, for 10. Equal dates return 1 even on a weekend.
        /// </summary>
        private int GetWorkingDayCountFromDates(DateTime StartDate,DateTime Endate)
        {
            if (Endate < StartDate) return 0;
            if (Endate == StartDate) return 1;
                        
            int workingDays = 0;
            // Times are not truncated, so a time of day on either date takes part in these
            // comparisons.
            while (Endate >= StartDate && Endate.DayOfWeek != DayOfWeek.Sunday && Endate.DayOfWeek != DayOfWeek.Saturday)
            {
                Endate = Endate.AddDays(-1.00);
                workingDays++;
            }

            while (StartDate <= Endate && StartDate.DayOfWeek != DayOfWeek.Saturday && StartDate.DayOfWeek != DayOfWeek.Sunday)
            {
                StartDate = StartDate.AddDays(1.00);
                workingDays++;
            }
            var tsWeek = Endate - StartDate;
            workingDays += 5 * (tsWeek.Days / 7);
            return workingDays;
        }


        private void Form_onCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            //if this is the cell we want to format in a special way
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // Only the NbCoops column is coloured, and only when mood tracking is on; other cells
            // keep their default style.
            if (moodEnabled)
            {
                if (Form.dgvEmployeeFilter.Columns[e.ColumnIndex].Name == "NbCoops")
                {

                    NormeLin.Base.Employee.Employee_Row dr = Form.dgvEmployeeFilter.Rows[e.RowIndex].DataBoundItem as NormeLin.Base.Employee.Employee_Row;

                    // Rows with no mood entries or a rate that is not positive are left
                    // uncoloured.
                    if (dr.NbMood > 0 && dr.Rate.ToDouble(0.0) > 0)
                    {
                        object oState = dr.Average_MOOD;

                        // A non-double Average_MOOD, such as DBNull, skips the ranges and ends up
                        // green.
                        if (oState is double)
                        {
                            // Ranges: 0 to 1 inclusive is red, above 1 to below 2.5 is orange, 2.5
                            // to below 4 is yellow; 4 or more, or a negative value, falls through
                            // to green. For example, 2.5 is yellow and 1.0 is red.
                            double dwarningState = (double)oState;
                            //Critical
                            if (dwarningState >= 0 && dwarningState <= 1)
                            {
                                e.CellStyle.BackColor = Constants.Colors.Red.Normal;
                                return; // no more color check
                            }
                            //warning
                            if (dwarningState > 1 && dwarningState < 2.5)
                            {
                                e.CellStyle.BackColor = Constants.Colors.Orange.Normal;
                                return; // no more color check                
                            }
                            //Minimum
                            if (dwarningState >= 2.5 && dwarningState < 4)
                            {
                                e.CellStyle.BackColor = Constants.Colors.Yellow.Normal;
                                return; // no more color check
                            }
                        }

                        e.CellStyle.BackColor = Constants.Colors.Green.Normal;
                    }
                }
            }
        }



        #endregion 

        #endregion

    }
}
