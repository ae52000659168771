/*
 * Handles check-in and check-out of employees and workstations, attendance status and durations,
 * and the daily mood for the feedback mobile service, passing the sqlConnection and empSession
 * members this class uses on to factory and service classes. Each check method first resolves an
 * id through GetEmployeeUsedId and hands it over as userIdc, next to the ids being acted on.
 * GetLastEmployeeActivity puts one result together from the session employee's configuration, the
 * status string, the attendance durations, optional operation time and the timestamps of the last
 * presence.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Log;
using NormeLin;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.WsActivity;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using System;
using System.Linq;
using static Jalvavel.Rest.FeedbackMobile.Ancillary.Utils;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class CheckinRepository : BaseRepository
    {
        public CheckinRepository(string token = null)
            : base(token)
        {
        }

        public void CheckInWorkstation(int empId, int wsId, DateTime? startDate = null)
        {
            var employeeUsedId = GetEmployeeUsedId(empId);
            // The resolved id is converted with ToInt32(-1) here and in CheckInEmployee, while
            // both checkout methods pass it on as returned.
            WsActivity_Factory.CheckInWorkstation(wsId, startDate: startDate, cnxObject: sqlConnection, userIdc: employeeUsedId.ToInt32(-1));
        }
        public void CheckOutWorkstation(int empId, int wsId, DateTime? endDate = null)
        {
            var employeeUsedId = GetEmployeeUsedId(empId);

            WsActivity_Factory.CheckOutWorkstation(wsId, endDate: endDate, cnxObject: sqlConnection, userIdc: employeeUsedId);
        }
        public void CheckInEmployee(int empId, DateTime? startDate = null, bool employeeAttendanceAnalysis = false)
        {
            var employeeUsedId = GetEmployeeUsedId(empId);
            EmployeeActivity_Factory.CheckInEmployee(empId, startDate: startDate, cnxObject: sqlConnection, employeeAttendanceAnalysis: employeeAttendanceAnalysis, userIdc: employeeUsedId.ToInt32(-1));
        }
        public void CheckOutEmployee(int empId, DateTime? endDate = null, bool employeeAttendanceAnalysis = false)
        {
            var employeeUsedId = GetEmployeeUsedId(empId);
            EmployeeActivity_Factory.CheckOutEmployee(empId, endDate: endDate, cnxObject: sqlConnection, userIdc: employeeUsedId, employeeAttendanceAnalysis: employeeAttendanceAnalysis);
        }

        /// <summary>
        /// Asks OperationService for today's operation time of this employee on wsId, logs the sum
        /// and returns it unchanged; the unit is whatever GetTodayDuration returns.
        /// </summary>
        public int GetWsTodayOperationDuration(int empId, int wsId)
        {
            var factory = new OperationService();
            var operationDurationSum = factory.GetTodayDuration(empId, wsId);

            Log.WriteLog(LogEventType.INFORMATION, "FbMob.Repository.GetWsTodayOperationDuration" + operationDurationSum);

            return operationDurationSum;
        }
        

        public FeedbackMobileEmployeeActivityInfo GetLastEmployeeActivity(int empId)
        {
            // The attendance analysis flag comes from the configuration of the session employee,
            // not of empId, and stays false when there is no session or no configuration.
            bool employeeAttendanceAnalysis = false;
            ConfigurationFbk configFbk = null;
            var lastEmployeeActivity = new FeedbackMobileEmployeeActivityInfo();

            if (empSession != null)
            {
                configFbk = new EmployeeServiceCached().GetConfigurationFbk(empSession.Employee.Id);
            }
            if(configFbk != null)
            {
                employeeAttendanceAnalysis = configFbk.EmployeeAttendanceAnalysis;
            }
            lastEmployeeActivity.LastEmployeeActivity = GetLastEmployeeActivityStringStatus(empId, employeeAttendanceAnalysis);

            var activityInfo = EmployeeActivity_Factory.GetActivityInfo(empId: empId);
            // When GetActivityInfo returns null, only the status string is filled in; durations
            // and dates keep the defaults of a new FeedbackMobileEmployeeActivityInfo, and an
            // error is logged.
            if ((activityInfo != null))
            {
                lastEmployeeActivity.LastAttendanceDuration = activityInfo.LastAttendanceDuration;
                lastEmployeeActivity.TodayAttendanceDuration = activityInfo.TodayAttendanceDuration;
                //Aggiungo il tempo dalle operazioni oggi
                if (empSession != null && empSession.TimeAttendanceMode == TimeAttendanceMode.OperationsEnabled)
                {
                    var operationService = new OperationService();
                    // Runs only when the session mode is OperationsEnabled, otherwise
                    // TodayOperationDuration keeps its default; here -1 is passed as the
                    // workstation id, whereas GetWsTodayOperationDuration passes the caller's
                    // wsId.
                    lastEmployeeActivity.TodayOperationDuration = operationService.GetTodayDuration(empId, -1);
                }

                // The dates come from GetLastPresenceForEmployee, which is a different query from
                // the provisional one behind the status string.
                var employeActivityRow = EmployeeActivity_Factory.GetLastPresenceForEmployee(empId, sqlConnection)
                    .GetFirst();
                if(employeActivityRow != null)
                {
                    // Both dates are sent as DateTime.Ticks, counts of 100-nanosecond intervals
                    // since DateTime.MinValue.
                    lastEmployeeActivity.LastEmployeeDateStart = employeActivityRow.EMA_DAT_IN.ToDateTime().Ticks;
                    lastEmployeeActivity.LastEmployeeDateEnd = employeActivityRow.EMA_DAT_OUT.ToDateTime().Ticks;
                }
            }
            else
            {
                Log.WriteLog(LogEventType.ERROR, "FbMobl.Repository.GetLastEmployeeActivity(); activityInfo = null");
            }
            Log.WriteLog(LogEventType.INFORMATION, "FbMobl.Repository.GetLastEmployeeActivity(); lastEmployeeActivity:" + lastEmployeeActivity.LastEmployeeActivity);
            return lastEmployeeActivity;
        }
        /// <summary>
        /// The analysis flag only goes to the provisional presence query; the status is then
        /// derived from the first row that query returns.
        /// </summary>
        public string GetLastEmployeeActivityStringStatus(int empId, bool employeeAttendanceAnalysis)
        {
            string lastEmployeeActivity = null;

            //RECUPERA l'ULTIMO RECORD DELLE PRESENZE (EmployeeActivibty)
            var employeeActivityTable = EmployeeActivity_Factory.GetLastPresenceProvisionalForEmployee(empId, sqlConnection, employeeAttendanceAnalysis);
            var employeeActivityRow = employeeActivityTable.GetFirst();

           
            // No row gives an empty string; a row with EMA_DAT_OUT set gives EMA_STAT_OUT; a row
            // with only EMA_DAT_IN set gives EMA_STAT_IN; a row with neither gives an empty
            // string.
            if(employeeActivityRow.IsNullOrDbNull())
            {
                 lastEmployeeActivity = "";
            }else
            {
                // EMA_DAT_OUT is checked before EMA_DAT_IN, so a row with both dates, for example
                // in at 8:00 and out at 17:00, counts as checked out.
                if(employeeActivityRow.EMA_DAT_OUT.IsNullOrDbNull())
                {
                    if(employeeActivityRow.EMA_DAT_IN.IsNullOrDbNull())
                    { 
                        lastEmployeeActivity = "";
                    }
                    else
                    {
                        lastEmployeeActivity = IteMaComboEntries.EMA_STAT_IN;
                    }
                }
                else
                { 
                    lastEmployeeActivity = IteMaComboEntries.EMA_STAT_OUT;
                }
            }
  
            // Every branch assigns a value, so the result is never null.
            return (lastEmployeeActivity);
        }

        //EMPLOYEE MOOD
        /// <summary>
        /// Returns employee today's mood given his empId. Item1 is the default one (null of no mood has been selected), Item2 is the selected one (may differ from the default one)
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        internal Tuple<MoodStatus, EmployeeMood> GetTodayEmployeeMood(int empId)
        {
            // Hands this repository's connection to EmployeeService; the tuple's meaning is set by
            // that service.
            return new EmployeeService().GetTodayEmployeeMood(empId, sqlConnection);
        }

        /// <summary>
        /// The mood value is passed on unchanged, and the bool result comes straight from
        /// EmployeeService.
        /// </summary>
        internal bool SetTodayEmployeeMood(int empId, int mood)
        {
            return new EmployeeService().SetTodayEmployeeMood(empId, mood, sqlConnection);
        }
    }
}
