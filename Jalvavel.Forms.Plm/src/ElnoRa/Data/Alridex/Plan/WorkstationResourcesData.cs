/*
 * Turns feedback and workstation-activity records for a time window into appointments on a
 * DevComponents CalendarModel, for the workstation plan view. AddTasks is the entry point: it
 * picks an ungrouped or a grouped reader, adds one appointment per row or one per merged interval,
 * and always finishes with LoadWsActivity, which can add activity blocks and black gap blocks per
 * calendar owner. LoadWsActivity also keeps the fetched activity table in WsActivityTable, and
 * CreateWsActivity, RemoveWsActivity and EditWsActivity change that cached table in memory. Those
 * three return false until a load with activity or inactivity turned on has filled it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.Ws;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Plan;
using NormeLin.Plm.WsActivity;
using CalendarEventColor = NormeLin.Plm.Plan.CalendarEventColor;

using DevComponents.Schedule.Model;

namespace ElnoRa.Data.Alridex.Plan
{
    public class WorkstationResourcesData : ResourcesData<WorkstationRessource, WorkstationResourcesDataParam>
    {
        /*****************************
         * Properties 
         ***************************/
        private WsActivity_Table _WsActivityTable;
        /// <summary>
        /// Cached activity rows for the last window that LoadWsActivity queried; it is replaced
        /// only when activity or inactivity loading is enabled, so with both off it keeps the
        /// previous window's rows.
        /// </summary>
        public WsActivity_Table WsActivityTable
        {
            get { return _WsActivityTable; }
            private set { _WsActivityTable = value; }
        }


        /*****************************
         * Constructor 
         ***************************/
        public WorkstationResourcesData()
            : base(ValvoNia.Base.Enums.ResourceType.Workstation)
        {
        }


        /*****************************
         * Overriden Methods 
         ***************************/
        public override WorkstationRessource GetItem(Resource_Row resourceRow, Row row)
        {
            // The cast requires the row to be a Ws_Row, otherwise it throws InvalidCastException;
            // resourceRow may be null, as Load passes null.
            return new WorkstationRessource(resourceRow, (Ws_Row)row);
        }


        /*****************************
         * AddTasks 
         * 1. queried using from festart/fbk tables
         ***************************/
        public override void AddTasks(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, 
                                      WorkstationResourcesDataParam param)
        {
            // A null param adds nothing at all, and the activity and inactivity pass in
            // LoadWsActivity does not run either.
            if (param == null) { return; }

            // Mode None shows one appointment per feedback row; any other mode merges consecutive
            // rows into intervals.
            if (param.EventGroupMode == ValvoNia.Base.Enums.AnalysisEventGroupMode.None)
                AddTasksOld(calendarModel, startDateTime, endDateTime, param);
            else
                AddTasksGroup(calendarModel, startDateTime, endDateTime, param);
        }
        /// <summary>
        /// Reads the ungrouped feedback rows, adds one appointment per row and then runs the
        /// activity pass; the reader is closed before that pass starts.
        /// </summary>
        private void AddTasksOld(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, WorkstationResourcesDataParam param)
        {
            /*********************************************************************************************************************
             *  WsPlan widget, when ungrouped, the program will use this function to fetch data 
             *******************************************************************************************************************/

            string operationName = "-";
            string vehicleName = "-";
            int taskId;
            string projectName;
            DateTime start, finish;
            NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName calendarEventColor;

            // LoadWaitingTime is handed to the query and also decides the colouring below, so one
            // flag changes both which rows come back and how they look.
            DbDataReader dr = FeedbackFbkCsl_Factory.GetReaderForWSPlan(startDateTime, endDateTime,
                                                                        (param != null)? param.LoadWaitingTime : false);
            try
            {
                while (dr.Read())
                {
                    // The feedback id becomes the appointment id, so appointments from this path
                    // carry positive database ids, unlike the negative ids of the grouped path.
                    taskId = dr["FCF_ID"].ToInt32(0);
                    projectName = dr["PRJ_NAM"].ToString().Trim();
                    start = dr["FEF_TIM_BEG"].ToDateTime(true);
                    finish = dr["FEF_TIM_END"].ToDateTime(true);
                    operationName = dr["PDT_NAM"].ToString().Trim();
                    vehicleName = dr["UNIT_MKL"].ToString().Trim();

                    calendarEventColor = NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName.Blue;

                    // Only when waiting time is not loaded do INACTIVITY project rows turn yellow;
                    // with waiting time loaded every row stays blue.
                    if (param != null && (!param.LoadWaitingTime))
                        calendarEventColor =  ((projectName == "INACTIVITY")? 
                                               NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName.Yellow : 
                                               NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName.Blue);
                    else
                        calendarEventColor = NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName.Blue;

                    // The vehicle name is passed as the first text and the operation name as the
                    // second; the remaining constant arguments are the same for every row.
                    Appointment taskApp = NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(taskId,
                                                                                                                    vehicleName, start, finish, 
                                                                                                                    operationName,
                                                                                                                    calendarEventColor,
                                                                                                                    ResourceType, "", "", -1, false);

                    // A row that the helper cannot turn into an appointment is skipped without
                    // error.
                    if (taskApp != null)
                    {
                        calendarModel.Appointments.Add(taskApp);
                    }

                }
            }
            finally
            {
                // The reader is closed and disposed even if reading or building an appointment
                // throws, so the connection is not left open.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }

            // Activity and gap blocks are added after the feedback appointments, so they come
            // later in the Appointments collection.
            LoadWsActivity(calendarModel, startDateTime, endDateTime, param);
        }
        /// <summary>
        /// Groups feedback rows into intervals, collecting them in appList, and adds them to the
        /// model only after the whole reader has been read, so every end-time extension is in place
        /// first.
        /// </summary>
        private void AddTasksGroup(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, WorkstationResourcesDataParam param)
        {
            /***************************************************************************************************************  
             *  Group version 
             *  1. reads data from WsPlans.  merges rows into merged intervals,  when ws and emp are consecutive and empty gaps < Downtime
             *                              if not meet the criteria,  new merged interval is created.
             *                              (ws) WS1-----(emp)E1                              (ws) WS1-----(emp)E1                 
             *                                                   Downtime <30 minutes              
             *                                                   ->                                                 ------->    WS1------E1                       
             *                                                   ->                     =>                                          - Downtime>30 minutes
             *                                                   ->                                                                 
             *                              (ws)WS1-----(emp)E2                              (ws)WS1-----(emp)E2
             *              
             * 2. WsPlan widget, when grouped, program will use this function to fetch data 
             * 
             * *************************************************************************************************************/

            int startWsId, startEmpId, startEmployeeId;
            int endWsId, endEmpId, endEmployeeId;
            int taskId;

            // The -1 start keys mark that no interval is open yet.
            startWsId = -1; startEmpId = -1; startEmployeeId = -1;
            endWsId = -1; endEmpId = -1; endEmployeeId = -1;

            // taskId counts down from 0, giving merged intervals the ids -1, -2, -3 and so on,
            // which cannot clash with positive database ids.
            taskId = 0;

            DateTime start, finish;
            DateTime? prevFinsh;
            string projectName, workstationName, empName, inactivityName;


            // prevFinsh stays null until the first non-inactivity row, and inactivity rows never
            // update it.
            prevFinsh = null;

            List<ProjectAppointment> appList = new List<ProjectAppointment>();

            ProjectAppointment mergedApp = null;

            ValvoNia.Base.Enums.AnalysisEventGroupMode eventGroupMode = ValvoNia.Base.Enums.AnalysisEventGroupMode.Workstation;

            if (param != null)
            {
                eventGroupMode = param.EventGroupMode;
            }

            // Any mode other than Workstation compares employee ids instead of the PRJ_ID value
            // and marks intervals as operator resources.
            bool doEmp = (eventGroupMode != ValvoNia.Base.Enums.AnalysisEventGroupMode.Workstation);

            int cnt = 0;
            // The query is limited to the current company and also gets the group mode, so the row
            // set depends on it as well as the window.
            DbDataReader dr = FeedbackFbkCsl_Factory.GetReaderForWSPlanForGroup(ValvoNia.Base.CurrentCompany.ID, startDateTime, endDateTime, 
                                                                                (param != null) ? param.LoadWaitingTime : false,
                                                                                eventGroupMode);
            try
            {
                while (dr.Read())
                {
                    cnt++;

                    /************************************
                         * process feedback lines 
                         ***********************************/
                    projectName = dr["PRJ_NAM"].ToTrim();
                    start = dr["FEF_TIM_BEG"].ToDateTime(true);
                    finish = dr["FEF_TIM_END"].ToDateTime(true);

                    // The variable names do not match their columns: endWsId holds PRJ_ID and
                    // endEmpId holds WS_ID, and the merge keys and the stored WsId follow those
                    // columns.
                    endWsId = dr["PRJ_ID"].ToInt32(0);   // project id
                    endEmpId = dr["WS_ID"].ToInt32(0);   // workstation id
                    endEmployeeId = dr["EMP_ID"].ToInt32(0);

                    workstationName = dr["WS_NAM"].ToTrim();
                    empName = dr["EMP_NAM"].ToTrim();

                    // INACTIVITY rows are never merged: each becomes its own yellow appointment,
                    // added to the model at once, and the open interval stays as it is.
                    if (dr["PRJ_NAM"].ToString().Trim() == "INACTIVITY")
                    {
                        inactivityName = dr["PDT_NAM"].ToTrim();
                        // The inactivity appointment reuses the current taskId, which is 0 or the
                        // id of the most recently created interval.
                        Appointment app = CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(taskId, inactivityName, start, finish, workstationName, CalendarEventColor.CalendarEventColorName.Yellow, ResourceType);
                        if (app != null)
                        {
                            calendarModel.Appointments.Add(app);
                        }
                    }
                    else
                    {

                        // The gap is measured in minutes despite the variable name; for the first
                        // row it stays -1, which always passes the downtime test.
                        double mergeIntervalSeconds = -1;
                        if (prevFinsh != null)
                        {
                            TimeSpan ts = (start - prevFinsh.Value);
                            mergeIntervalSeconds = ts.TotalMinutes;
                        }
                        // Merge when the keys match and the gap is within the limit; with a limit
                        // of 30, a row on the same keys that starts 10:20 after a row ending 10:00
                        // (gap 20) merges, while one starting 10:50 (gap 50) opens a new interval;
                        // an overlap gives a negative gap and always merges.
                        if ((doEmp ? endEmployeeId == startEmployeeId : endWsId == startWsId) && endEmpId == startEmpId &&
                            (mergeIntervalSeconds <= ValvoNia.Base.Param.AnalysisWorkstationDowntime))
                        {
                            /**************************************************
                                 * same ws/emp and the downtime < downtime limit( default 30 minutes):   merge into the current interval 
                                 **************************************************/
                            if (mergedApp != null)
                            {
                                // ItemCount records how many feedback rows the interval absorbed.
                                mergedApp.ItemCount++;
                                // The end only ever moves later, so a merged row that finishes
                                // earlier leaves the interval end as it is.
                                if (finish > mergedApp.EndTime)
                                {
                                    mergedApp.EndTime = finish;
                                }
                            }
                        }
                        else
                        {
                            // A new interval starts from this row's own start and finish.
                            mergedApp = new ProjectAppointment(start, finish);
                            mergedApp.Id = --taskId;

                            mergedApp.ResType = doEmp ? ValvoNia.Base.Enums.ResourceType.Operateur : ValvoNia.Base.Enums.ResourceType.Resource;

                            mergedApp.ItemCount = 1;

                            // Project id and name are stored only in workstation mode; in employee
                            // mode one interval can span several projects.
                            if (!doEmp)
                            {
                                mergedApp.ProjectId = endWsId;
                                mergedApp.ProjectName = projectName;
                            }
                            mergedApp.WsId = endEmpId;
                            mergedApp.WsName = workstationName;
                            mergedApp.EmpId = endEmployeeId;
                            mergedApp.EmpName = empName;

                            appList.Add(mergedApp);

                            // The new interval's keys become the comparison keys for the rows that
                            // follow.
                            startWsId = endWsId;
                            startEmpId = endEmpId;
                            startEmployeeId = endEmployeeId;
                        }

                        // The next gap is measured from this row's finish, not from the merged
                        // EndTime, so a short row inside a long interval can open a larger gap.
                        prevFinsh = finish;
                    }
                }

                /*************************
                     * add merged appType to Model 
                     ************************/
                if (appList.Count > 0)
                {
                    // The conversion runs inside the try, so the reader stays open until every
                    // interval is in the model.
                    foreach (var tmp in appList)
                    {
                        Appointment task = CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(tmp);
                        if (task != null)
                        {
                            calendarModel.Appointments.Add(task);
                        }
                    }
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }

                // Writes the number of rows read, inactivity rows included, to the console, even
                // when reading failed.
                Console.WriteLine("WsPlan group rows: " + cnt.ToString());
            }

            // As in the ungrouped path, the activity pass runs after the reader is closed.
            LoadWsActivity(calendarModel, startDateTime, endDateTime, param);
        }
        /// <summary>
        /// Adds workstation-activity appointments and/or black idle blocks for each calendar owner,
        /// refilling WsActivityTable as it does so.
        /// </summary>
        internal void LoadWsActivity(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, WorkstationResourcesDataParam param)
        {
            /**********************************************************************************************************
             * 1. query WorkstationActivities on Ws_Act table
             * 2. query WorkstationInactivities on activities query results for inactive ws pattern.
             * **********************************************************************************************************/

            string resourceName = "-";
            if (param != null)
            {

                // With neither flag set, nothing is queried and WsActivityTable keeps its earlier
                // contents.
                if (param.LoadActivity || param.LoadInactivity == true)
                {

                    // The dictionary is a per-workstation cursor: where the last activity ended.
                    // Owner keys are matched against the trimmed WS_NAM.
                    Dictionary<string, DateTime?> dict = new Dictionary<string, DateTime?>(); // <ws_nam, lastEndDate>
                    if (param.LoadInactivity == true)
                    {

                        foreach (Owner row in calendarModel.Owners)
                        {
                            // Every owner starts at the window start, so an owner with no activity
                            // rows ends up with one black block over the whole window.
                            dict[row.Key] = startDateTime;
                        }
                    }

                    // The table is stored in the property, and the create, remove and edit methods
                    // below work on this same instance.
                    WsActivityTable = NormeLin.Plm.WsActivity.WsActivity_Factory.GetWsActivity(startDateTime, endDateTime);
                    if (this.WsActivityTable != null && WsActivityTable.Count > 0)
                    {

                        foreach (WsActivity_Row row in WsActivityTable)
                        {
                            DateTime? start = null;
                            DateTime? startOrg = null;
                            DateTime? finish = null;
                            DateTime? finishOrg = null;

                            resourceName = row.WS_NAM.ToTrim();

                            if (row.WSA_DAT_IN.IsNullOrDbNull() == false)
                            {
                                startOrg = row.WSA_DAT_IN.ToDateTime(true);
                                start = row.WSA_DAT_IN.ToDateTime(true);
                            }
                            if (row.WSA_DAT_OUT.IsNullOrDbNull() == false)
                            {
                                finishOrg = row.WSA_DAT_OUT.ToDateTime(true);
                                finish = row.WSA_DAT_OUT.ToDateTime(true);
                            }

                            // A missing in-date is set to one second before the out-date (out
                            // 08:00:00 gives in 07:59:59), and a missing out-date to one second
                            // after the in-date, so half-open records still get a tiny span.
                            if (start == null)
                            {
                                DateTime? exclusionEnd = finish;
                                TimeSpan minuteSpan = TimeSpan.FromSeconds(1);
                                start = ((exclusionEnd == null) ? null : (DateTime?)(exclusionEnd.Value - minuteSpan));
                            }
                            if (finish == null)
                            {
                                DateTime? exclusionEnd = start;
                                TimeSpan minuteSpan = TimeSpan.FromSeconds(1);
                                finish = ((exclusionEnd == null) ? null : (DateTime?)(exclusionEnd.Value + minuteSpan));
                            }



                            if (param.LoadInactivity == true)
                            {
                                // Only rows with both real dates move the gap cursor; rows that
                                // needed the one-second fallback are left out of gap detection.
                                if (startOrg != null && finishOrg != null)
                                {
                                    DateTime? lastEndDate = null;
                                    // Workstations that are not calendar owners have no cursor and
                                    // get no gap blocks.
                                    if (dict.TryGetValue(resourceName, out lastEndDate))
                                    {
                                        if (lastEndDate != null)
                                        {
                                            DateTime? exclusionStart = lastEndDate;
                                            DateTime? exclusionEnd = start;
                                            // The cursor moves along in the order the table yields
                                            // rows, so a row that starts at or before the cursor
                                            // draws no gap.
                                            if ((exclusionStart == null || exclusionEnd == null) || exclusionStart.Value >= exclusionEnd.Value)
                                            {
                                                /* start not earlier than finish => skip */
                                            }
                                            else
                                            {
                                                // Black block from the previous activity's end to
                                                // this one's start; with a window from 06:00 and
                                                // activities 08:00–10:00 and 11:00–12:00, blocks
                                                // 06:00–08:00 and 10:00–11:00 are drawn.
                                                Appointment calApp = CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(
                                                                                            -1, "", lastEndDate.Value, start.Value, resourceName, NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName.Black,
                                                                                            ResourceType);
                                                if (calApp != null)
                                                {
                                                    calendarModel.Appointments.Add(calApp);
                                                }
                                            }
                                        }

                                        // The cursor moves to this row's finish, whether or not a
                                        // block was drawn.
                                        dict[resourceName] = finish;
                                    }

                                }

                                // The activity appointment itself is added the same way with or
                                // without inactivity loading.
                                if (param.LoadActivity == true)
                                {
                                    CreateWsActivityAppointment(calendarModel, row);
                                }
                            }
                            else
                            {
                                if (param.LoadActivity == true)
                                {
                                    CreateWsActivityAppointment(calendarModel, row);
                                }
                            }
                        }
                    }

                    /*  final column for inactivity */
                    if (param.LoadInactivity == true)
                    {

                        // Closes each owner's last gap against the window end; in the example
                        // above, with a window ending at 18:00, this adds 12:00–18:00.
                        foreach (Owner owner in calendarModel.Owners)
                        {
                            if (param.LoadInactivity == true)
                            {
                                DateTime? lastEndDate = null;
                                if (dict.TryGetValue(owner.Key, out lastEndDate))
                                {
                                    if (lastEndDate != null)
                                    {
                                        DateTime? exclusionStart = lastEndDate;
                                        // An owner whose last activity reaches or passes the
                                        // window end gets no final block.
                                        if ((exclusionStart == null) || exclusionStart.Value >= endDateTime)
                                        {
                                            /* start not earlier than finish => skip */
                                        }
                                        else
                                        {
                                            Appointment calApp = CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(
                                                                                        -1, "", lastEndDate.Value, endDateTime,
                                                                                        owner.Key, NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName.Black, ResourceType);
                                            if (calApp != null)
                                            {
                                                calendarModel.Appointments.Add(calApp);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /*******************************
         * Wsplan widget who don't group uses this to build resources
         ******************************/
        public void Load(NormeLin.Plm.Ws.Ws_Table wsTable)
        {
            // Builds one resource per workstation row, with no resource row, and passes them to
            // the base Load.
            List<WorkstationRessource> list = new List<WorkstationRessource>();
            foreach (Ws_Row row in wsTable)
            {
                WorkstationRessource ressource = GetItem(null, row);
                if (ressource != null) { list.Add(ressource); }
            }
            base.Load(list);
        }

        /// <summary>
        /// Maps an activity row to an appointment with nullable dates. Id and WsId fall back to 0
        /// when missing, and the colour comes from the activity status.
        /// </summary>
        internal WsActivityAppointment CreateWsActivityAppointment(WsActivity_Row wsActRow)
        {
            WsActivityAppointment appointment = new WsActivityAppointment(wsActRow.WSA_DAT_IN.ToDateTimeNullable(), wsActRow.WSA_DAT_OUT.ToDateTimeNullable());
            appointment.Id = wsActRow.WSA_ID.ToInt32(0);
            appointment.WsId = wsActRow.WS_ID.ToInt32(0);
            appointment.WsName = wsActRow.WS_NAM.ToTrim();
            appointment.WsDesc = wsActRow.WS_DES.ToTrim();
            appointment.Status = wsActRow.WSA_STATUS.ToEnumType<ValvoNia.Base.Enums.ActivityRecordStatus>();

            // The colour mapping belongs to the employee-activity factory, so workstation and
            // employee activities with the same status share a colour.
            appointment.Color = NormeLin.Plm.EmployeeActivity.EmployeeActivity_Factory.GetCalendarEventColor(appointment.Status);

            return appointment;
        }
        /// <summary>
        /// Adds the converted appointment to the model and returns whether the helper produced one;
        /// the loading loop ignores this result.
        /// </summary>
        private bool CreateWsActivityAppointment(CalendarModel calendarModel, WsActivity_Row wsActRow)
        {

            Appointment calApp = CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(CreateWsActivityAppointment(wsActRow));
            if (calApp != null)
            {
                calendarModel.Appointments.Add(calApp);

                return true;
            }

            return false;
        }

        /*******************************
         * ws activity
         ******************************/

        internal bool CreateWsActivity(WorkstationRessource wsRes, DateTime startDate, DateTime? endDate, CalendarModel calendarModel)
        {
            // Works only after LoadWsActivity has filled WsActivityTable; otherwise nothing is
            // created and false is returned.
            if (WsActivityTable != null)
            {
                // The row is built on the cached table's DataTable so that it has the same
                // columns.
                WsActivity_Row wsActRow = new WsActivity_Row((System.Data.DataTable)WsActivityTable.GetTable());

                wsActRow.WS_ID = wsRes.Id;
                wsActRow.WSA_DAT_IN = startDate;
                wsActRow.WSA_DAT_OUT = endDate;
                // A given end date is marked as a manual exit; an open activity is marked as
                // automatic.
                wsActRow.WSA_OUT_MANUAL = (endDate != null) ? ValvoNia.Base.Enums.InformationSourceType.Manual : ValvoNia.Base.Enums.InformationSourceType.Automatic;
                wsActRow.WS_NAM = wsRes.Name;
                wsActRow.WS_DES = wsRes.Description;

                // The row is only handed to the in-memory table here; nothing in this method
                // writes it to the database.
                WsActivityTable.NewRow(wsActRow);

                // The calendar model is optional, so the row can be added without an appointment
                // being drawn.
                if (calendarModel != null)
                {
                    CreateWsActivityAppointment(calendarModel, wsActRow);
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes the row with this primary key from the cached table and returns the table's
        /// result; with no table or an empty one it returns false.
        /// </summary>
        internal bool RemoveWsActivity(int activityId)
        {
            if (WsActivityTable != null && WsActivityTable.Count > 0)
            {
                return WsActivityTable.Remove(WsActivityTable.FindPrimaryKey(activityId));
            }
            return false;
        }
        /// <summary>
        /// Changes only the dates of the cached row; the calendar appointments already drawn are
        /// not updated. The row comes back through the out parameter, which is null when false is
        /// returned.
        /// </summary>
        internal bool EditWsActivity(int activityId, DateTime start, DateTime? end, out WsActivity_Row wsActivityRow)
        {
            wsActivityRow = null;
            if (WsActivityTable != null && WsActivityTable.Count > 0)
            {
                wsActivityRow = WsActivityTable.FindPrimaryKey(activityId);

                if (wsActivityRow != null)
                {
                    // A null end leaves the activity open.
                    wsActivityRow.WSA_DAT_IN = start;
                    wsActivityRow.WSA_DAT_OUT = end;

                    return true;
                }
            }
            return false;
        }
    }
}
