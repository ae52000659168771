/*
 * Loads, creates and closes employee attendance records in EMA_EMPLOYEE_ACTIVITY on the PLM
 * connection, or on a caller-supplied connection where a method accepts one. The read methods
 * build SQL or call stored procedures and wrap the resulting SP_DataTable in an
 * EmployeeActivity_Table, and each of them stores its adapter in the one static field that Save
 * uses. Check-in inserts a provisional row directly with an INSERT command and does not touch that
 * field. Check-out updates the latest provisional row, or adds an error row when none is found,
 * and closes the employee's current operation in the same SP_Database save. GetActivityInfo reads
 * attendance durations in seconds through a data reader, and GetCalendarEventColor maps a record
 * status to a calendar color.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Operation;
using NormeLin.Plm.Plan.CalendarEventColor;

namespace NormeLin.Plm.EmployeeActivity
{
    /// <summary>
    /// Every read below stores its data adapter in the shared dataAdapter field, and Save writes through
    /// whatever adapter was stored last. A table should therefore be saved before another read from
    /// this factory replaces dataAdapter. Otherwise the save runs through the wrong query's adapter.
    /// </summary>
    public static class EmployeeActivity_Factory
    {
        /// <summary>
        /// Because the field is static, one adapter is shared by every caller of this factory,
        /// including callers on other threads.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        /// <summary>
        /// Reads the whole table by its name and replaces dataAdapter with the adapter for that
        /// read.
        /// </summary>
        public static EmployeeActivity_Table GetAll()
        {
            return new EmployeeActivity_Table(ConnexionManager.PlmMain.GetSPAll(EmployeeActivity_Table.TABLE_NAME, ref dataAdapter));
        }

        /// <summary>
        /// Gets a table with the schema and no rows, so new rows can be added and saved through the
        /// adapter stored here.
        /// </summary>
        public static EmployeeActivity_Table GetEmptyTable()
        {
            return new EmployeeActivity_Table(ConnexionManager.PlmMain.GetEmptyDataTable(EmployeeActivity_Table.TABLE_NAME, ref dataAdapter));
        }

        public static EmployeeActivity_Table GetById(int idEmployeeActivity, ConnectionFlavorBase cnxObject = null)
        {
            if (null == cnxObject)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            return new EmployeeActivity_Table(cnxObject.GetSPById("EMA_SP_SEL_BY_ID", "@EMA_ID", idEmployeeActivity, ref dataAdapter));
        }

        public static EmployeeActivity_Table GetByCpyId(int cpyId)
        {
            string sqlCommand = "";
            sqlCommand += "SET DATEFORMAT dmy" + Environment.NewLine;
            sqlCommand += "SELECT *" + Environment.NewLine;
            sqlCommand += "FROM EMA_EMPLOYEE_ACTIVITY" + Environment.NewLine;
            sqlCommand += "WHERE CPY_ID=@CPY_ID" + Environment.NewLine;
            // Rows come grouped by employee, with each employee's most recent check-in first.
            sqlCommand += "ORDER BY EMP_ID, EMA_DAT_IN DESC" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);

            SP_DataTable dt = null;
            // This replaces dataAdapter with the adapter for this company query, so a later Save is tied
            // to this result set.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new EmployeeActivity_Table(dt);
        }

        /// <summary>
        /// Returns one employee's records that have no check-out time, each paired with the record
        /// that follows it when that record has EMA_STATE 2.
        /// </summary>
        public static EmployeeActivity_Table GetByCpyIdAndEmpIdForFixAttendance(int cpyId, int empId)
        {
            string sqlCommand = "";
            // T1 numbers the employee's records by check-in time. Because the WHERE clause tests
            // ra.STA_ID = 6, records whose left joins find no resource activity are dropped.
            sqlCommand += "WITH T1 AS ( "+Environment.NewLine;
            sqlCommand += "SELECT ema_id, emp_id, ema_dat_in, ema_dat_out, ema_state, ra.resac_code " + Environment.NewLine;
            sqlCommand += "       , rn_r = row_number() over (partition by emp_id order by ema_dat_in) " + Environment.NewLine;
            sqlCommand += " FROM EMA_EMPLOYEE_ACTIVITY ea " + Environment.NewLine;
            sqlCommand += " LEFT JOIN CYC_CYCLE c ON ea.CYC_ID=c.CYC_ID " + Environment.NewLine;
            sqlCommand += " LEFT JOIN RESAC_RESOURCE_ACTIVITY ra ON c.RESAC_ID=ra.RESAC_ID " + Environment.NewLine;
            sqlCommand += "  WHERE CPY_ID=@CPY_ID " + Environment.NewLine;
            sqlCommand += "  AND ra.STA_ID = 6" + Environment.NewLine;
            sqlCommand += "  AND ea.EMP_ID = @EMP_ID" + Environment.NewLine;
            sqlCommand += ") " + Environment.NewLine;
            sqlCommand += ", T2 AS ( "+ Environment.NewLine;
            sqlCommand += "SELECT T1.ema_id, T1.emp_id, T1.ema_dat_in, T1.ema_dat_out, T1.resac_code " + Environment.NewLine;
            sqlCommand += "       , MIN(t2.ema_id) AS END_ID, MIN(t2.ema_state) AS END_STATE " + Environment.NewLine;
            sqlCommand += " FROM T1 T2 " + Environment.NewLine;
            // The right join keeps every T1 row and links it to the row numbered one higher, only
            // when that row has ema_state 2. For example, an open row 1 followed by row 2 in state
            // 2 gets END_ID set to row 2's ema_id and END_STATE set to 2. With no such successor,
            // both are NULL.
            sqlCommand += " RIGHT JOIN T1 ON T1.emp_id = T2.emp_id AND T2.rn_r = T1.rn_r+1 AND T2.ema_state = 2 " + Environment.NewLine;
            // Each T1 row has at most one successor with rn_r+1, so the GROUP BY gives one output
            // row per record, and MIN simply picks that single match.
            sqlCommand += " GROUP BY T1.emp_id, T1.ema_id, T1.ema_dat_in, T1.ema_dat_out, T1.ema_state, T1.resac_code " + Environment.NewLine;
            sqlCommand += ") " + Environment.NewLine;
            sqlCommand += "SELECT ema_id, emp_id, ema_dat_in, ema_dat_out, resac_code, END_ID, END_STATE " + Environment.NewLine;
            sqlCommand += " FROM T2 " + Environment.NewLine;
            // Only records still open, with no ema_dat_out, are returned.
            sqlCommand += " WHERE ema_dat_out IS NULL " + Environment.NewLine;
            sqlCommand += " ORDER BY emp_id, ema_dat_in" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@EMP_ID", System.Data.DbType.Int32, empId);
            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new EmployeeActivity_Table(dt);
        }


        /// <summary>
        /// The latest record with EMA_STATUS equal to Provisional.
        /// </summary>
        public static EmployeeActivity_Table GetLastPresenceProvisionalForEmployee(int empId, ConnectionFlavorBase cnxObject = null, bool employeeAttendanceAnalysis = false)
        {
            return GetLastPresenceForEmployee(empId, cnxObject, employeeAttendanceAnalysis, activityStatus: ActivityRecordStatus.Provisional);
        }

        /// <summary>
        /// The latest record whose status is anything other than Error.
        /// </summary>
        public static EmployeeActivity_Table GetLastPresenceValidForEmployee(int empId, ConnectionFlavorBase cnxObject = null, bool employeeAttendanceAnalysis = false)
        {
            return GetLastPresenceForEmployee(empId, cnxObject, employeeAttendanceAnalysis, statusNotInError: true);
        }
        /// <summary>
        /// Returns at most one row: the record with the latest EMA_DAT_IN that passes the optional
        /// filters.
        /// </summary>
        public static EmployeeActivity_Table GetLastPresenceForEmployee(int empId, ConnectionFlavorBase cnxObject = null, bool employeeAttendanceAnalysis = false, ActivityRecordStatus? activityStatus = null, bool statusNotInError = false)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            Log.WriteLog(LogEventType.INFORMATION, "Load last presence for employee with id=" + empId);
            SP_DataTable dt = null;
            string sqlCommand = "";
            
            sqlCommand += "SET DATEFORMAT dmy" + Environment.NewLine;
            sqlCommand += "SELECT TOP 1 * " + Environment.NewLine;
            sqlCommand += "FROM EMA_EMPLOYEE_ACTIVITY " + Environment.NewLine;
            sqlCommand += "WHERE EMP_ID=@EMP_ID"+ Environment.NewLine;
            // An explicit activityStatus adds an equality filter. It also stops the
            // statusNotInError branch below from adding its own clause, so statusNotInError is
            // ignored in that case.
            if (activityStatus != null)
            { 
                sqlCommand += " AND EMA_STATUS = @EMA_STATUS " + Environment.NewLine;
            }
            if (statusNotInError)
            {
                // When no status is given, @EMA_STATUS is reused with the value Error, turning the
                // filter into an exclusion. For example, statusNotInError = true with a null
                // activityStatus gives "AND EMA_STATUS != @EMA_STATUS" bound to Error.
                if (activityStatus == null)
                {
                    activityStatus = ActivityRecordStatus.Error;
                    sqlCommand = sqlCommand + " AND EMA_STATUS != @EMA_STATUS " + Environment.NewLine;
                }
            }
            if (employeeAttendanceAnalysis)
            { 
                sqlCommand = sqlCommand + " AND EMA_STATE IN (2, 25) " + Environment.NewLine;
            }
            sqlCommand += " ORDER BY EMA_DAT_IN DESC" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(sqlCommand);
            
            cnxObject.AddIntParameter(cmd, "@EMP_ID", empId);
            // The parameter is added only when one of the two status clauses was written, because
            // both clauses depend on the same condition, a non-null activityStatus.
            if (activityStatus != null)
            {
                cnxObject.AddIntParameter(cmd, "@EMA_STATUS", (int)activityStatus);
            }
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

            return new EmployeeActivity_Table(dt);
        }

        /// <summary>
        /// A record is returned when its check-in or its check-out falls within [startDate,
        /// endDate], bounds included. For a range from 08:00 to 12:00, a record from 07:00 to 13:00
        /// matches neither test and is not returned. An open record matches only through its
        /// check-in.
        /// </summary>
        public static EmployeeActivity_Table GetEmployeeActivity(int empId, DateTime startDate, DateTime endDate)
        {
            string sqlCommand = "";
            sqlCommand = sqlCommand + "SET DATEFORMAT dmy" + Environment.NewLine;
            sqlCommand = sqlCommand + "SELECT * " + Environment.NewLine;
            sqlCommand = sqlCommand + "FROM EMA_EMPLOYEE_ACTIVITY " + Environment.NewLine;
            sqlCommand = sqlCommand + "WHERE EMP_ID=@EMP_ID AND ((EMA_DAT_IN>=@START_DATE AND EMA_DAT_IN<=@END_DATE) OR (EMA_DAT_OUT>=@START_DATE AND EMA_DAT_OUT<=@END_DATE))" + Environment.NewLine;
            sqlCommand = sqlCommand + " ORDER BY EMA_DAT_IN " + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@EMP_ID", empId);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@START_DATE", startDate);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@END_DATE", endDate);

            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            // Makes ema_id writable in the returned rows. Assigning a value to a read-only
            // DataColumn throws.
            dt.Columns["ema_id"].ReadOnly = false;

            return new EmployeeActivity_Table(dt);
        }

        /// <summary>
        /// Only records lying wholly inside the range are returned. An open record has a NULL
        /// EMA_DAT_OUT, so the &lt;= test is not true for it and the record is left out.
        /// </summary>
        public static EmployeeActivity_Table GetAllEmployeeActivity(DateTime startDate, DateTime endDate)
        {
            string sqlCommand = "";
            sqlCommand = sqlCommand + "SET DATEFORMAT dmy" + Environment.NewLine;
            sqlCommand = sqlCommand + "SELECT * " + Environment.NewLine;
            sqlCommand = sqlCommand + "FROM EMA_EMPLOYEE_ACTIVITY " + Environment.NewLine;
            sqlCommand = sqlCommand + "WHERE EMA_DAT_IN>=@START_DATE AND EMA_DAT_OUT<=@END_DATE" + Environment.NewLine;
            sqlCommand = sqlCommand + " ORDER BY EMA_DAT_IN" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@START_DATE", startDate);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@END_DATE", endDate);

            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            dt.Columns["ema_id"].ReadOnly = false;

            return new EmployeeActivity_Table(dt);
        }


        /// <summary>
        /// Fills the given table from the stored procedure EMA_SP_SEL, which also replaces
        /// dataAdapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("EMA_SP_SEL", ref dataAdapter));
        }


        /// <summary>
        /// Saves through the adapter stored by the most recent read from this class, as the class
        /// summary describes.
        /// </summary>
        public static void Save(EmployeeActivity_Table tblEmployeeActivity)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblEmployeeActivity);
        }

        /// <summary>
        /// Returns false when the employee already has a record with EMA_STATUS 0 or 3 and
        /// EMA_STATE 2. Otherwise it returns true.
        /// </summary>
        public static bool CanCheckIn(int empId, DateTime? startDate = null, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            bool bReturn = true;

            string sqlCommand = "";
            sqlCommand = sqlCommand + "SELECT COUNT(*)" + Environment.NewLine;
            sqlCommand = sqlCommand + "FROM EMA_EMPLOYEE_ACTIVITY" + Environment.NewLine;
            sqlCommand = sqlCommand + "WHERE EMP_ID=@EMP_ID AND EMA_STATUS IN (0, 3) AND EMA_STATE=2" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(sqlCommand);
            cnxObject.AddIntParameter(cmd, "@EMP_ID", empId);
            // A count above zero blocks the check-in.
            if (cnxObject.ExecDbCommandScalar(cmd, true).ToInt32(0) > 0)
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Inserts a new provisional record for the employee and returns false only when attendance
        /// analysis is on and CanCheckIn refuses.
        /// </summary>
        public static bool CheckInEmployee(int empId, DateTime? startDate = null, ConnectionFlavorBase cnxObject = null, bool employeeAttendanceAnalysis = false, int userIdc = -1, InformationSourceType activityType = InformationSourceType.Manual)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            bool bReturn = true;
            DbCommand cmd;
            if (employeeAttendanceAnalysis)
            {
                bReturn = CanCheckIn(empId, startDate, cnxObject);
            }
            // A non-positive userIdc falls back to the current user's ID. If that is not positive
            // either, USR_IDC is written as NULL.
            if (userIdc <= 0 && CurrentUser.ID > 0)
            {
                userIdc = CurrentUser.ID;
            }
            if (bReturn)
            {
                string sqlCommand = string.Empty;
                sqlCommand = sqlCommand + "SET DATEFORMAT dmy" + Environment.NewLine;
                sqlCommand = sqlCommand + "INSERT EMA_EMPLOYEE_ACTIVITY (EMP_ID, EMA_STATUS, EMA_DAT_IN, DATC, EMA_IN_MANUAL, USR_IDC)" + Environment.NewLine;
                // Without a startDate, EMA_DAT_IN takes the database server's GETDATE(), not the
                // client clock. DATC always uses the server time.
                if (startDate != null)
                {
                    sqlCommand = sqlCommand + "VALUES (@EMP_ID, @EMA_STATUS, @START_DATE, GETDATE(), @EMA_IN_MANUAL, @USR_IDC)" + Environment.NewLine;
                }
                else
                {
                    sqlCommand = sqlCommand + "VALUES (@EMP_ID, @EMA_STATUS, GETDATE(), GETDATE(), @EMA_IN_MANUAL, @USR_IDC)" + Environment.NewLine;
                }
                // The same condition decides whether @START_DATE appears in the SQL and whether it
                // is bound, so the two always match.
                cmd = cnxObject.GetCommand(sqlCommand);
                if (startDate != null)
                {
                    cnxObject.AddDateTimeParameter(cmd, "@START_DATE", startDate.Value);
                }
                cnxObject.AddIntParameter(cmd, "@EMP_ID", empId);
                // New check-ins always start as Provisional. CheckOutEmployee later sets that
                // status to Ok.
                cnxObject.AddIntParameter(cmd, "@EMA_STATUS", (int)ActivityRecordStatus.Provisional);
                cnxObject.AddIntParameter(cmd, "@EMA_IN_MANUAL", (int)activityType);
                cnxObject.AddParameter(cmd, "@USR_IDC", System.Data.DbType.Int32, userIdc>0? (object)userIdc : DBNull.Value);
                cnxObject.ExecDbCommandNonQuery(cmd, true);
            }
            else
            {
                Log.WriteLog(LogEventType.INFORMATION, "This employee has already a current activity period", "Should be resolved manually.");
            }
            return bReturn;
        }

        /// <summary>
        /// Closes the employee's open record and current operation, and returns true after the
        /// save. Any exception is logged and makes it return false.
        /// </summary>
        public static bool CheckOutEmployee(int empId, DateTime? endDate = null, EmployeeActivity_Table employeeActivityTable = null, ConnectionFlavorBase cnxObject = null, int? userIdc = null, InformationSourceType activityType = InformationSourceType.Manual, bool employeeAttendanceAnalysis = false)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            bool silentMode = false;
            try
            {
                if (employeeActivityTable == null)
                {
                    // When no table is passed, the provisional record is loaded through this
                    // factory. That also points dataAdapter at that query's adapter.
                    employeeActivityTable = EmployeeActivity_Factory.GetLastPresenceProvisionalForEmployee(empId, cnxObject, employeeAttendanceAnalysis);
                }
                // A missing or non-positive userIdc is replaced by the current user's ID when that
                // is positive. Otherwise it becomes null, so the user columns are left empty.
                if (userIdc.ToInt32(0 ) <= 0 && CurrentUser.ID > 0)
                {
                    userIdc = CurrentUser.ID;
                }
                else if (userIdc.ToInt32(0) <= 0)
                {
                    userIdc = null;
                }
                // Both the activity table and the operation table are added to the same
                // SP_Database so that one Save call writes them both.
                using(SP_Database db = new SP_Database())
                {
                    db.Add(employeeActivityTable);

                    // When no provisional record was found, a new row is added with status Error
                    // for a check-out that had no check-in. That row gets a check-out time but no
                    // EMA_DAT_IN.
                    if (employeeActivityTable.Count <= 0)
                    {
                        EmployeeActivity_Row r = new EmployeeActivity_Row(employeeActivityTable.GetTable());
                        employeeActivityTable.NewRow(r);
                        r.USR_IDC = userIdc;
                        r.EMP_ID = empId;
    
                        r.USR_IDM = userIdc;
                        r.EMA_STATUS = ActivityRecordStatus.Error;
                        r.DATC = DateTime.Now;
                    }
                    else
                    {
                        // With an existing record, only the first row is closed, which is the
                        // latest one returned by the TOP 1 query.
                        employeeActivityTable[0].EMA_STATUS = ActivityRecordStatus.Ok;
                    }
                    if (endDate != null)
                    {
                        employeeActivityTable[0].EMA_DAT_OUT = endDate.Value;
                    }
                    else
                    {
                        employeeActivityTable[0].EMA_DAT_OUT = DateTime.Now;
                    }

                    employeeActivityTable[0].EMA_OUT_MANUAL = (int)activityType;
                    employeeActivityTable[0].DATM = DateTime.Now;
                    employeeActivityTable[0].USR_IDM = userIdc;
                    // If TMP_IND_MAKE_DUR is listed in BradavanColumns, it is removed for this
                    // save. The finally block adds it back, even after an exception, so the
                    // caller's table keeps the entry.
                    if (employeeActivityTable.BradavanColumns.Contains("TMP_IND_MAKE_DUR"))
                    {
                        silentMode = true;
                        employeeActivityTable.BradavanColumns.Remove("TMP_IND_MAKE_DUR");
                    }
                    var operTable = Operation_Factory.GetLastCurrentOperationForEmployee(empId, cnxObject);
                    // The operation's end time is taken separately from the record's EMA_DAT_OUT,
                    // so the two timestamps can differ slightly.
                    DateTime dateNow = DateTime.Now;
                    Operation_Row currentOperRow = null;
                    if (operTable != null)
                    {
                        if (operTable.Any())
                        {
                            db.Add(operTable);
                            currentOperRow = operTable.First();
                            currentOperRow.OPE_VAL = true;
                            currentOperRow.OPE_DAT_END = dateNow;
                            // The duration is whole seconds from the operation's start to dateNow.
                            // For example, a start at 08:00:00 and an end at 08:30:15 give 1815.
                            currentOperRow.OPE_DUR = (int)(dateNow - currentOperRow.OPE_DAT_STA.ToDateTime()).TotalSeconds;
                        }
                    }
                    db.Save();
                }
                return true;
            }
            catch (Exception ex) { Log.WriteLog(ex); return false; }
            finally
            {
                if (silentMode)
                {
                    employeeActivityTable.BradavanColumns.Add("TMP_IND_MAKE_DUR");
                }
            }
        }

     
        /// <summary>
        /// Returns durations in seconds for the employee's latest record and for today, or null
        /// when both flags are false, when no row is read, or when any exception occurs, because
        /// the catch block swallows it.
        /// </summary>
        public static EmployeeActivityInfo GetActivityInfo(int empId, bool getLastAttendanceDur = true, bool getTodayAttendanceDur =  true)
        {
            DbDataReader dr = null;
            EmployeeActivityInfo eai = null;
            try
            {
                // sqlCommand starts as null. C# concatenation treats null as an empty string, so
                // the first += just begins the text.
                string sqlCommand = null;
                if (getLastAttendanceDur)
                {
                    sqlCommand +=  "SET DATEFORMAT dmy" + Environment.NewLine;
                    // Each branch tags its row with a literal in START_DATE so the reader loop can
                    // tell them apart. An open latest record is measured up to the current server
                    // time.
                    sqlCommand +=  "SELECT * FROM (SELECT TOP 1 'Last' as START_DATE, EMA_DAT_OUT as END_DATE, DATEDIFF(SECOND, EMA_DAT_IN, COALESCE(EMA_DAT_OUT, GETDATE())) AS DUR"+ Environment.NewLine;
                    sqlCommand +=  "FROM EMA_EMPLOYEE_ACTIVITY "+ Environment.NewLine;
                    sqlCommand +=  "WHERE EMP_ID=@EMP_ID "+ Environment.NewLine;
                    sqlCommand +=  "ORDER BY EMA_DAT_IN DESC) LastAttendance" + Environment.NewLine;
                }
                if (getTodayAttendanceDur)
                {
                    if (!string.IsNullOrWhiteSpace(sqlCommand))
                    {
                        // UNION is added only when the Last query is already present, joining the
                        // two result rows into one result set.
                        sqlCommand +=  "UNION" + Environment.NewLine;
                        
                    }
                    // An aggregate without GROUP BY always returns one row, so the Today branch
                    // yields a row even when no record overlaps the day, with DUR set to NULL.
                    sqlCommand +="SELECT 'Today' AS START_DATE, GETDATE() AS END_DATE, SUM(DURAT_HUMAN) AS DUR " + Environment.NewLine;
                    sqlCommand +="FROM " + Environment.NewLine;
                    sqlCommand +="(" + Environment.NewLine;
                    sqlCommand +="	SELECT" + Environment.NewLine;
                    sqlCommand +="	CASE " + Environment.NewLine;
                    // Each case clips a record to the day window. For example, a record from
                    // yesterday 22:00 to today 06:00 falls into the second case and counts the
                    // seconds from midnight to 06:00, which is 21600.
                    sqlCommand +="		WHEN EMA_DAT_IN < @BEGIN_DAT AND (EMA_DAT_OUT > @END_DAT OR EMA_DAT_OUT IS NULL) THEN DATEDIFF(SECOND,@BEGIN_DAT,@END_DAT)" + Environment.NewLine;
                    sqlCommand +="		WHEN EMA_DAT_IN < @BEGIN_DAT AND EMA_DAT_OUT <= @END_DAT THEN DATEDIFF(SECOND,@BEGIN_DAT,EMA_DAT_OUT)" + Environment.NewLine;
                    sqlCommand +="		WHEN EMA_DAT_IN >= @BEGIN_DAT AND (EMA_DAT_OUT > @END_DAT OR EMA_DAT_OUT IS NULL) THEN DATEDIFF(SECOND,EMA_DAT_IN,@END_DAT)" + Environment.NewLine;
                    sqlCommand +="		WHEN EMA_DAT_IN >= @BEGIN_DAT AND EMA_DAT_OUT <= @END_DAT THEN Coalesce(DATEDIFF(SECOND,EMA_DAT_IN,EMA_DAT_OUT), DATEDIFF(SECOND, EMA_DAT_IN,GETDATE()))" + Environment.NewLine;
                    sqlCommand +=" END AS DURAT_HUMAN" + Environment.NewLine;
                    sqlCommand +="	FROM EMA_EMPLOYEE_ACTIVITY" + Environment.NewLine;
                    // The WHERE clause keeps records that overlap the day, including open ones
                    // that began before the day ended.
                    sqlCommand +="	WHERE EMA_DAT_IN<=@END_DAT AND (EMA_DAT_OUT>=@BEGIN_DAT OR EMA_DAT_OUT IS NULL )" + Environment.NewLine;
                    sqlCommand +="	AND EMP_ID=@EMP_ID" + Environment.NewLine;
                    sqlCommand +=") HumanAttendance" + Environment.NewLine;
                }
                if (!string.IsNullOrWhiteSpace(sqlCommand))
                {
                    DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "@EMP_ID", empId);
                    
                    if (getTodayAttendanceDur)
                    {
                        ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@BEGIN_DAT", DateTime.Today);
                        // The window runs from midnight today to 23:59:59 today.
                        ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@END_DAT", DateTime.Today.AddDays(1).AddSeconds(-1));
                    }
                    dr = ConnexionManager.PlmMain.GetReader(cmd);
                    
                    while (dr.Read())
                    {
                        // The result object is created only once a row is read, which is why the
                        // method returns null when the query yields no rows.
                        if (eai == null)
                        {
                            eai = new EmployeeActivityInfo()
                            { EmpId = empId  };
                        }
                        string s = dr["START_DATE"].ToTrim();
                        int d = dr["DUR"].ToInt32(0);
                        if (s == "Today")
                        {
                            eai.TodayAttendanceDuration= d;
                        }
                        else if (s == "Last")
                        {
                            eai.LastAttendanceDuration = d;
                        }
                    }
                }
            }
            catch { }
            finally
            {
                if (dr != null)
                {
                    // The reader is disposed even when an exception was swallowed above.
                    dr.Dispose();
                }
            }
            return eai;
        }

        /// <summary>
        /// Provisional, Error and Validated have their own colors. Every other status, including
        /// Ok, gets AttendanceOk.
        /// </summary>
        public static CalendarEventColorName GetCalendarEventColor(ActivityRecordStatus recordStatus)
        {
            switch (recordStatus)
            {
                case ActivityRecordStatus.Provisional: return CalendarEventColorName.AttendanceProvisional;
                case ActivityRecordStatus.Error: return CalendarEventColorName.AttendanceError;
                case ActivityRecordStatus.Validated: return CalendarEventColorName.AttendanceValidated;
                default: return CalendarEventColorName.AttendanceOk;
            }
        }
    }
}
