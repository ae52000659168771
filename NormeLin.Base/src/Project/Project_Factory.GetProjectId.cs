/*
 * Builds and runs SQL commands on the ConnexionManager.PlmMain connection, or on a connection the
 * caller passes, to look up projects, check parts and read production monitor data. Project IDs
 * come from a scalar query. Part checks call a stored procedure that takes its option flags from
 * the global Param settings and reports its result through the return parameter. Every production
 * monitor reader goes through GetProductionMonitorCommand. That method calls
 * GetProductionMonitorMaxRequestComputedParameters to choose table names and adjust the filters,
 * passes the results to the request builder and binds the ID list. Each reader then fills an
 * SP_DataTable from the command and returns it as a DataView, or returns null when there is no
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;


namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        /// <summary>
        /// Finds a project by company ID and exact name with a parameterised scalar query.
        /// </summary>
        public static int GetProjectId(int cpyId, string comNam)
        {
            var command = ConnexionManager.PlmMain.GetCommand("SELECT [Project].[ID] FROM [Project] WHERE [Project].[CompanyID] = @CompanyID AND [Project].[Name]=@Name;");
            ConnexionManager.PlmMain.AddParameter(command, "@Name", DbType.String, comNam);
            ConnexionManager.PlmMain.AddParameter(command, "@CompanyID", DbType.Int32, cpyId);
            // ExecuteScalar returns null when no row matches, and -1 is the fallback value handed
            // to ToInt32 for that case.
            return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(command.ExecuteScalar(), -1);
        }

        /// <summary>
        /// Runs the check at company level, so comId is a company ID and must be positive or the
        /// overload below throws.
        /// </summary>
        public static PartCheckState CheckPart(int comId, CheckPartFilter filter)
        {
            return CheckPart(CheckPartLevel.Company, comId, filter);
        }

        public static PartCheckState CheckPart(CheckPartLevel level, int id, CheckPartFilter filter)
        {
            // An Undefined level or a non-positive id is rejected before any command is built.
            if (level == CheckPartLevel.Undefined) throw new ArgumentOutOfRangeException();
            if (id <= 0) throw new ArgumentOutOfRangeException();

            var command = ConnexionManager.PlmMain.GetCommand(@"CheckPart");
            command.CommandType = CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(command, @"@Id", DbType.Int32, id);
            ConnexionManager.PlmMain.AddParameter(command, @"@Level", DbType.Int32, (int)level);
            // Hole checking is requested when either of the two hole settings is on. For example,
            // CheckHoles = false and CheckHolesMinosse = true still sends true.
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithHoles",
                Param.CheckHoles || Param.CheckHolesMinosse);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithNotch", Param.CheckNotch);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithScribing", Param.CheckScribing);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithHaunch", Param.CheckHaunch);
            // The local clock time is sent as the last activity date for this check.
            ConnexionManager.PlmMain.AddParameter(command, @"@DateLastActivity", DbType.DateTime, DateTime.Now);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithCut", Param.CheckCut);
            // The stored procedure gets 200 seconds instead of the provider default.
            command.CommandTimeout = 200;
            ConnexionManager.PlmMain.AddParameter(command, @"@CurrentUserId", DbType.Int32, CurrentUser.ID);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithFold", Param.CheckFold);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithCoping", Param.CheckCoping);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithChamfers", Param.CheckChamfers);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithPartMultiAss", Param.CheckPartMultiAss);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithLeadCut", Param.CheckLeadCut);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithLeadCutChamfer", Param.CheckLeadCutChamfer);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithMillingMacro", Param.CheckMillingMacro);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithTool", Param.CheckTool);
            ConnexionManager.PlmMain.AddIntParameter(command, @"@Filter", (int)filter);
            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithMarking", Param.CheckMarking);

            ConnexionManager.PlmMain.AddBooleanParameter(command, @"@WithMilling", Param.CheckMilling);
            // The procedure's integer RETURN value lands in this parameter, which GetReturnValue
            // reads below.
            ConnexionManager.PlmMain.AddReturnParameter(command,
                DbType.Int32);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, true);

            // ADO.NET fills the return parameter only after the command has run, so this read must
            // follow the execution. 0 is the fallback passed to ToInt32 before the cast to
            // PartCheckState.
            return (PartCheckState)
                ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(ConnexionManager.PlmMain.GetReturnValue(command), 0);
        }

        public static DbCommand GetCommandForInitCheckedStatePart(int cpyId)
        {
            DbCommand command;
            var request = @"";
            request += @"IF(EXISTS(SELECT 1" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"          WHERE [Company].[CompanyID] = @cpyId" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"          WHERE [Company].[CompanyID] = @cpyId" + Environment.NewLine;
            request += @"    UPDATE [MetCathSte]" + Environment.NewLine;
            request += @"    SET    [CheckedState] = @state" + Environment.NewLine;
            request += @"    FROM   [MetCathSte]" + Environment.NewLine;
            request += @"WHERE  [MetCathSte].[PartId] = @Id" + Environment.NewLine;
            request += @"IF(EXISTS(SELECT 1" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"          FROM [ProductionJob]" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"          FROM [ProductionJob]" + Environment.NewLine;
            request += @"            AND [Company].[SnState] IS NOT NULL))" + Environment.NewLine;
            request += @"    SET    [CheckedState] = @state" + Environment.NewLine;
            request += @"    FROM   [MetCathSte]" + Environment.NewLine;
            request += @"    WHERE  [MetCathSte].[PartId] = @id" + Environment.NewLine;
            request += @"IF(EXISTS(SELECT 1" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"          WHERE [ProductionJob].[ParentID] = @cpyId)" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"          WHERE [ProductionJob].[ParentID] = @cpyId)" + Environment.NewLine;
            request += @"                    WHERE [Company].[CompanyID] = @cpyId));" + Environment.NewLine;
            request += @"    SET    [CheckedState] = @state" + Environment.NewLine;
            request += @"    FROM   [MetCathSte]" + Environment.NewLine;
            request += @"    WHERE  [MetCathSte].[PartId] = @id" + Environment.NewLine;
            request += @"IF(EXISTS(SELECT 1" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"                  FROM  [Company]" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"                  FROM  [Company]" + Environment.NewLine;
            request += @"                    AND [CheckedState] = 0)" + Environment.NewLine;
            request += @"    SET    [CheckedState] = @state" + Environment.NewLine;
            request += @"    FROM   [MetCathSte]" + Environment.NewLine;
            request += @"    WHERE  [MetCathSte].[PartId] = @id" + Environment.NewLine;
            request += @"ELSE" + Environment.NewLine;
            request += @"BEGIN" + Environment.NewLine;
            request += @"    IF(@state IS NULL)" + Environment.NewLine;
            request += @"END" + Environment.NewLine;
            request += @"          FROM [Company]" + Environment.NewLine;
            request += @"UPDATE [MetCathSte]" + Environment.NewLine;
            request += @"SET    [CheckedState] = @present" + Environment.NewLine;
            request += @"    FROM   [MetCathSte]" + Environment.NewLine;
            request += @"    WHERE  [MetCathSte].[PartId] = @id" + Environment.NewLine;
            command = ConnexionManager.PlmMain.GetCommand(request);
            ConnexionManager.PlmMain.AddParameter(command, @"@cpyId", DbType.Int32, cpyId);
            return command;
        }

        public static DataView GetProductionMonitor(int level, int id1, int id2, int id3, int id4 = -1, string condAdd = "", int id6 = -1, int id7 = -1,
            ConnectionMsSql connection = null, List<int> bradavanId = null)
        {
            // A null connection falls back to PlmMain. The same connection is passed on for
            // building the command and for filling the table.
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable dTable = null;
            // The process flag is left at false here, so only bradavanId decides whether the list
            // parameter is bound.
            var command = GetProductionMonitorCommand(level, id1, id2, id3, id4, id6: id6, id7: id7, condAdd: condAdd, connection: connection, bradavanId: bradavanId);
            if (command != null)
            {
                // dTable starts as null and is filled through the ref argument by
                // GetSPTableEtDataAdapter before AsDataView is called.
                connection.GetSPTableEtDataAdapter(command, ref dTable, false, false);
                return dTable.AsDataView();
            }
            return null;
        }

        /// <summary>
        /// Phase and job levels take their single filter ID from the first element of bradavanId. A null
        /// list gives 0. An empty list makes First throw InvalidOperationException.
        /// </summary>
        public static DataView GetProductionMonitorSchedulingPhaseOrJob(Level level, int cpyID, List<int> bradavanId = null, ConnectionMsSql connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable dTable = null;

            int id1;
            int id2;
            int id3;

            // Levels other than Phase and Job leave every filter at -1. With no list level and no
            // phase or job ID, the table list built later stays empty for such a level.
            switch (level)
            {
                case Level.Phase:
                    id1 = (int)StatusType.RealPhase;
                    // Only the first list element is used as the phase filter. For example, [12,
                    // 40] gives id2 = 12. The whole list is still bound as the list parameter.
                    id2 = bradavanId == null ? 0 : bradavanId.First();
                    id3 = -1;
                    break;
                case Level.Job:
                    id1 = (int)StatusType.RealJob;
                    id2 = -1;
                    id3 = bradavanId == null ? 0 : bradavanId.First();
                    break;
                default:
                    id1 = -1;
                    id2 = -1;
                    id3 = -1;
                    break;
            }

            // id1 is passed in the level position, so the command's level is the RealPhase or
            // RealJob status value. The phase and job IDs travel as id6 and id7.
            var command = GetProductionMonitorCommand(id1, -1, -1, -1, id6: id2, id7: id3, connection: connection, bradavanId: bradavanId);
            if (command != null)
            {
                connection.GetSPTableEtDataAdapter(command, ref dTable, false, false);
                return dTable.AsDataView();
            }
            return null;
        }

        /// <summary>
        /// Unlike the other readers, this one always uses PlmMain because it passes no connection.
        /// </summary>
        public static DataView GetProductionMonitorForAnalysis(int level, int id1, int id2, int id3, int id4 = -1, int id5 = -1, string condAdd = "", ProdMonitorRegroup regroup = ProdMonitorRegroup.Undefined, List<int> bradavanId = null, int bradavanIdLevel = -1, int id6 = -1, int id7 = -1)
        {
            SP_DataTable dTable = null;
            // A null list gives false through the lifted comparison, and an empty list also gives
            // false. For example, [3] gives true.
            var isForList = bradavanId?.Count > 0;
            // isForList is passed positionally as the process argument.
            var command = GetProductionMonitorCommand(level, id1, id2, id3, id4, id5, id6, id7, condAdd, regroup, isForList, bradavanId, bradavanIdLevel);
            if (command != null)
            {
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dTable, false, false);
                return dTable.AsDataView();
            }
            return null;
        }

        /// <summary>
        /// Builds the monitor query from the computed table names and IDs. It sets a 300-second
        /// timeout. The list parameter is bound only when bradavanId has items, which matches the flag
        /// given to the request builder.
        /// </summary>
        public static DbCommand GetProductionMonitorCommand(int level, int id1, int id2, int id3, int id4 = -1, int id5 = -1, int id6 = -1, int id7 = -1,
            string condAdd = "", ProdMonitorRegroup regroup = ProdMonitorRegroup.Undefined, bool process = false, List<int> bradavanId = null, int bradavanIdLevel = -1,
            bool excludeShipping = false, ConnectionMsSql connection = null)
        {
            // A null connection falls back to PlmMain, which is used for both the command and the
            // list parameter.
            if (connection == null) connection = ConnexionManager.PlmMain;
            // The tuple is read by position. id3Other, id4Other, id5Other and id67 get id1 to id4,
            // item1 to item3 get id5 to id7, process1 gets the adjusted process and i gets the
            // adjusted bradavanIdLevel.
            var (requestTableName, process1, i, id3Other, id4Other, id5Other, id67, (item1, item2, item3)) = GetProductionMonitorMaxRequestComputedParameters(level, process, bradavanIdLevel, regroup, id1, id2, id3, id4, id5, id6, id7);
            // The list flag comes from bradavanId itself and not from process1, so process can be
            // true while the flag is false.
            var requestMax = GetRequestProductionMonitorCalc(level, id3Other, id4Other, id5Other, id67, item1, item2, item3,
                        condAdd, requestTableName, regroup, process1, bradavanId?.Count > 0, i, excludeShipping: excludeShipping);

            var command = connection.GetCommandOnProgressConnection(requestMax);

            // The list parameter is bound under the shared VarResources name only when items
            // exist. This matches the flag computed for the request text above.
            if (bradavanId != null && bradavanId.Count > 0)
                connection.AddIntListParameter(command, VarResources.bradavanProdId, bradavanId);
            command.CommandTimeout = 300;
            return command;
        }

        /// <summary>
        /// Turns a status level into the ordered list of monitor tables to query and normalises the
        /// list level and filters. A level that matches no case adds no table in the switch.
        /// </summary>
        public static (List<string> requestTableName, bool process, int bradavanIdLevel, int id3, int id4, int id5, int id6, (int other4, int other5, int other6) rest) GetProductionMonitorMaxRequestComputedParameters(int level, bool process, int bradavanIdLevel, ProdMonitorRegroup regroup, int id1, int id2, int id3, int id4, int id5,
            int id6, int id7)
        {
            var requestTableName = new List<string>();
            
           
            switch (level)
            {
                case (int)StatusType.RealCompany:
                    requestTableName.Add(VarResources.prodMonitorCompany);
                    break;
                case (int)StatusType.RealProject:
                case (int)StatusType.RealGeoOther:
                    requestTableName.Add(VarResources.prodMonitorProject);
                    break;
                case (int)StatusType.RealProductionLevel1:
                    requestTableName.Add(VarResources.prodMonitorPrLevel1);
                    // A job filter at production level 1 becomes a list-level query. For example,
                    // id7 = 5 becomes id7 = -1, bradavanIdLevel = 2 and process = true. Because id7 is
                    // cleared here, the check below adds the job table only when bradavanIdLevel equals
                    // RealJob.
                    if (id7 > 0)
                    {
                        id7 = -1;
                        bradavanIdLevel = 2;
                        process = true;
                    }
                    break;
                case (int)StatusType.RealAssembly:
                    // For an assembly, the production-level-1 table is added first when drawing
                    // grouping is asked for. For example, Drawing gives [PrLevel1, Assembly] and
                    // no flag gives [Assembly].
                    if (regroup.HasFlag(ProdMonitorRegroup.Drawing))
                        requestTableName.Add(VarResources.prodMonitorPrLevel1);
                    requestTableName.Add(VarResources.prodMonitorAssembly);
                    break;
                case (int)StatusType.RealMetPart:
                    // Part always comes first, then the optional grouping tables in a fixed order.
                    // For example, Drawing and Assembly together give [Part, PrLevel1, Assembly].
                    requestTableName.Add(VarResources.prodMonitorPart);
                    if (regroup.HasFlag(ProdMonitorRegroup.Drawing))
                        requestTableName.Add(VarResources.prodMonitorPrLevel1);
                    if (regroup.HasFlag(ProdMonitorRegroup.Assembly))
                        requestTableName.Add(VarResources.prodMonitorAssembly);
                    break;
                case (int)StatusType.RealGeoFoundation:
                    requestTableName.Add(VarResources.prodMonitorFoundation);
                    break;
                case (int)StatusType.RealGeoCivilEngineering:
                    requestTableName.Add(VarResources.prodMonitorCivilEngineering);
                    break;
                case (int)StatusType.RealGeoDrainage:
                    requestTableName.Add(VarResources.prodMonitorDrainage);
                    break;
                // Production and drawing levels both query all five tables in the order shown.
                case (int)StatusType.RealProduction:
                case (int)StatusType.RealDrawing:
                    requestTableName.Add(VarResources.prodMonitorPrLevel1);
                    requestTableName.Add(VarResources.prodMonitorAssembly);
                    requestTableName.Add(VarResources.prodMonitorPart);
                    requestTableName.Add(VarResources.prodMonitorMilling);
                    requestTableName.Add(VarResources.prodMonitorJob);
                    break;
                case (int) StatusType.RealPhase:
                    requestTableName.Add(VarResources.prodMonitorPhase);
                    break;
                case (int) StatusType.RealJob:
                    requestTableName.Add(VarResources.prodMonitorJob);
                    break;
            }

            // Phase and Job levels already added their own table in the switch, so the extra phase
            // and job tables are skipped for them.
            if (level != (int)StatusType.RealPhase && level != (int)StatusType.RealJob)
            {
                // The phase table is added either for a phase list query or for a positive phase
                // ID in id6.
                if (bradavanIdLevel == (int)StatusType.RealPhase || id6 > 0)
                    requestTableName.Add(VarResources.prodMonitorPhase);

                if (bradavanIdLevel == (int)StatusType.RealJob || id7 > 0)
                    requestTableName.Add(VarResources.prodMonitorJob);
            }
            // The adjusted process, bradavanIdLevel and id7 are returned, so callers must use these
            // values rather than their own arguments.
            return (requestTableName, process, bradavanIdLevel, id1, id2, id3, id4, (id5, id6, id7));
        }
    }
}
