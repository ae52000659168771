/*
 * Loads an employee's planning data and draws it on the calendars of the feedback manager form.
 * Availability from a schedule detail is painted as background slots on cvSchedule, and old slots
 * are removed first. Feedback rows from a grouped reader are merged into appointments, split per
 * day when ahsw is set, and added to the shared calendarModel. A second reader variant returns
 * merged appointments per project for a set of projects instead of drawing them. Operations
 * feedback can also replace the calendar events. All queries use element.ID and r_cpyid.
 */
using DevComponents.Schedule.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Operation;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Plan.CalendarEventColor;
using NormeLin.Plm.WorkResource.ScheduleDet;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkResource;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        /// <summary>
        /// Repaints the availability background from the schedule detail scDetId. Old slots are
        /// removed first, so repeated calls replace ranges rather than stack them. When the detail
        /// has no items, isFull decides between a whole-week range and no range at all.
        /// </summary>
        private void RefreshAvailability(int scDetId, bool isFull = false)
        {
            var scd = new ScheduleDet_ViewModel(ScheduleDet_Factory.GetBySCD_ID(scDetId));
            CalendarViewFactory.DarkenBackgroudColor(false);
            CalendarViewFactory.RemoveAllBGSlots(Form.cvSchedule);
            // An empty item list with isFull false goes to the else branch, whose loop adds
            // nothing, leaving the calendar with no available slots.
            if (scd.ScheduleDetItemList.Count() == 0 && isFull)
            {
                // it is FullWeek with no working Time
                var wtStart = new WorkTime(0, 0);
                var wtEnd = new WorkTime(23, 59);
                // Enum.GetValues on DayOfWeek yields all seven days, so each day gets the same
                // 00:00 to 23:59 range.
                foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                {
                    CalendarViewFactory.AddAvailRange(Form.cvSchedule, day, wtStart, wtEnd, scDetId);
                }
            }
            else
            {
                foreach (var detItem in scd.ScheduleDetItemList)
                {
                    // Each item adds its own range, so several items on one day add several
                    // ranges.
                    CalendarViewFactory.AddAvailRange(Form.cvSchedule, detItem.DayOfWeek, detItem.StartWorkTime, detItem.EndWorkTime, scDetId);
                }
            }
        }

        /// <summary>
        /// Reads the employee's feedback rows for start..finish and turns them into appointments in
        /// calendarModel. Consecutive rows merge into one appointment while their group key stays
        /// the same. The key is the project id when grouped by workstation and the workstation id
        /// when grouped by project. Appointments are added only after the reader is fully read, so
        /// an exception while reading adds none of them.
        /// </summary>
        private void FetchGroupPlanningSchedule(DateTime start, DateTime finish)
        {
            // Starting at -1 makes a first row with any other id open a new group.
            int projectId = -1;
            int wsId = -1;
            // The toggle picks the mode: unchecked means Workstation, checked means Project.
            var isGroupedById = (!Form.btnGroupByProject.Checked) ? AnalysisEventGroupMode.Workstation : AnalysisEventGroupMode.Project;
            DbDataReader reader = null;
            int count = 0;
            try
            {
                reader = FeedbackFbkCsl_Factory.GetReaderForEmployeePlanForGroup(r_cpyid, start, finish, element.ID, isGroupedById, null);
                var projectAppointments = new List<ProjectAppointment>();
                int index = 0;
                ProjectAppointment newLine = null;
                while (reader.Read())
                {
                    count++;
                    int projectId_sql = reader["FbkProjectId"].ToInt32(0);
                    string projectCode_sql = reader["FucCode"].ToTrim();
                    int wsId_sql = reader["FbkFssId"].ToInt32(0);
                    string wsCode_sql = reader["FssCode"].ToTrim();
                    int empId_sql = reader["FbkFccId"].ToInt32(0);
                    string empName_sql = reader["FccName"].ToTrim();
                    DateTime startTime_sql = reader["FbkStartDate"].ToDateTime(true);
                    DateTime endTime_sql = reader["FbkEndDate"].ToDateTime(true);
                    int fbkTop = reader["FbkTop"].ToInt32(0);

                    // Only adjacent rows are compared, so the row order from the reader decides
                    // what merges. Example in Workstation mode: projects P1, P1, P2, P1 give three
                    // appointments with ItemCount 2, 1 and 1.
                    bool isNewGroup = (isGroupedById == AnalysisEventGroupMode.Workstation) ? projectId_sql != projectId : wsId_sql != wsId;
                    // A row whose FbkTop exceeds Param.AnalysisEmployeeDowntime starts a new
                    // appointment even when its group key has not changed.
                    if (isNewGroup || fbkTop > Param.AnalysisEmployeeDowntime)
                    {
                        newLine = new ProjectAppointment(startTime_sql, endTime_sql);
                        // Ids are negative and fall by one per appointment (-1, -2, ...). The
                        // split step below uses the same counter, so ids stay distinct within one
                        // call.
                        newLine.Id = --index;
                        newLine.ResType = (isGroupedById == AnalysisEventGroupMode.Project) ? ResourceType.Project : ResourceType.Employee;
                        newLine.ItemCount = 1;
                        // Project fields are set only in Workstation mode; in Project mode they
                        // keep what the ProjectAppointment constructor gives them.
                        if (isGroupedById == AnalysisEventGroupMode.Workstation)
                        {
                            newLine.ProjectId = projectId_sql;
                            newLine.ProjectName = projectCode_sql;
                        }
                        newLine.WsId = wsId_sql;
                        newLine.WsName = wsCode_sql;
                        newLine.EmpId = empId_sql;
                        newLine.EmpName = empName_sql;

                        newLine.DateDetails = new List<DateDetail>();
                        projectId = projectId_sql;
                        wsId = wsId_sql;
                        projectAppointments.Add(newLine);
                    }

                    else
                    {
                        if (newLine != null)
                        {
                            newLine.ItemCount++;
                            // A merged row can only extend EndTime; StartTime stays that of the
                            // group's first row.
                            if (endTime_sql > newLine.EndTime)
                                newLine.EndTime = endTime_sql;
                        }
                    }
                    // Every row, merged or not, is recorded on the current appointment, so the
                    // appointment keeps each row's own start and end.
                    newLine.DateDetails.Add(new DateDetail()
                    {
                        StartTime = startTime_sql,
                        EndTime = endTime_sql,
                    });
                }

                if (projectAppointments.Count > 0)
                {

                    // When ahsw is set, each appointment spanning more than one calendar date is
                    // split into one piece per date.
                    if (ahsw)
                    {
                        var newTaskTableRow = new List<ProjectAppointment>();
                        foreach (var line in projectAppointments)
                        {
                            // The full date is compared, so an entry that runs from the 5th of one
                            // month to the 5th of the next is split as well.
                            if (line.EndTime.Date != line.StartTime.Date)
                            {
                                //we cut the event
                                var dayStartOfLine = DateTimeFunctions.SetToTimeToStartOfDay(line.StartTime);

                                var endStartofLine = DateTimeFunctions.SetToTimeToStartOfDay(line.EndTime);
                                // Example: 22:00 Monday to 03:00 Wednesday gives numberOfday 2 and
                                // three pieces. These are Monday 22:00 to end of Monday, all of
                                // Tuesday, and Wednesday start of day to 03:00. The last piece's
                                // EndTime is not reset here, so it keeps the value built from
                                // line.
                                var numberOfday = (endStartofLine - dayStartOfLine).Days;
                                for (int i = 0; i <= numberOfday; i++)
                                {
                                    var dayLine = new ProjectAppointment(line);
                                    if (i > 0)
                                    {
                                        dayLine.StartTime = line.StartTime.AddDays(i);
                                        dayLine.StartTime = DateTimeFunctions.SetToTimeToStartOfDay(dayLine.StartTime);
                                    }
                                    if (i < numberOfday)
                                    {
                                        dayLine.EndTime = DateTimeFunctions.SetToTimeToEndOfDay(dayLine.StartTime);
                                    }
                                    dayLine.Id = --index;
                                    // Each piece carries the whole original range plus its 1-based
                                    // position and the total count, e.g. Index 2 of NbTotal 3.
                                    dayLine.PeriodStartTime = line.StartTime;
                                    dayLine.PeriodEndTime = line.EndTime;
                                    dayLine.Index = i + 1;
                                    dayLine.NbTotal = numberOfday + 1;
                                    newTaskTableRow.Add(dayLine);
                                }
                            }
                            else
                            {
                                newTaskTableRow.Add(line);
                            }
                        }
                        if (newTaskTableRow != null && newTaskTableRow.Count > 0)
                        {
                            projectAppointments = new List<ProjectAppointment>(newTaskTableRow);
                        }
                    }

                    foreach (var line in projectAppointments)
                    {
                        // Appointments for which GetTaskFromRow returns null are skipped.
                        var eventResult = CalendarEventColorUtil.GetTaskFromRow(line);

                        if (eventResult != null)
                            calendarModel.Appointments.Add(eventResult);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the caller carries on with the
                // calendar as it stands.
                MessageBox.Show(ex);
            }
            finally
            {
                // Runs on success and on failure, so the reader is closed either way. The logged
                // count is the number of rows read before the end or the failure.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
                Console.WriteLine("FetchGroupPlanningSchedule OK " + count.ToString());
            }
        }

        /// <summary>
        /// Reads the same grouped feedback in Workstation mode, limited by projectIdSet, and
        /// returns merged appointments without drawing them. Consecutive rows merge by project id
        /// only. Unlike FetchGroupPlanningSchedule, FbkTop is not read, DateDetails stays empty and
        /// no day splitting happens. After an exception mid-read, the result holds the appointments
        /// built so far.
        /// </summary>
        private List<ProjectAppointment> DownloadProjectAppointmentForOneCollab(DateTime start, DateTime finish, HashSet<int> projectIdSet)
        {
            int projectId = -1;
            int index = 0;
            int count = 0;
            DbDataReader reader = null;
            List<ProjectAppointment> results = null;
            try
            {
                reader = FeedbackFbkCsl_Factory.GetReaderForEmployeePlanForGroup(r_cpyid, start, finish, element.ID, AnalysisEventGroupMode.Workstation, projectIdSet);
                ProjectAppointment newLine = null;
                while (reader.Read())
                {
                    count++;
                    int projectId_sql = reader["FbkProjectId"].ToInt32(0);
                    string projectCode_sql = reader["FucCode"].ToTrim();
                    string fccName = reader["FccName"].ToTrim();
                    int fccId = reader["FbkFccId"].ToInt32(0);
                    int wsId_sql = reader["FbkFssId"].ToInt32(0);
                    string wsCode_sql = reader["FssCode"].ToTrim();
                    DateTime startTime_sql = reader["FbkStartDate"].ToDateTime(true);
                    DateTime endTime_sql = reader["FbkEndDate"].ToDateTime(true);
                    if (projectId_sql != projectId)
                    {
                        newLine = new ProjectAppointment(startTime_sql, endTime_sql);
                        newLine.Id = --index;
                        newLine.ResType = ResourceType.Employee;
                        newLine.ItemCount = 1;
                        newLine.ProjectId = projectId_sql;
                        newLine.ProjectName = projectCode_sql;
                        newLine.WsId = wsId_sql;
                        newLine.WsName = wsCode_sql;
                        newLine.EmpId = fccId;
                        newLine.EmpName = fccName;
                        newLine.DateDetails = new List<DateDetail>();
                        projectId = projectId_sql;
                        // The list is created on the first new group, so the method returns null
                        // rather than an empty list when no row is read; callers must test for
                        // null.
                        if (results == null)
                        {
                            results = new List<ProjectAppointment>();
                        }
                        results.Add(newLine);
                    }

                    else
                    {
                        if (newLine != null)
                        {
                            newLine.ItemCount++;
                            if (endTime_sql > newLine.EndTime)
                                newLine.EndTime = endTime_sql;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
                Console.WriteLine("DownloadProjectAppointmentForOneCollab " + count.ToString());
            }
            return results;
        }

        /// <summary>
        /// Replaces the calendar events with the employee's operations feedback for the range, and
        /// keeps the result in the operations field. Events are cleared first. When the factory
        /// returns null, the calendar stays empty and RefreshCalendarData is not called.
        /// </summary>
        private void RefreshScheduleByGroup(DateTime start, DateTime finish)
        {
            ClearGUICalendarEvents();
            operations = Operation_Factory.GetOperationsFeedback(-1, element.ID, start, finish, r_cpyid, false);
            if (operations != null)
            {
                foreach (Operation_Row row in operations)
                {
                    // Each row goes through the form's own GetTaskFromRow; the refresh runs once
                    // after all rows rather than once per row.
                    GetTaskFromRow(row, true);
                }
                RefreshCalendarData(true);
            }
        }
    }
}
