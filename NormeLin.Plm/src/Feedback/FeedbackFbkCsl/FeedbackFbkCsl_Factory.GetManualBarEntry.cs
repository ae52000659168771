/*
 * Builds and runs SQL for workstation activity: manual bar entries for one company and mon id,
 * minutes per machine state inside a time window, and bar rows tied to items at a chosen project
 * level. Each query is assembled as text, then given its values as named parameters through
 * ConnexionManager.PlmMain. Table methods fill an SP_DataTable and assign the adapter to the class
 * field dataAdapter, while reader methods return an open reader. GetDetailsForWSPlan and
 * GetReaderForWSPlanForGroup both take their SQL from GetQueryForWorkstationPlanForGroup, so the
 * parameter names used there (DTST, DTEND, ICP, IWS, IFAB) must stay in step with those callers.
 */
using System;
using NormeLin;
using ValvoNia;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        /// <summary>
        /// GetManualBarEntry
        /// </summary>
        public static bool GetManualBarEntry(ref FeedbackFbkCsl_Table fccTable, int cpyId, int monId)
        {
            // The table held by fccTable is filled in place, and its row count before the query is
            // the baseline for the return value.
            SP_DataTable base_table = fccTable.GetTable();
            try
            {
                int OldCount = base_table.Rows.Count;
                // Each row is one manual bar entry with its workstation, a load machine type
                // reached through machineTypePath, the item and the summed bar time; IsLoad falls
                // back to false when no load machine type matches, so that column is never null.
                string req = "SELECT loadMachineTypes.equIdLoad AS MachineState,workstation.wsId AS Ws_Id,workstation.wsShortName AS Ws_Name,loadMachineTypes.mtpShortName AS MachineType,";
                req += "manualBarEntry.mbrId AS Entry_Id,manualBarEntry.mbrNStart AS [From],manualBarEntry.mbrNEnd AS [To],";
                req += "totalManualBarEntry.mbrTotalDurationSec AS Time,item.itemFabId AS Item_Id,item.itemName AS Item_Name,";
                req += "manualBarEntry.mbrFormula AS Formula,manualBarEntry.mbrThickness AS Thickness,manualBarEntry.mbrQuantity AS Quantity,";
                req += "manualBarEntry.mbrImpdStockOrFabricId AS StockId,manualBarEntry.mbrAutoNumber AS AutoNumber,manualBarEntry.mbrFFIID AS Ffi_Id,";
                req += "ISNULL(loadMachineTypes.mtpIsLoad,CAST (0 AS BIT)) AS IsLoad,loadMachineTypes.mptPath AS MachinePath ";
                req += "FROM manualBarEntry";
                req += "\r\nLEFT JOIN workstation ON manualBarEntry.mbrWsId = workstation.wsId";
                req += " LEFT JOIN machine ON workstation.wsEquId = machine.equId";
                // The machine's own type is matched as the path's end operation and the type
                // reported is the start operation, so a machine whose type ends several paths
                // yields one row per path through this LEFT JOIN.
                req += " LEFT JOIN (SELECT machine.equId AS equIdLoad,machineType.mtpIsLoad AS mtpIsLoad,machineType.mtpShortName,machineTypePath.mptPath AS mptPath FROM machine";
                req += " INNER JOIN machineTypePath ON machineTypePath.mptMtpIdEndOperation = machine.equMtpId";
                req += " INNER JOIN machineType ON machineType.mtpId = machineTypePath.mptMtpIdStartOperation)";
                req += " AS loadMachineTypes ON loadMachineTypes.equIdLoad = machine.equId";
                req += "\r\nLEFT JOIN (SELECT item.itemId AS itemFabId,item.itemName AS itemName FROM item";
                req += " INNER JOIN itemType ON itemType.itmId = item.itemItmId) AS item ON item.itemFabId = fabrication.fabId";
                // Time is the sum in seconds of end minus start of every bar in the accumulator
                // rows of one operation, matched to the entry's mbrFFIID; bars of 120 s and 30 s
                // give 150, and an entry with no bars gets null.
                req += "\r\nLEFT JOIN (SELECT mbrTotalDurationResult.fba_mbrOperationId AS operationId,SUM(duration) AS mbrTotalDurationSec FROM (SELECT DATEDIFF(SECOND,bar.barStart,bar.barEnd) AS duration,fbaccumulator.fba_mbrOperationId FROM fbaccumulator";
                req += " INNER JOIN bar ON bar.barId = fbaccumulator.fba_mptMachineSectionBarId) AS mbrTotalDurationResult";
                req += " GROUP BY mbrTotalDurationResult.fba_mbrOperationId) AS totalManualBarEntry ON totalManualBarEntry.operationId = manualBarEntry.mbrFFIID";
                // The names ICP and IMO here must match the parameters bound just below.
                req += "\r\nWHERE manualBarEntry.mbrCptId = @ICP";
                req += "\r\nAND manualBarEntry.mbrMonId = @IMO";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);

                ConnexionManager.PlmMain.AddParameter(cmd, "ICP", System.Data.DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, "IMO", System.Data.DbType.Int32, monId);

                // base_table is passed by ref, and the adapter returned is kept in the class field
                // dataAdapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref base_table, false);

                fccTable.SynchronizeWithInnerTable();

                // True only when the query added rows; no new rows, or any exception, gives false.
                return OldCount < base_table.Rows.Count;
            }
            catch { return false; }
        }

        /// <summary>
        /// GetDetailsForWSPlan
        /// </summary>
        public static System.Data.DataTable GetDetailsForWSPlan(int cpyId,
            DateTime startDateTime,
            DateTime endDateTime,
            AnalysisEventGroupMode groupBy,
            int wsId, int itemId)
        {
            try
            {
                // withDetails true leaves out the MIN/MAX date columns and loadWaitingTime false
                // leaves out the chosenWorkshopBarEntry rows; wsId and itemId filter only when
                // above zero.
                string req = GetQueryForWorkstationPlanForGroup(groupBy, false, wsId, itemId, true);

                DbCommand cmd = null;
                SP_DataTable base_table = null;

                cmd = ConnexionManager.PlmMain.GetCommand(req);

                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "DTST", startDateTime);
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "DTEND", endDateTime);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "ICP", cpyId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "IWS", wsId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "IFAB", itemId);

                // base_table starts null and is set through the ref argument; any failure while
                // building or running the query returns null instead of throwing.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref base_table, false, false);

                return base_table;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// GetQueryForWorkstationPlanForGroup
        /// </summary>
        public static string GetQueryForWorkstationPlanForGroup(AnalysisEventGroupMode groupBy, bool loadWaitingTime,
            int wsId = -1, int itemId = -1, bool withDetails = false)
        {
            // These fragments stay null unless a case below sets them; C# string concatenation
            // treats null as empty, so unused fragments simply vanish from the SQL.
            string filter = null;
            string groupSort = null;
            string groupColumnJoin = null;
            string period = null;
            // A comma-separated list of numbers, placed as it is inside the NOT IN lists.
            string machiTypeS = WorkstationType.GetEnumMachineTypeBar();

            // Adds rows from chosenWorkshopBarEntry with the same window test and clipping, but
            // without the machine state and type exclusions applied to the main rows.
            if (loadWaitingTime)
            {
                period = "\r\nUNION ALL"
                    + "\r\nSELECT mbrCptId AS machCPTId,mbrWsId AS Ws_Id,mbrMachineState AS MachineState,mbrFabId AS Fab_Id,"
                    + "\r\nCASE WHEN mbrNStart < @DTST OR mbrNStart IS NULL THEN @DTST ELSE mbrNStart END AS StartDate,"
                    + "\r\nCASE WHEN mbrNEnd > @DTEND OR mbrNEnd IS NULL THEN @DTEND ELSE mbrNEnd END AS EndDate"
                    + "\r\nFROM chosenWorkshopBarEntry AS machBarEntry"
                    + "\r\nWHERE mbrNStart < @DTEND AND mbrNEnd > @DTST"
                    + "\r\nAND mbrCptId = @ICP";
            }

            // Each filter begins with AND so it can follow the WHERE 1 = 1 written before it.
            if (wsId > 0)
                filter = filter + "AND t.Ws_Id = @IWS" + Environment.NewLine;

            // Grouping by equipment filters on the job item of the fabrication, grouping by
            // fabrication filters on the item whose id equals the fabrication id; any other group
            // mode ignores itemId.
            if (itemId > 0)
            {
                if (groupBy == AnalysisEventGroupMode.Equipment)
                    filter = filter + "AND fabjob.itemId = @IFAB" + Environment.NewLine;
                else if (groupBy == AnalysisEventGroupMode.Fabrication)
                    filter = filter + "AND machfabrication.itemId = @IFAB" + Environment.NewLine;
            }

            // Without details the outer query also reports each group's earliest start and latest
            // end, so the middle query must carry t.StartDate and t.EndDate up to it.
            if (!withDetails)
            {
                groupSort += ", MIN(StartDate) AS StartDate, MAX(EndDate) AS EndDate";
                groupColumnJoin += ", t.StartDate, t.EndDate";
            }

            // Entries overlapping the window are cut to it, then minutes are summed per company
            // and machine state under a column named by the translated word. Example: window 08:00
            // to 12:00, entry 07:30 to 09:00 becomes 08:00 to 09:00, 60 minutes. ORDER BY uses
            // column positions, 1 being machCPTId and 2 MachineState.
            return "SELECT machCPTId,MachineState,SUM(duration) AS [" + Traduction.TradWord("Affectation") + "]" + groupSort
            + "\r\nFROM (SELECT t.machCPTId,t.MachineState,DATEDIFF(MINUTE,t.StartDate,t.EndDate) AS duration" + groupColumnJoin
            + "\r\nFROM (SELECT mbrCptId AS machCPTId,mbrWsId AS Ws_Id,mbrMachineState AS MachineState,mbrFabId AS Fab_Id,"
            + "\r\nCASE WHEN mbrNStart < @DTST OR mbrNStart IS NULL THEN @DTST ELSE mbrNStart END AS StartDate,"
            + "\r\nCASE WHEN mbrNEnd > @DTEND OR mbrNEnd IS NULL THEN @DTEND ELSE mbrNEnd END AS EndDate"
            + "\r\nFROM machineBarEntryWithJob AS machBarEntry"
            + "\r\nWHERE mbrNStart < @DTEND AND mbrNEnd > @DTST"
            + "\r\nAND mbrCptId = @ICP"
            + "\r\nAND mbrMachineState NOT IN (" + machiTypeS + ")"
            + "\r\nAND mbrMachType NOT IN (" + machiTypeS + ")"
            + period
            + ") AS t"
            + "\r\nLEFT JOIN fabrication ON fabrication.fabId = t.Fab_Id"
            + "\r\nLEFT JOIN item AS fabjob ON fabjob.itemId = fabrication.fabJobId"
            + "\r\nLEFT JOIN item AS machfabrication ON machfabrication.itemId = t.Fab_Id"
            + "\r\nWHERE 1 = 1\r\n" + filter
            + ") AS endResult"
            + "\r\nGROUP BY machCPTId,MachineState"
            + "\r\nORDER BY " + (groupBy != AnalysisEventGroupMode.Equipment ? "1 DESC" : "2 ASC") + ";";
        }

        /// <summary>
        /// GetReaderForWSPlanForGroup
        /// </summary>
        public static System.Data.Common.DbDataReader GetReaderForWSPlanForGroup(int cpyId,
            DateTime startDateTime,
            DateTime endDateTime,
            bool loadWaitingTime,
            AnalysisEventGroupMode groupBy)
        {
            // No workstation or item filter and withDetails false, so each group row also carries
            // its MIN start and MAX end, and only DTST, DTEND and ICP need binding.
            string req = GetQueryForWorkstationPlanForGroup(groupBy, loadWaitingTime);

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);

            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "DTST", startDateTime);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "DTEND", endDateTime);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "ICP", cpyId);

            // The reader is returned open; nothing here disposes the command or the reader.
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// GetReaderForWSPlan
        /// </summary>
        public static System.Data.Common.DbDataReader GetReaderForWSPlan(DateTime startDateTime, DateTime endDateTime, bool loadWaitingTime)
        {
            // wsCondition stays empty unless waiting time is wanted, in which case rows with no
            // machine state are also kept.
            string wsCondition = null;
            string machiTypeS = WorkstationType.GetEnumMachineTypeBar();

            if (loadWaitingTime)
            {
                wsCondition = " OR machBarEntry.mbrMachineState IS NULL";
            }

            string query = "";
            query += "SELECT machBarEntry.mbrCptId AS machCPTId," + Environment.NewLine;
            query += "machBarEntry.mbrMachineState AS MachineState," + Environment.NewLine;
            query += "machBarEntry.mbrMachType AS machType," + Environment.NewLine;
            query += "machBarEntry.mbrNStart AS StartDate," + Environment.NewLine;
            query += "machBarEntry.mbrNEnd AS EndDate," + Environment.NewLine;
            query += "DATEDIFF(MINUTE, machBarEntry.mbrNStart, machBarEntry.mbrNEnd) AS duration," + Environment.NewLine;
            // An empty text column named by the same translated word as the sum column of the
            // grouped query.
            query += "'' AS [" + Traduction.TradWord("Affectation") + "]" + Environment.NewLine;
            // Rows go into a session temp table so the window clipping below can be done by UPDATE
            // statements before the final SELECT.
            query += "INTO #temp" + Environment.NewLine;
            query += "FROM chosenWorkshopBarEntry AS machBarEntry" + Environment.NewLine;
            query += "WHERE machBarEntry.mbrCptId = @ICP" + Environment.NewLine;
            // A row is kept when its state is not a bar type, or its machine type is a bar type,
            // or, with wsCondition, its state is null; the line ends with a space rather than a
            // newline, so the date conditions appended next extend this same WHERE clause.
            query += "AND (machBarEntry.mbrMachineState NOT IN (" + machiTypeS + ") OR machBarEntry.mbrMachType IN (" + machiTypeS + ")" + wsCondition + ") ";

            // The window applies only when both bounds are real; if either is the MinValue or
            // MaxValue sentinel, every row of the company comes back with unclipped dates.
            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue)
            {
                query += "AND machBarEntry.mbrNStart < @DTEND" + Environment.NewLine;
                query += "AND machBarEntry.mbrNEnd > @DTST" + Environment.NewLine;
                // The three updates clip each row to the window and recompute minutes: a row from
                // 07:30 to 09:00 with the window starting at 08:00 gets StartDate 08:00 and
                // duration 60.
                query += "UPDATE #temp SET StartDate = @DTST WHERE StartDate < @DTST" + Environment.NewLine;
                query += "UPDATE #temp SET EndDate = @DTEND WHERE EndDate > @DTEND" + Environment.NewLine;
                query += "UPDATE #temp SET duration = DATEDIFF(MINUTE, StartDate, EndDate)" + Environment.NewLine;
            }

            query += "SELECT * FROM #temp" + Environment.NewLine;
            query += "ORDER BY machCPTId ASC" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);

            // The company comes from ValvoNia.Base.CurrentCompany.ID, not from an argument.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "ICP", ValvoNia.Base.CurrentCompany.ID);

            // Bound under the same test as the SQL, so DTST and DTEND are bound exactly when the
            // query names them.
            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "DTST", System.Data.DbType.DateTime, startDateTime);
                ConnexionManager.PlmMain.AddParameter(cmd, "DTEND", System.Data.DbType.DateTime, endDateTime);
            }

            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// GetDetailsForProjectWSPlan
        /// </summary>
        public static System.Data.DataTable GetDetailsForProjectWSPlan(NormeLin.Plm.Enums.ProjectAnalysisFilter level,
            int itemId,
            int wsId, DateTime startDateTime,
            DateTime endDateTime)
        {
            // levelName is both the column name of the table variable and, spliced in as text, the
            // column selected from it.
            string levelName = level.GetTableFieldAttribute();

            // A level with no table-field attribute cannot form the query, so it is rejected
            // before any SQL is built.
            if (string.IsNullOrWhiteSpace(levelName))
                throw new ArgumentNullException(nameof(level));

            SP_DataTable base_table = null;

            string req = string.Format("DECLARE @temp table({0} INT)" + Environment.NewLine, levelName);
            // itemId is an int, so formatting it into the text yields only digits.
            req += string.Format("INSERT INTO @temp VALUES({0})" + Environment.NewLine, itemId);

            req += "SELECT " + levelName + " FROM @temp";

            // With pre-assembly on and the Fabjob level, a second row adds the smallest child item
            // id under itemId in the two-level tree; grouping by the one filtered parent gives at
            // most one such row.
            if (ValvoNia.Base.Param.bPreAssemblage)
                if (level == NormeLin.Plm.Enums.ProjectAnalysisFilter.Fabjob)
                    req += string.Format(" UNION ALL SELECT MIN(fty_childItemId) AS fty_childItemId FROM fabricationTreeTwoLevels WHERE fty_parentItemId = {0} GROUP BY fty_parentItemId", itemId);

            req += Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);

            // Allows up to 300 seconds for the command.
            cmd.CommandTimeout = 300;

            ConnexionManager.PlmMain.AddIntParameter(cmd, "IWS", wsId);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "DTST", startDateTime);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "DTEND", endDateTime);

            // Unlike GetDetailsForWSPlan, nothing here catches exceptions, so failures reach the
            // caller.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref base_table, false, false);

            return base_table;
        }

        /// <summary>
        /// GetReaderForProjectWSPlan
        /// </summary>
        public static System.Data.Common.DbDataReader GetReaderForProjectWSPlan(DateTime startDateTime,
            DateTime endDateTime,
            NormeLin.Plm.Enums.ProjectAnalysisFilter level,
            int[] itemIds)
        {
            string levelName = level.GetTableFieldAttribute();

            if (string.IsNullOrWhiteSpace(levelName))
                throw new ArgumentNullException(nameof(level));

            string req = "";

            // The first statement collects the levelName value of each item whose item type id is
            // in the list bound as T_MULTIITEMID; since the WHERE tests an itemType column, items
            // without a matching itemType row drop out despite the LEFT OUTER JOIN.
            req += "DECLARE @temp table(id INT);" + Environment.NewLine;
            req += "INSERT INTO @temp SELECT " + levelName + " FROM item" + Environment.NewLine;
            req += "LEFT OUTER JOIN itemType ON itemType.itmId = item.itemItmId" + Environment.NewLine;
            req += "WHERE itemType.itmTypeItemId IN (@T_MULTIITEMID);" + Environment.NewLine;

            req += "SELECT * FROM (" + Environment.NewLine;
            req += "SELECT mbrWsId AS Workstation_Id, mbrWsShortName AS Workstation_Shortname, mbrWsName AS Workstation_Name," + Environment.NewLine;
            req += "mbrMachineState AS MachineState," + Environment.NewLine;
            req += "mbrNStart AS StartDate," + Environment.NewLine;
            req += "mbrNEnd AS EndDate," + Environment.NewLine;
            req += "DATEDIFF(MINUTE, mbrNStart, mbrNEnd) AS Duration" + Environment.NewLine;
            req += "FROM machineBarEntry" + Environment.NewLine;
            req += "LEFT JOIN fabrication AS fab ON fab.fabId = machineBarEntry.mbrFabId" + Environment.NewLine;
            req += "LEFT JOIN item ON item.itemId = machineBarEntry.mbrFabId" + Environment.NewLine;

            // The join on @temp below compares against levelName, so the joined tables decide
            // which columns it can name: Phase and Job add fabricationFlexibleItem, and Phase also
            // adds feedBackFlexibleAction.
            if (level == NormeLin.Plm.Enums.ProjectAnalysisFilter.Phase || level == NormeLin.Plm.Enums.ProjectAnalysisFilter.Job)
            {
                req += "LEFT JOIN fabricationFlexibleItem ON fabricationFlexibleItem.ffiId = machineBarEntry.mbrFfiId" + Environment.NewLine;

                if (level == NormeLin.Plm.Enums.ProjectAnalysisFilter.Phase)
                    req += "LEFT JOIN feedBackFlexibleAction ON feedBackFlexibleAction.ffaId = fabricationFlexibleItem.ffiFfaId" + Environment.NewLine;
            }

            // Keeps only bar entries whose level column equals a collected id; an entry matching
            // an id that appears twice in @temp comes back twice.
            req += "INNER JOIN @temp AS t" + Environment.NewLine;
            req += "ON t.id = " + levelName + Environment.NewLine;
            req += "WHERE mbrNStart IS NOT NULL" + Environment.NewLine;

            // Dates only select overlapping entries; unlike the workstation plan queries,
            // StartDate, EndDate and Duration are not cut to the window.
            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue)
            {
                req += "AND mbrNStart < @DTEND" + Environment.NewLine;
                req += "AND mbrNEnd > @DTST" + Environment.NewLine;
            }

            req += ") AS B" + Environment.NewLine;
            req += "ORDER BY StartDate" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);

            // The name must match the IN (@T_MULTIITEMID) placeholder written into the first
            // statement.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "T_MULTIITEMID", itemIds);

            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "DTST", System.Data.DbType.DateTime, startDateTime);
                ConnexionManager.PlmMain.AddParameter(cmd, "DTEND", System.Data.DbType.DateTime, endDateTime);
            }

            return ConnexionManager.PlmMain.GetReader(cmd);
        }
    }
}
