/*
 * Reads, counts, deletes and saves employee rows by joining SQL fragments from Employee_SQL into
 * commands, binding parameters and wrapping the filled SP_DataTable in an Employee_Table. Most
 * methods run on ConnexionManager.PlmMain when no connection is given, but GetByIds falls back to
 * ConnexionManager.Default. Every fill that goes through GetSPAll, GetSPById or
 * GetSPTableEtDataAdapter, except the one in GetExpiredApproval, overwrites the shared static
 * adapter, and Save writes through whichever adapter was stored last. A table should therefore be
 * saved right after it was loaded here, with no other load in between. Many readers catch every
 * exception and return null, so a null result can mean either a failure or nothing to query.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace NormeLin.Base.Employee
{
    public static class Employee_Factory
    {
        /// <summary>
        /// Shared by every method and every thread, and replaced on each fill. Save depends on it
        /// still holding the adapter that filled the table being saved, so it is null until the
        /// first load.
        /// </summary>
        static DbDataAdapter da = null;
        public static readonly TimeSpan DispatchingThreshold = TimeSpan.FromMinutes(1);

        /// <summary>
        /// Loads the whole employee table through the connection's generic GetSPAll. There is no
        /// try block, so database errors reach the caller, unlike the badge and company lookups
        /// below.
        /// </summary>
        public static Employee_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // The adapter created for this fill is written back into the shared field through the
            // ref argument.
            return new Employee_Table(cnxObject.GetSPAll(ChampDef.c_Table_Employe, ref da));
        }


        /// <summary>
        /// Single-row lookup on the EMP_ID column through GetSPById. An unknown id gives whatever
        /// table that call returns, and errors are not caught here.
        /// </summary>
        public static Employee_Table GetById(int iIdEmployee, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            return new Employee_Table(cnxObject.GetSPById(ChampDef.c_Table_Employe, Employee.EMP_ID, iIdEmployee, ref da));
        }


        /// <summary>
        /// Returns the employees whose badge number matches, or null when building, binding or
        /// filling the command throws.
        /// </summary>
        public static Employee_Table GetByBadgeNum(string empBadgeNum, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                // The select fragment, then WHERE plus the badge condition, each ending in a
                // newline so that fragments never run together.
                string strSql = Employee_SQL.GetCommand + Environment.NewLine;
                strSql += Employee_SQL.Where + Employee_SQL.ByBadgeNum + Environment.NewLine;
                cmd = cnxObject.GetCommand(strSql);
                // The badge value is bound as a parameter named after the EMP_BADGENUM column
                // rather than being written into the SQL text.
                cnxObject.AddStringParameter(cmd, Employee.EMP_BADGENUM, empBadgeNum);
                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Same badge lookup as GetByBadgeNum, with the mood column and mood source added and a
        /// date filter placed after the badge condition.
        /// </summary>
        public static Employee_Table GetByBadgeNumWithMood(string empBadgeNum, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                string strSql = Employee_SQL.GetCommand + Environment.NewLine;
                // Mood column and mood source fragments go between the base select and the WHERE
                // clause, so their order in the string matters.
                strSql += Employee_SQL.GetMoodCol + Environment.NewLine;
                strSql += Employee_SQL.GetMood + Environment.NewLine;
                strSql += Employee_SQL.Where + Employee_SQL.ByBadgeNum + Environment.NewLine;
                strSql += Employee_SQL.MoodDateFilter;
                cmd = cnxObject.GetCommand(strSql);
                cnxObject.AddStringParameter(cmd, Employee.EMP_BADGENUM, empBadgeNum);
                // DateTime.Today is midnight of the local current day, so the date filter compares
                // against the day and not against the current time of day.
                cnxObject.AddDateTimeParameter(cmd, CommonConst.Col_Date, DateTime.Today);
                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Employees of one company, bound as an explicit Int32 parameter. Any exception becomes a
        /// null result.
        /// </summary>
        public static Employee_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                string strSql = "";
                strSql += Employee_SQL.GetCommand + Environment.NewLine;
                strSql += Employee_SQL.Where + Employee_SQL.ByCpyId + Environment.NewLine;
                cmd = cnxObject.GetCommand(strSql);
                cnxObject.AddParameter(cmd, Employee_SQL.PAR_CPY_ID, DbType.Int32, cpyId);
                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Builds an optional filter. A company, function or user id that is null, zero or negative
        /// adds no condition, and the flags add the date and head-chef conditions. With no filter
        /// at all, every row from the base select is returned.
        /// </summary>
        public static Employee_Table GetEmployees(int? cpyId, int? userId, int? empFunc, EmployeeFilter empFilter, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            // When no condition applies, the command is just the base select.
            string strSql = $"{Employee_SQL.GetCommand}{Environment.NewLine}";

            try
            {
                string filter = "";
                // The company branch puts WHERE on strSql itself and its condition into filter, so
                // filter is no longer empty and every later condition is prefixed with And.
                if (cpyId.HasValue && cpyId.Value > 0)
                {
                    strSql += $"{Employee_SQL.Where}{Environment.NewLine}";
                    filter += $"{Employee_SQL.CompanyFilter}{Environment.NewLine}";
                }
                if (empFunc.HasValue && empFunc.Value > 0)
                {
                    // The first condition that applies gets Where and each later one gets And. For
                    // example, cpyId 5, userId 2 and CurrentDate give WHERE CompanyFilter, AND
                    // UserFilter, AND DateFilter.
                    filter += string.IsNullOrEmpty(filter) ? Employee_SQL.Where : Employee_SQL.And;
                    filter += $"{Employee_SQL.FunctionFilter}{Environment.NewLine}";
                }
                if (userId.HasValue && userId.Value > 0)
                {
                    filter += string.IsNullOrEmpty(filter) ? Employee_SQL.Where : Employee_SQL.And;
                    filter += $"{Employee_SQL.UserFilter}{Environment.NewLine}";
                }
                if (empFilter.HasFlag(EmployeeFilter.CurrentDate))
                {
                    filter += string.IsNullOrEmpty(filter) ? Employee_SQL.Where : Employee_SQL.And;
                    filter += $"{Employee_SQL.DateFilter}{Environment.NewLine}";
                }
                // The head-chef condition binds no parameter, so its fragment must not contain a
                // placeholder.
                if (empFilter.HasFlag(EmployeeFilter.IncludeHeadChef))
                {
                    filter += string.IsNullOrEmpty(filter) ? Employee_SQL.Where : Employee_SQL.And;
                    filter += $"{Employee_SQL.HeadChefFilter}{Environment.NewLine}";
                }
                // The parameters below are added under the same tests as the fragments above, so
                // each placeholder in the text gets a value and no extra parameter is bound.
                strSql += filter;

                DbCommand cmd = cnxObject.GetCommand(strSql);

                if (cpyId.HasValue && cpyId > 0)
                    cnxObject.AddIntParameter(cmd, Employee_SQL.PAR_CPY_ID, cpyId);

                if (empFunc.HasValue && empFunc > 0)
                    cnxObject.AddIntParameter(cmd, Employee_SQL.PAR_EMPFUNC, empFunc);

                if (userId.HasValue && userId > 0)
                    cnxObject.AddIntParameter(cmd, Employee_SQL.PAR_USERID, userId);

                // This binds DateTime.Now, with the time of day, whereas GetByBadgeNumWithMood
                // binds DateTime.Today.
                if (empFilter.HasFlag(EmployeeFilter.CurrentDate))
                    cnxObject.AddDateTimeParameter(cmd, Employee_SQL.PAR_TODAY, DateTime.Now);

                da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Employee_Table(tbl);
            }
            catch { return null; }
        }


        /// <summary>
        /// Always runs on PlmMain. It selects all columns from employees joined to users under the
        /// WApp condition, and any failure becomes null.
        /// </summary>
        public static Employee_Table GetAllWithWappInfo()
        {
            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                string strSql = "";
                strSql += Employee_SQL.SelectAllCol + Environment.NewLine;
                strSql += Employee_SQL.FromEmployee + Environment.NewLine;
                strSql += Employee_SQL.InnerJoinUser + Environment.NewLine;
                strSql += Employee_SQL.WhereWApp;
                cmd = ConnexionManager.PlmMain.GetCommand(strSql);
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                // The Unlock column, when the query returns one, is made writable so callers can
                // edit it.
                AddUnlockColumn(tbl);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Loads the WApp employees and fills their company and workstation name lists from the two
        /// lookup tables. Both tables must be non-null and keyed by primary key for Rows.Find.
        /// Database errors are not caught.
        /// </summary>
        public static Employee_Table GetAllWithCompanyAndWorkstationDetails(DataTable companyTable, DataTable wsTable)
        {
            if (companyTable == null)
            {
                throw new ArgumentNullException(nameof(companyTable));
            }

            if (wsTable == null)
            {
                throw new ArgumentNullException(nameof(wsTable));
            }
            
            // Same joins and WApp condition as GetAllWithWappInfo, but it uses the SelectAll
            // fragment instead of SelectAllCol.
            string strSql = "";
            strSql += $"{Employee_SQL.SelectAll}{Environment.NewLine}";
            strSql += $"{Employee_SQL.FromEmployee}{Environment.NewLine}";
            strSql += $"{Employee_SQL.InnerJoinUser}{Environment.NewLine}";
            strSql += $"{Employee_SQL.WhereWApp}{Environment.NewLine}";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            SP_DataTable tbl = null;
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            // The filled columns are read-only, and SetNamListForIdList writes both the id and the
            // name columns. Indexing a column that the query did not return gives null here and
            // throws.
            tbl.Columns[Employee.EMP_COMPANY].ReadOnly = false;
            tbl.Columns[Employee.EMP_WORKSTATIONS].ReadOnly = false;
            tbl.Columns[Employee.EMP_COMPLIST].ReadOnly = false;
            tbl.Columns[Employee.EMP_WSLIST].ReadOnly = false;
            Employee_Table employeeTable = new Employee_Table(tbl);

            // Each row is rebuilt twice: the company ids against COM_NAME, then the workstation
            // ids against WS_NAME.
            foreach (Employee_Row item in employeeTable)
            {
                SetNamListForIdList(item, companyTable, Employee.EMP_COMPANY, Employee.EMP_COMPLIST, Company.COM_NAME);
                SetNamListForIdList(item, wsTable, Employee.EMP_WORKSTATIONS, Employee.EMP_WSLIST, Workstation.WS_NAME);
            }
            // The filled names are accepted as unchanged data, so a later Save does not send them
            // as row updates.
            employeeTable.AcceptChanges();
            return employeeTable;
        }


        /// <summary>
        /// Parses a comma-separated id column into distinct ints, keeping first-seen order. For
        /// example, "5,2,5,x" gives [5, 2]. A null string gives an empty array.
        /// </summary>
        public static int[] GetIdList(Employee_Row row, string columnName)
        {
            List<int> idList = new List<int>();
            string idListString = row[columnName].ToStringValue();
            if (idListString != null)
            {
                // Split always returns at least one element, so an empty string yields a single
                // piece that fails to parse.
                string[] itemNames = idListString.Split(',');
                if (itemNames != null && itemNames.Length > 0)
                {
                    for (int i = 0; i < itemNames.Length; ++i)
                    {
                        // int.TryParse with default styles accepts surrounding whitespace, so " 3"
                        // parses as 3. Non-numeric and overflowing pieces are skipped.
                        if (int.TryParse(itemNames[i], out int itemId))
                        {
                            if (!idList.Contains(itemId))
                                idList.Add(itemId);
                        }
                    }
                }
            }
            return idList.ToArray();
        }


        /// <summary>
        /// Rebuilds both list columns of the row. It reads the comma-separated ids, adds any ids in
        /// addedIdList, and looks up each name in lutTable by primary key. Ids that are unparsable,
        /// duplicated or missing from lutTable are dropped. Output is sorted by id; ids are joined
        /// with ',' and names with ';'. For example, "7,3,7,x" with 3 and 7 present becomes ids "3,7" and names
        /// "Name3;Name7". If no name is found, both columns are left untouched.
        /// </summary>
        public static void SetNamListForIdList(Employee_Row row, DataTable lutTable, string idListColumnName, string namListColumnName, string namColumnName, int[] addedIdList = null, bool initIdList = false)
        {
            // The sorted dictionary makes the rebuilt lists come out in ascending id order,
            // whatever the order of the input.
            SortedDictionary<int, string> dic = new SortedDictionary<int, string>();
            // With initIdList set, the existing id column is ignored and only addedIdList feeds
            // the result.
            if (!initIdList)
            {
                string coIdList = row[idListColumnName].ToStringValue();
                if (coIdList != null)
                {
                    string[] itemNames = coIdList.Split(',');
                    if (itemNames != null && itemNames.Length > 0)
                    {
                        for (int i = 0; i < itemNames.Length; ++i)
                        {
                            if (int.TryParse(itemNames[i], out int itemId))
                            {
                                if (!dic.ContainsKey(itemId))
                                {
                                    // Find needs a primary key on lutTable, otherwise it throws.
                                    // Here the key is passed as the text piece, while the added
                                    // ids below are passed as ints.
                                    DataRow dr = lutTable.Rows.Find(itemNames[i]);
                                    if (dr != null)
                                        dic.Add(itemId, dr[namColumnName].ToString().Trim());
                                }
                            }
                        }
                    }
                }
            }

            // Added ids go through the same duplicate and lookup checks, so an id already in the
            // column or absent from lutTable changes nothing.
            if (addedIdList != null)
            {
                foreach (int itemId in addedIdList)
                {
                    if (!dic.ContainsKey(itemId))
                    {
                        DataRow dr = lutTable.Rows.Find(itemId);
                        if (dr != null)
                            dic.Add(itemId, dr[namColumnName].ToString().Trim());
                    }
                }
            }

            // When every id is dropped, the columns keep their old values, so a row listing only
            // unknown ids is never cleared.
            if (dic.Count > 0)
            {
                string coNameList = string.Empty;
                string coIdList = string.Empty;

                // Separators are added only when the accumulated string is non-empty. A blank
                // first name therefore produces no leading ';'.
                foreach (KeyValuePair<int, string> item in dic)
                {
                    if (coNameList != string.Empty)
                        coNameList += ";";
                    coNameList += item.Value.Trim();

                    if (coIdList != string.Empty)
                        coIdList += ",";
                    coIdList += item.Key.ToString();
                }

                // If every found name is blank after trimming, the name list stays empty and
                // neither column is written.
                if (coNameList != string.Empty)
                {
                    row[namListColumnName] = coNameList;
                    row[idListColumnName] = coIdList;
                }
            }
        }


        /// <summary>
        /// Returns SQL text only and runs nothing. The company id is written straight into the
        /// string as digits, for example 12 becomes "...12".
        /// </summary>
        public static string RequeteByCpyId(int cpyId)
        {
            string strSql = "";
            strSql += $"{Employee_SQL.GetCommand}{Environment.NewLine}";
            strSql += $"{Employee_SQL.Where}{Environment.NewLine}";
            strSql += $"{Employee_SQL.ByCpyId}{cpyId.ToString()}{Environment.NewLine}";

            return strSql;
        }

        /// <summary>
        /// Builds the workstation query text by appending the id digits directly after the
        /// QueryByWs fragment.
        /// </summary>
        public static string GetQueryByWsId(int wsId) => $"{Employee_SQL.QueryByWs}{wsId}";

        /// <summary>
        /// Employees of one workstation on PlmMain. Any exception becomes null.
        /// </summary>
        public static Employee_Table GetByWsId(int wsId)
        {
            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                var strSql = GetQueryByWsId(wsId);
                cmd = ConnexionManager.PlmMain.GetCommand(strSql);
                // The returned SQL string is not used; the command is executed unchanged on the
                // next line.
                ConnexionManager.PlmMain.GetCommandToSQLString(cmd);
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Returns the set of int values from the first column of the rows matching any of the
        /// given workstation ids. It returns null rather than an empty set when no row matches or
        /// anything fails.
        /// </summary>
        public static HashSet<int> GetByWsIds(HashSet<int> wsIds)
        {
            DbCommand cmd;
            SP_DataTable tbl = null;
            // The id list is bound as one list parameter through the MS SQL connection type. If
            // PlmMain is of another type, the cast throws and the method returns null.
            string strSql = Employee_SQL.QueryByWss;
            try
            {
                cmd = ConnexionManager.PlmMain.GetCommand(strSql);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, wsIds, Employee_SQL.P_WSS_ID);
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);

                if (tbl != null && tbl.Rows.Count > 0)
                {
                    // Duplicates in the first column collapse in the HashSet.
                    return new HashSet<int>(tbl.AsEnumerable().Select(dr => dr[0].ToInt32()));
                }
            }
            catch { }
            return null;
        }


        /// <summary>
        /// Company employees, optionally with their mood status over a date range, built from
        /// Employee_SQL fragments plus inline SQL. It binds CpyId, StartDate and EndDate, and any
        /// failure becomes null.
        /// </summary>
        public static Employee_Table GetByCpyIdWithStatus(int cpyId, DateTime startDate, DateTime endDate)
        {
            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;

            // Hard-coded condition that the query always applies, in addition to the
            // CatNotConsultant fragment.
            string where = "WHERE UserJob.Job_CatId <> 3";

            try
            {
                // This tail is appended after all the joins and conditions, so its WHERE and
                // closing parenthesis end the statement.
                string dateFilter = $"{Environment.NewLine}{where}{Environment.NewLine}{Environment.NewLine}";

                // The same MoodStatus check decides both the mood joins below and the extra Status
                // column with its LEFT JOINs, so both parts are added or left out together.
                if (ValvoNia.Base.Param.MoodStatus != MoodStatus.None)
                {
                    var query = new StringBuilder();
                    query.AppendLine(", EmpMood_Item.Mn_Status as Status");
                    query.AppendLine($"FROM [dbo].[{Employee.EMPLOYEE_TABLE}]");
                    query.AppendLine($"LEFT JOIN [dbo].{EmpMood.EMPMOOD_TABLE} ON DATEDIFF(DAY, [Date], @StartDate) <= 0 AND DATEDIFF(DAY, [Date], @EndDate) >= 0");
                    query.AppendLine($" AND Mn_EmpId = [Emp_Id]");
                    query.AppendLine($" LEFT JOIN [dbo].{EmpMood_Item.EMPMOOD_ITEM_TABLE} ON EmpMood_Item.Mn_Id = [EmpMood].Mn_Id");

                    dateFilter += query.ToString();
                }

                // The closing parenthesis is appended whether or not the mood part was added.
                dateFilter += ")";

                var strSql = Employee_SQL.GetByCpyIdWithStatus + Environment.NewLine;
                strSql += $"{Employee_SQL.InnerjJoinCompanyEmployee}{Environment.NewLine}";
                strSql += $"{Employee_SQL.InnerJoinCompany}{Environment.NewLine}";
                strSql += $"{Employee_SQL.InnerJoinUserEmployee}{Environment.NewLine}";
                strSql += $"{Employee_SQL.InnerJoinUserUserjob}{Environment.NewLine}";
                strSql += $"{Employee_SQL.InnerJoinUserjob}{Environment.NewLine}";

                // These mood joins are added only when MoodStatus is not None, like the inline
                // mood tail in dateFilter.
                if (ValvoNia.Base.Param.MoodStatus != MoodStatus.None)
                {
                    strSql += $"{Employee_SQL.InnerJoinEmpEmpMood}{Environment.NewLine}";
                    strSql += $"{Employee_SQL.InnerJoinEmpMoodEmpMoodItem}{Environment.NewLine}";
                }

                strSql += $"{Employee_SQL.WhereWApp}{Environment.NewLine}";
                strSql += $"{Employee_SQL.CatNotConsultant}{Environment.NewLine}";
                strSql += dateFilter;

                // StartDate and EndDate are bound even when MoodStatus is None and the text does
                // not use them.
                cmd = ConnexionManager.PlmMain.GetCommand(strSql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "CpyId", cpyId);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "StartDate", startDate);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "EndDate", endDate);
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Runs the fixed analysis statement with company, employee and date-range parameters on
        /// PlmMain. Any failure becomes null.
        /// </summary>
        public static Employee_Table GetInformationForAnalysis_2(int cpyId, int empId, DateTime startDate, DateTime endDate)
        {
            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                string strSql = Employee_SQL.GetInformationForAnalysis_2;
                cmd = ConnexionManager.PlmMain.GetCommand(strSql);

                ConnexionManager.PlmMain.AddIntParameter(cmd, CommonConst.PAR_CPYID, cpyId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, CommonConst.PAR_EMPID, empId);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, CommonConst.PAR_STARTDATE, startDate);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, CommonConst.PAR_ENDDATE, endDate);
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
                result = new Employee_Table(tbl);
            }
            catch { result = null; }
            return result;
        }


        /// <summary>
        /// Per-project and weekday times for one employee over a date range. Unlike most readers
        /// here, it reports failures to the console and the log before returning null.
        /// </summary>
        public static Employee_Table GetTimesByProjectAndWeekdayForAnalysis(int empId, DateTime startDate, DateTime endDate)
        {
            DbCommand cmd;
            Employee_Table result = null;
            SP_DataTable tbl = null;
            try
            {
                string strSql = Employee_SQL.GetTimesByProjectAndWeekdayForAnalysis;
                cmd = ConnexionManager.PlmMain.GetCommand(strSql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "EmpId", empId);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "StartDate", startDate);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "EndDate", endDate);
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                // Both columns must exist in the result, or the indexer gives null and the method
                // falls into the catch. They are made writable so callers can change them.
                tbl.Columns["NomProjet"].ReadOnly = false;
                tbl.Columns["TimeStamp"].ReadOnly = false;
                result = new Employee_Table(tbl);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception occured while GetTimesByProjectAndWeekdayForAnalysis method. Exception :" + e.Message);
                ValvoNia.Base.Log.WriteLog(e);
                result = null;
            }
            return result;
        }


        /// <summary>
        /// Loads employees by id set on the given connection, or on ConnexionManager.Default when
        /// none is given. A null or empty set returns null without querying.
        /// </summary>
        public static Employee_Table GetByIds(HashSet<int> empIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                if (empIds != null && empIds.Any())
                {
                    // One id is bound as a plain int with the single-id fragment, which works on
                    // any connection type. Two or more need an MS SQL connection for the list
                    // parameter.
                    int? empId = (empIds != null && empIds.Count == 1) ? empIds.First() : (int?)null;
                    string strSql = Employee_SQL.GetCommand;
                    if (empId.HasValue)
                        strSql += Employee_SQL.ByIdSingle;
                    else
                        strSql += Employee_SQL.ByIds;

                    var cmd = cnxObject.GetCommand(strSql);
                    if (empId.HasValue)
                    {
                        cnxObject.AddIntParameter(cmd, CommonConst.PAR_ID, empId.Value);
                    }
                    else if (cnxObject is ConnectionMsSqlBase sqlCnx)
                    {
                        sqlCnx.AddIdListParameter(cmd, empIds, CommonConst.PAR_IDS);
                    }
                    else
                    {
                        // Thrown inside the try, so it is logged and the method returns null
                        // instead of propagating.
                        throw new ArgumentOutOfRangeException("Le type de connection est invalide. Actuellement les serveurs Msql sont supportés.");
                    }
                    SP_DataTable tbl = null;
                    // Only a successful fill reaches the return. Every other path ends at the
                    // final null.
                    da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                    return new Employee_Table(tbl);
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            return null;
        }

        /// <summary>
        /// Fills a caller-supplied table with all employee rows and stores the adapter, so a
        /// following Save can write that table back.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(ChampDef.c_Table_Employe, ref da));
        }

        /// <summary>
        /// Does nothing when the column is absent.
        /// </summary>
        static void AddUnlockColumn(SP_DataTable tbl)
        {
            if (tbl.Columns.Contains("Unlock"))
                tbl.Columns["Unlock"].ReadOnly = false;
        }

        /// <summary>
        /// Deletes every row of the employee table on PlmMain.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(ChampDef.c_Table_Employe);
        }


        /// <summary>
        /// Returns PlmMain's row count for the employee table.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ChampDef.c_Table_Employe);
        }


        /// <summary>
        /// Writes tblEmployee back through the shared adapter. The table should have been loaded by
        /// the most recent fill in this class, because a different query's adapter or a null one is
        /// used as it stands.
        /// </summary>
        public static void Save(Employee_Table tblEmployee)
        {
            ConnexionManager.PlmMain.SaveTable(da, tblEmployee);
        }


        /// <summary>
        /// Returns the rows of the expired-approval command as a DataView, or null when the command
        /// cannot be built.
        /// </summary>
        public static DataView GetExpiredApproval(ConnectionFlavorBase connection = null)
        {
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }

            DbCommand cmdExpiredApps = null;
            string strADS = null;
            SP_DataTable tbl = null;
            
            try
            {
                // Only command creation is guarded. A failure while filling is not caught and
                // reaches the caller.
                cmdExpiredApps = connection.GetCommand(strADS);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, message: "Unable to get GetExpiredApprovalCommand: ");
                return null;
            }

            if (cmdExpiredApps != null)
            {
                // This fill discards the returned adapter, so the shared field is not replaced and
                // Save is unaffected.
                connection.GetSPTableEtDataAdapter(cmdExpiredApps, ref tbl);
                return new DataView(tbl);
            }

            return null;
        }

        /// <summary>
        /// Builds, but does not execute, the account-manager query for one company, limited to
        /// active employees and ordered by name. Execution and disposal are left to the caller, and
        /// null is returned if binding fails.
        /// </summary>
        public static DbCommand GetCommandAccountManagers(int cpyId)
        {
            DbCommand dbCommand = default(DbCommand);
            string strSql = "";
            strSql += $"{Employee_SQL.GetCmdAccManagers}{Environment.NewLine}";
            strSql += $"{Employee_SQL.WhereCpyId}{Environment.NewLine}";
            strSql += $"{Employee_SQL.WhereEmpActiver}{Environment.NewLine}";
            strSql += $"{Employee_SQL.OrderByName}{Environment.NewLine}";

            try
            {
                dbCommand = ConnexionManager.PlmMain.GetCommand(strSql);
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, Employee_SQL.PAR_CPY_ID, cpyId);
                // The active condition is always bound to 1.
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, Employee_SQL.PAR_EMPACTIVE, 1);
                return dbCommand;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, message: "Unable to GetCommandAccountManagers");
                return null;
            }
        }

        /// <summary>
        /// Builds a select over the users table for the given connection without executing it. A
        /// null connection is not replaced by a default, so the call throws inside the try, is
        /// logged, and null is returned.
        /// </summary>
        public static DbCommand GetUsersEmployeesCommand(ConnectionFlavorBase cnx)
        {
            var strSql = $" SELECT *" +
                $" FROM {Users.TABLE_USERS_COL}";

            try
            {
                return cnx.GetCommand(strSql);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, message: "Unable to GetUsersEmployeesCommand");
                return null;
            }
        }
    }
}
