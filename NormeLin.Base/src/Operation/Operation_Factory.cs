/*
 * Builds and runs database reads, deletes and saves for operation records, returning most results
 * as Operation_Table wrappers around an SP_DataTable. Most methods take an optional connection and
 * fall back to ConnexionManager.Default, while some always go through ConnexionManager.PlmMain.
 * Every table-loading method either assigns the shared static _adapter or passes it by ref to the
 * loading call, and Save writes changes back through whichever adapter is held at that moment. A
 * table should therefore be saved before another load replaces the adapter. The operations-plan
 * query text is assembled by GetQueryForOperationsPlan, and its two callers then bind the
 * parameters for the filters they passed.
 */
using static ed;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Jalvavel.Logic.Objects.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Operation
{
    public static class Operation_Factory
    {
        /// <summary>
        /// Shared by all callers of this class. It holds the adapter from the most recent table
        /// load and is the one Save uses, so loading a second table before saving the first makes
        /// Save use the second load's adapter.
        /// </summary>
        private static DbDataAdapter _adapter;
        public static Operation_Table GetAll(ConnectionFlavorBase cnxObject = null)

        {
            // A null connection means the default one; most methods below open with the same
            // fallback.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Operation_Table(cnxObject.GetSPAll(azm(521505) , ref _adapter));
        }

        public static Operation_Table GetById(int idOperation, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Operation_Table(cnxObject.GetSPById(azm(520817) , azm(520784) , idOperation, ref _adapter ));
        }

        public static Operation_Table GetByIds(int[] opeIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;

            string query = "";
            DbCommand cmd = null;

            query = azm(520720);
            cmd = cnxObject.GetCommand(query);
            // The id array is bound as a single list parameter through PlmMain, whichever
            // connection built the command.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(520795), opeIds);
            _adapter = cnxObject.GetSPTableEtDataAdapter(cmd , ref tbl);
            return new Operation_Table(tbl);
        }

        public static Operation_Table GetOperationBasedAttendanceValues(HashSet<int> comIds , HashSet<int> wsIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            string query = "";
            DbCommand cmd = null;

            query = azm(520557);
            cmd = cnxObject.GetCommand(query);

            // Only an MS SQL connection binds the two id sets as list parameters. Any other flavor
            // throws ArgumentOutOfRangeException before the command runs, so no table is loaded
            // and _adapter keeps its previous value.
            if(cnxObject is ConnectionMsSqlBase )
            {

                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, comIds, azm(524042));
                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, wsIds, azm(524051));
            }
            else
             throw new ArgumentOutOfRangeException(azm(523135));

            _adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl, false);
            return new Operation_Table(tbl);

        }
        
        public static Operation_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string queryCommand = azm(523041);
            SP_DataTable emptyDataTable = cnxObject.GetSP(ref _adapter , queryCommand);
            // The named column is made writable so callers can fill in rows of the otherwise empty
            // table before saving it.
            emptyDataTable.Columns[azm(522316)].ReadOnly = false;
            return new Operation_Table(emptyDataTable);
        }
        public static Operation_Table GetOperationsFeedback(int wsId, int empId, DateTime startDate, DateTime endDate,
            int cpyId = -1, bool canEditDur = false, OperationStatus? status = null, bool showCompany = false)
        {
            // The query always runs on PlmMain. canEditDur is used twice: it is formatted into the
            // query text and, after loading, it sets the ReadOnly flag of a named column.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(GetQueryForOperationsPlan(startDate, endDate, empId, wsId, cpyId: cpyId,
                                                                                        canEditDur: canEditDur, status: status ,showCompany: showCompany));

            

            // Dates are bound only when both bounds are real, which is the same hasPeriod test the
            // builder uses. For example, startDate = DateTime.MinValue skips both parameters even
            // if endDate is set.
            if (startDate != DateTime.MinValue && endDate != DateTime.MaxValue)
            {
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, azm(522324), startDate);
                    ConnexionManager.PlmMain.AddDateTimeParameter(cmd, azm(522272), endDate);
            }
            // Each id is bound only when it is positive, the same test the builder uses for its
            // clauses, so -1 and 0 add neither a clause nor a parameter.
            if (wsId > 0) ConnexionManager.PlmMain.AddIntParameter(cmd, azm(522286), wsId);
            if (empId > 0) ConnexionManager.PlmMain.AddIntParameter(cmd, azm(522289), empId);
            if (cpyId > 0) ConnexionManager.PlmMain.AddIntParameter(cmd, azm(522251), cpyId);

            SP_DataTable tbl = null;
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            // The column is locked only if the table exists and contains it. A null table skips
            // this step and is passed to Operation_Table unchanged.
            if (tbl != null)
            {
                if (tbl.Columns.Contains(azm(522271))) tbl.Columns[azm(522271)].ReadOnly = !canEditDur;
            }
            return new Operation_Table(tbl);
        }

        /// <summary>
        /// Runs a one-parameter query for the employee and wraps its rows.
        /// GetLastCurrentOperationForEmployee below follows the same steps with a different query
        /// and parameter name.
        /// </summary>
        public static Operation_Table GetLastOperationForEmployee(int empId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;

            string query = "";
            DbCommand cmd = null;

            query = azm(460541);
            cmd = cnxObject.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, azm(460523), empId);
            _adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Operation_Table(tbl);
        }

        public static Operation_Table GetLastCurrentOperationForEmployee(int empId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;

            string query = "";
            DbCommand cmd = null;

            query = azm(459931);
            cmd = cnxObject.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, azm(459384), empId);
            _adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Operation_Table(tbl);
        }

        

        /// <summary>
        /// Shared leading text for both aggregate queries below. The first query adds a line break
        /// after its body and the second does not.
        /// </summary>
        static string GetQueryPrefix()
        {
            return azm(459768);
        }
        public static SP_DataTable GetAggregateOperationTimeForProductionScheduling(
    HashSet<int> comIds, HashSet<int> dwgIds, HashSet<int> fasIds, HashSet<int> jobIds,
    ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            string query = "";
            DbCommand cmd = null;
            
            query = GetQueryPrefix() + azm(470707) + Environment.NewLine;
            cmd = cnxObject.GetCommand(query);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(467576), comIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(470749), dwgIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(478805), fasIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(478724), jobIds);
            _adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl, false);
            // The seven named columns become a composite primary key, so rows can be looked up
            // with Rows.Find. DataTable throws if the loaded rows repeat a key combination or hold
            // nulls in any key column.
            tbl.PrimaryKey = new System.Data.DataColumn[] { tbl.Columns[azm(479178)], tbl.Columns[azm(479181)],
                tbl.Columns[azm(479138)],tbl.Columns[azm(479162)],tbl.Columns[azm(479076)],tbl.Columns[azm(479093)],
                tbl.Columns[azm(479040)]};

            return tbl;
        }

        /// <summary>
        /// Always runs on PlmMain, takes no connection argument and returns the table without a
        /// primary key, unlike the method above.
        /// </summary>
        public static SP_DataTable GetAggregateOperationTimeForProductionSchedulingByWeek(
            HashSet<int> comIds, HashSet<int> dwgIds, HashSet<int> fasIds, HashSet<int> jobIds, DateTime startDate, DateTime endDate)
        {
            SP_DataTable tbl = null;
            string query = "";
            DbCommand cmd = null;

            query = GetQueryPrefix() + azm(478268);
            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(479026), fasIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(478316), jobIds);
            ConnexionManager.PlmMain.AddDateParameter(cmd, azm(478334), startDate);
            ConnexionManager.PlmMain.AddDateParameter(cmd, azm(478295), endDate);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(478254), dwgIds);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, azm(486555), comIds);
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false);

            return tbl;
        }
        /// <summary>
        /// Returns a data reader instead of a table, so _adapter is left unchanged and a later Save
        /// still uses the adapter from the previous load. Date and id parameters are bound with
        /// explicit DbType values.
        /// </summary>
        public static DbDataReader GetReaderForOperationsPlan(DateTime startDate, DateTime endDate, int employeeId = -1, int projectId = -1
            , int contractId = -1)
        {
            // cpyId, status and showCompany keep their defaults here. contractId is passed to
            // the query builder and bound below when it is not -1.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(GetQueryForOperationsPlan(startDate, endDate,
                                                                                            employeeId: employeeId, projectId: projectId, contractId: contractId));

            if (startDate != DateTime.MinValue && endDate != DateTime.MaxValue)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, azm(486368), System.Data.DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(cmd, azm(486380), System.Data.DbType.DateTime, endDate);
            }
            if (employeeId != -1) ConnexionManager.PlmMain.AddParameter(cmd, azm(486338), System.Data.DbType.Int32, employeeId);
            if (projectId != -1) ConnexionManager.PlmMain.AddParameter(cmd, azm(486346), System.Data.DbType.Int32, projectId);
            if (contractId != -1) ConnexionManager.PlmMain.AddParameter(cmd, azm(486354), System.Data.DbType.Int32, contractId);

            return ConnexionManager.PlmMain.GetReader(cmd);
        }
        /// <summary>
        /// Concatenates fixed query lines, each ending in Environment.NewLine, and inserts optional
        /// pieces according to the flags and ids.
        /// </summary>
        public static string GetQueryForOperationsPlan(DateTime startDate, DateTime endDate, int employeeId = -1,
            int workstationId = -1, int projectId = -1, int contractId = -1, int cpyId = -1, bool canEditDur = false
            , OperationStatus? status = null , bool showCompany = false)
        {
            string query = "";
            query += azm(485575) + Environment.NewLine;
            query += azm(485754) + Environment.NewLine;
            query += azm(485617) + Environment.NewLine;
            query += azm(485580) + Environment.NewLine;
            query += azm(485821) + Environment.NewLine;
            query += azm(485505) + Environment.NewLine;
            query += azm(485776) + Environment.NewLine;
            query += azm(485552) + Environment.NewLine;
            query += azm(485383) + Environment.NewLine;
            query += azm(485397) + Environment.NewLine;
            query += azm(485868) + Environment.NewLine;
            query += azm(486281) + Environment.NewLine;
            query += azm(485527) + Environment.NewLine;
            query += azm(485732) + Environment.NewLine;
            query += azm(489148) + Environment.NewLine;
            query += azm(485469) + Environment.NewLine;
            query += azm(485850) + Environment.NewLine;
            query += azm(485455) + Environment.NewLine;
            query += azm(485424) + Environment.NewLine;
            query += azm(485538) + Environment.NewLine;
            query += azm(485806) + Environment.NewLine;
            query += azm(485482) + Environment.NewLine;
            query += azm(485831) + Environment.NewLine;
            // showCompany adds this extra line and, further down, two more pieces after the
            // contract choice.
            if (showCompany) query += azm(489107) + Environment.NewLine;
            query += azm(489066) + Environment.NewLine;

            // canEditDur is written into the text as the literal 1 or 0, not as a bound parameter.
            query += string.Format(azm(489412), canEditDur ? 1 : 0) + Environment.NewLine;
            query += azm(489034) + Environment.NewLine;
            query += azm(488969) + Environment.NewLine;
            // Exactly one of two lines is added here: one when contractId is positive, the other
            // in every other case.
            if (contractId > 0) query += azm(489055) + Environment.NewLine;
            else query += azm(489378) + Environment.NewLine;
            if (cpyId > 0) query += azm(489361) + Environment.NewLine;
            if (showCompany)
            {
                // The piece added for a positive cpyId is also needed by showCompany, and this
                // check stops it from being added twice. For example, cpyId = 5 with showCompany
                // adds it once above, while cpyId = -1 with showCompany adds it here.
                if (cpyId <= 0) query += azm(489361) + Environment.NewLine;
                query += azm(489249) + Environment.NewLine;
            }

            bool hasPeriod = startDate != DateTime.MinValue && endDate != DateTime.MaxValue;
            // The opening filter piece is added once, and only when at least one filter is active.
            // Example: startDate = DateTime.MinValue and employeeId = 7 gives hasPeriod false, so
            // the block holds the opening piece plus the employee line.
            if (hasPeriod || employeeId > 0 || workstationId > 0 || projectId > 0 || contractId > 0 || cpyId > 0 || status != null)
            {
                query += azm(488685) + Environment.NewLine;
                if (hasPeriod)
                {
                    query += azm(488693) + Environment.NewLine;
                    query += azm(488697) + Environment.NewLine;
                    query += azm(488577) + Environment.NewLine;
                }
                if (employeeId > 0) query += azm(488581) + Environment.NewLine;
                if (workstationId > 0) query += azm(488544) + Environment.NewLine;
                if (projectId > 0) query += azm(488569) + Environment.NewLine;
                if (contractId > 0) query += azm(488541) + Environment.NewLine;
                if (cpyId > 0) query += azm(488930) + Environment.NewLine;
                // The status is embedded in the text as the integer value of its enum member.
                if (status != null) query += string.Format(azm(491516), (int)status.Value) + Environment.NewLine;
            }
            // The two closing lines are appended whether or not any filter was added.
            query = query + azm(490516) + Environment.NewLine;
            query = query + azm(490958) + Environment.NewLine;
            return query;
        }
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll(azm(490026));
        }

        public static int DeleteByIds(int[] opeIds)
        {
            // Always uses PlmMain and returns the integer that its DeleteByIds reports.
            return ConnexionManager.PlmMain.DeleteByIds(azm(489985), azm(558833), opeIds);
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Returns the row count reported for the named table by the chosen connection.
            return cnxObject.GetRowCount(azm(558840));
        }

        public static void Save(Operation_Table tblOperation, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Writes changes in tblOperation through the shared _adapter. It must therefore follow
            // the load that produced this table, with no other table load in between.
            cnxObject.SaveTable(_adapter, tblOperation);
        }
        public static Operation_Table GetNotValidatedForEmployee(int empId, ConnectionFlavorBase cnxObject = null)
        {
            // Unlike most methods, a null connection falls back to PlmMain rather than Default.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            string queryCommand = azm(558756);
            return new Operation_Table(cnxObject.GetSP(ref _adapter, queryCommand, azm(558265), empId));
        }
        public static int GetOperationDayDuration(int empId, int wsId, DateTime day, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string afterWhere = null;
            // The extra condition is added only for a positive wsId, but the wsId parameter is
            // bound in every case. With wsId = 0, afterWhere stays null and concatenation treats
            // it as empty, so only the two fixed pieces form the query.
            if (wsId > 0) afterWhere = azm(558223);
            string query = azm(558203) + afterWhere + azm(558493);
            DbCommand cmd = cnxObject.GetCommand(query);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, azm(557751), day);
            ConnexionManager.PlmMain.AddIntParameter(cmd, azm(557757), empId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, azm(557701), wsId);
            // The command is run directly with ExecuteScalar and the single value is converted
            // with ToInt32; _adapter is not touched.
            object result = cmd.ExecuteScalar();
            return result.ToInt32();
        }
    }
}
