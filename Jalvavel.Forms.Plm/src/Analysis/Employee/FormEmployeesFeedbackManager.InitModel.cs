/*
 * Keeps a calendar of employee attendance and operation appointments in step with the employee
 * activity data behind it. When an attendance period loads, the previous activity table is first
 * detached from SpDatabase and its insert handler. Rows for the current element and the toolbar
 * period are then fetched, one appointment is added per row in status order, and the table is
 * registered again. Clock-in and clock-out times are entered or edited through a date-time dialog.
 * Each edit is written both to the activity row and to its calendar appointment, and a filled-out
 * time decides whether the record becomes validated or stays provisional.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.Schedule.Model;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Employee;
using NormeLin.Base.Operation;
using NormeLin.Plm;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Plan.CalendarEventColor;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Hmi;
using ZalneBex;
using TeldaRia;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        #region Private
        private void InitModel()
        {
            // BeginUpdate and EndUpdate bracket the removal and reload so the calendar refreshes
            // once. Only appointments tagged as OperationAppointment are removed, so attendance
            // appointments survive. ToList copies the matches before removal, so Appointments is
            // not modified while it is being enumerated.
            calendarModel.BeginUpdate();

            //clear existing appointments:
            calendarModel.Appointments.Where(appt => appt.Tag != null && appt.Tag is OperationAppointment).ToList().ForEach(appt => calendarModel.Appointments.Remove(appt));

            //load appointments:
            this.LoadViewPeriod(base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate);

            calendarModel.EndUpdate();

        }

        /// <summary>
        /// Does the same as InitModel for attendance. It removes only appointments tagged as
        /// AttendanceAppointment, then reloads them for the toolbar period through
        /// LoadAttendancePeriod.
        /// </summary>
        private void InitAttendanceModel()
        {
            calendarModel.BeginUpdate();

            //clear existing appointments:
            calendarModel.Appointments.Where(appt => appt.Tag != null && appt.Tag is AttendanceAppointment).ToList().ForEach(appt => calendarModel.Appointments.Remove(appt));

            //load appointments:
            this.LoadAttendancePeriod(base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate);

            calendarModel.EndUpdate();
        }

        /// <summary>
        /// Asks for a new in/out pair for the current employee and adds the resulting row to table.
        /// It returns null when no Employee_Row is current, when the dialog is not confirmed, or
        /// when no in time is given. Otherwise it returns the row added through NewRow.
        /// </summary>
        private EmployeeActivity_Row InputManualInOut(DateTime dtIn, DateTime? dtOut, EmployeeActivity_Table table)
        {
            EmployeeActivity_Row erow = null;

            if (base.Form.bsEmployee != null &&
                    base.Form.bsEmployee.Current != null &&
                    base.Form.bsEmployee.Current is Employee_Row)
            {
                Employee_Row row = base.Form.bsEmployee.Current as Employee_Row;

                if (row != null)
                {
                    // The second constructor argument is false here, whereas GetFromCalendar
                    // passes whether the edited row has an error status.
                    FormInputDateTimeManager f = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.FullAttendance, false, false);

                    try
                    {
                        f.Load();

                        DateTime? dt;

                        f.SetTitle("");
                        f.SetMessage(string.Format(Traduction.TradWord("Saisie du temps de {0} {1}"), row.EMP_NAME, row.EMP_1ST_NAME));
                        // The in time is required but the out time may stay empty, so an employee
                        // can be clocked in without yet being clocked out.
                        f.AllowEmptyState = false;
                        f.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
                        f.ValueObject = dtIn;
                        f.ValueObject1 = dtOut;

                        f.AllowEmptyState1 = true;

                        if (f.ShowDialog() == DialogResult.OK && f.ValueObject != null)
                        {
                            // An empty out field gives a null dt, and that choice decides the
                            // source and status set below.
                            dt = f.ValueObject1.ToDateTimeNullable();

                            erow = new EmployeeActivity_Row(table.GetTable());

                            erow.EMA_DAT_IN = f.ValueObject.ToDateTime(true);
                            erow.EMA_DAT_OUT = dt;
                            erow.EMP_ID = row.EMP_ID.ToInt32();
                            erow.EMP_FULL_NAME = row.EMP_FULL_NAME.ToTrim();

                            // With an out time, the record counts as manually entered and
                            // validated. Without one, it is marked Sp and provisional. For
                            // example, in 08:00 with no out time gives Sp/Provisional.
                            if (dt != null)
                            {
                                erow.EMA_OUT_MANUAL = InformationSourceType.Manual;
                                erow.EMA_STATUS = ActivityRecordStatus.Validated;
                            }
                            else
                            {
                                erow.EMA_OUT_MANUAL = InformationSourceType.Sp;
                                erow.EMA_STATUS = ActivityRecordStatus.Provisional;
                            }

                            table.NewRow(erow);
                        }
                    }
                    finally
                    {
                        if (f != null)
                        {
                            f.Dispose(); // Permet de vidé la mémoire
                        }
                    }
                }
            }

            return erow;
        }

        /// <summary>
        /// Builds an AttendanceAppointment from an activity row. Null or DBNull in/out dates become
        /// null times. A status that cannot be converted falls back to Provisional, and the color
        /// is derived from that status. Only when addToCalendar is true is a calendar Appointment
        /// built and added; a null result from GetTaskFromRow is skipped. The AttendanceAppointment
        /// is returned either way, which lets GetFromCalendar rebuild a Tag without adding a second
        /// calendar entry.
        /// </summary>
        private AttendanceAppointment AttendanceRowToAppointment(EmployeeActivity_Row row, bool addToCalendar)
        {
            DateTime? un_entry = null, un_out = null;

            if (!row.EMA_DAT_IN.IsNullOrDbNull())
            {
                un_entry = row.EMA_DAT_IN.ToDateTime(true);
            }

            if (!row.EMA_DAT_OUT.IsNullOrDbNull())
            {
                un_out = row.EMA_DAT_OUT.ToDateTime(true);
            }

            AttendanceAppointment appointment = new AttendanceAppointment(un_entry, un_out);

            // Id is copied from EMA_ID, and GetFromCalendar later looks the row up by this same
            // value through task.Id.
            appointment.Id = row.EMA_ID.ToInt32();
            appointment.EmpName = row.EMP_FULL_NAME.ToTrim();
            appointment.EmpId = row.EMP_ID.ToInt32();
            appointment.Status = row.EMA_STATUS.ToEnumType<ActivityRecordStatus>(ActivityRecordStatus.Provisional);
            appointment.Color = EmployeeActivity_Factory.GetCalendarEventColor(appointment.Status);

            if (addToCalendar)
            {
                //create task for calendar:
                Appointment task = CalendarEventColorUtil.GetTaskFromRow(appointment);

                if (task != null)
                {
                    calendarModel.Appointments.Add(task);
                }
            }


            return appointment;
        }


        /// <summary>
        /// Replaces the current attendance table with the rows for the element and the given
        /// period. Unloading first removes the old table's insert handler and its SpDatabase
        /// registration, so a stale table does not stay attached.
        /// </summary>
        private void LoadAttendancePeriod(DateTime startDate, DateTime endDate)
        {
            this.UnloadAttendanceTable();

            employeeActivities = EmployeeActivity_Factory.GetEmployeeActivity(element.ID, startDate, endDate);

            if (employeeActivities != null)
            {
                // Rows are added in ascending status order, and ToList takes a snapshot before the
                // calendar is changed.
                foreach (EmployeeActivity_Row row in employeeActivities.OrderBy(ema => ema.EMA_STATUS.ToEnumType<ActivityRecordStatus>()).ToList())
                {
                    AttendanceRowToAppointment(row, true);
                }

                // Runs only when rows were fetched, so a null result leaves no table registered
                // and no handler attached.
                this.LoadAttendanceModel(true);
            }
        }

        private void UnloadAttendanceTable()
        {
            if (employeeActivities != null)
            {
                // The handler is detached only while the table is still registered. This mirrors
                // LoadAttendanceModel, which attaches it when load is true.
                if (SpDatabase.Contains(employeeActivities) == true)
                {
                    employeeActivities.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnAddedNewRow);
                    SpDatabase.Remove(employeeActivities);
                }
            }
        }

        /// <summary>
        /// Sets the table's delete and save rules and makes sure it is registered once in
        /// SpDatabase. Each call with load true adds another OnAddedNewRow subscription, and
        /// UnloadAttendanceTable removes one.
        /// </summary>
        private void LoadAttendanceModel(bool load)
        {
            if (employeeActivities != null)
            {
                employeeActivities.CanDeleteRows = true;
                employeeActivities.AllowSavingIfError = false;

                if (load)
                {
                    employeeActivities.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(OnAddedNewRow);
                }

                if (SpDatabase.Contains(employeeActivities) == false)
                {
                    SpDatabase.Add(employeeActivities);
                }
            }
        }

        /// <summary>
        /// Registers the operations table in SpDatabase if it is not already there, attaching the
        /// insert handler only when load is true.
        /// </summary>
        private void LoadOprModel(bool load)
        {
            if (operations != null)
            {
                if (load)
                {
                    operations.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(tableOperation_AfterInsertRowInDatabase);
                }

                if (SpDatabase.Contains(operations) == false)
                {
                    SpDatabase.Add(operations);
                }
            }
        }

        /// <summary>
        /// Edits the in/out times behind a calendar appointment and writes them back to both the
        /// activity row and the appointment. Nothing changes unless an Employee_Row is current, the
        /// dialog is confirmed with an in time, and the row is still found.
        /// </summary>
        private void GetFromCalendar(DevComponents.Schedule.Model.Appointment task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            if (base.Form.bsEmployee != null &&
                            base.Form.bsEmployee.Current != null &&
                            base.Form.bsEmployee.Current is Employee_Row)
            {
                Employee_Row emp = base.Form.bsEmployee.Current as Employee_Row;

                if (emp != null)
                {
                    // The Tag supplies the dialog's initial start and end times.
                    AttendanceAppointment appointment = task.Tag as AttendanceAppointment;

                    EmployeeActivity_Row row = employeeActivities.FindPrimaryKey(task.Id);

                    // The second argument is true only when a matching row exists and reports an
                    // error status.
                    FormInputDateTimeManager f = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.FullAttendance, row != null && row.HasErrorStatus() == true, false);

                    try
                    {
                        f.Load();

                        DateTime? dt;

                        f.SetTitle("");
                        f.SetMessage(string.Format(Traduction.TradWord("Saisie du temps de {0} {1}"), emp.EMP_NAME, emp.EMP_1ST_NAME));
                        f.AllowEmptyState = false;
                        f.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
                        f.ValueObject = appointment.StartTime;
                        f.ValueObject1 = appointment.EndTime;
                        f.AllowEmptyState1 = true;

                        if (f.ShowDialog() == DialogResult.OK && f.ValueObject != null)
                        {

                            // The row is looked up again after the dialog closes. If it is no
                            // longer in employeeActivities, the edit is dropped.
                            row = employeeActivities.FindPrimaryKey(task.Id);

                            if (row != null)
                            {
                                row.EMA_DAT_IN = f.ValueObject;
                                dt = f.ValueObject1.ToDateTimeNullable();

                                // Applies the same rule as InputManualInOut: an out time gives
                                // Manual/Validated, and no out time gives Sp/Provisional.
                                if (dt != null)
                                {
                                    row.EMA_DAT_OUT = dt;
                                    row.EMA_OUT_MANUAL = InformationSourceType.Manual;
                                    row.EMA_STATUS = ActivityRecordStatus.Validated;
                                }
                                else
                                {
                                    row.EMA_DAT_OUT = dt;
                                    row.EMA_OUT_MANUAL = InformationSourceType.Sp;
                                    row.EMA_STATUS = ActivityRecordStatus.Provisional;
                                }

                                task.StartTime = f.ValueObject.ToDateTime(true);
                                // An open record still needs an end for the calendar. For example,
                                // in 08:00:00 with no out time gives an end of 08:00:01.
                                task.EndTime = f.ValueObject1.ToDateTimeNullable() ?? f.ValueObject.ToDateTime(true).AddSeconds(1);

                                dt = f.ValueObject1.ToDateTimeNullable();
                                // Open records are shown as tentative, and closed ones with the
                                // default marker.
                                if (dt != null)
                                {
                                    task.TimeMarkedAs = Appointment.TimerMarkerDefault;
                                }

                                else
                                {
                                    task.TimeMarkedAs = Appointment.TimerMarkerTentative;
                                }

                                // Validate runs only when the dialog reports FixError.
                                if (f.FixError)
                                {
                                    row.Validate();
                                }

                                // Passing false rebuilds the Tag from the updated row without
                                // adding a second calendar entry, and UpdateAppointment then
                                // refreshes the task's display from that Tag.
                                task.Tag = AttendanceRowToAppointment(row, false);
                                CalendarEventColorUtil.UpdateAppointment(task);
                            }
                        }
                    }
                    finally
                    {
                        if (f != null)
                        {
                            f.Dispose(); // Permet de vidé la mémoire
                        }
                    }
                }
            }
        }
        #endregion
    }
}
