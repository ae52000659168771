/*
 * Looks up and queries workstation rows through the ConnexionManager connections. Two methods run
 * their SQL at once and return a bool: one checks whether a name is already taken in a company,
 * the other whether a workstation id is still referenced elsewhere. The remaining methods only
 * build a parameterised DbCommand and hand it back for the caller to execute and dispose. Company
 * scoping is done by joining librarytable on company_library_version and comparing lib_company.
 * Name ordering goes through the SQL function xFnStrToNum with a length argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

namespace NormeLin.Plm.Ws
{
    using WorkstationType = ValvoNia.Base.WorkstationType;
    public static partial class Ws_Factory
    {
        /// <summary>
        /// Returns true when cpyId already has a workstation called name, and message then holds an
        /// error text chosen by that workstation's type; returns false with message null when there
        /// is none.
        /// </summary>
        public static bool ExisteWorkstationForCompany(int cpyId, string name, out string message)
        {
            string executeText = "";
            DbCommand command = null;
            message = null;

            // The SQL text is built line by line with NewLine separators so that each clause
            // starts on its own line.
            executeText += "select ws_type from workstation" + System.Environment.NewLine;
            executeText += "inner join librarytable on company_library_version = librarytable_id" + System.Environment.NewLine;
            executeText += "where lib_company = @Cpy" + System.Environment.NewLine;
            executeText += "and ws_name = @name " + System.Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(executeText);
            ConnexionManager.PlmMain.AddParameter(command, "Cpy", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(command, "name", DbType.String, name);

            try
            {
                using (var reader = ConnexionManager.PlmMain.GetReader(command))
                {
                    // With no matching row, message stays null and the method returns false before
                    // anything is read.
                    if (!reader.HasRows)
                    {
                        message = null;
                        return false;
                    }
                    // Only the first row is read, so if several workstations share the name, the
                    // type of the first one returned decides the message.
                    reader.Read();
                    var type = (WorkstationType.WsType)reader["ws_type"].ToInt32(0);
                    // For example, a Press row sets the press text, and a type outside the three
                    // listed sets the generic text. Every branch sets a non-null message, so the
                    // final return gives true.
                    if (type == WorkstationType.WsType.Laminate)
                        message = "Erreur: Il est pas possible de créer une ws de type laminage avec le même nom que doit etre unique dans une société.";
                    else if (type == WorkstationType.WsType.Press)
                        message = "Erreur: Il est pas possible de créer une ws de type presse avec le même nom que doit etre unique dans une société.";
                    else if (type == WorkstationType.WsType.OutsourceOperation)
                        message = "Erreur: Il est pas possible de créer une ws de type operation externe avec le même nom que doit etre unique dans une société.";
                    else message = "Erreur: Il doit rajouter un poste de travail dans cette société avec un nom unique.";
                }
            }
            catch
            {
                // A failure while reading also leaves a non-null message, so the caller gets true
                // together with this error text rather than an exception.
                message =
                    "Erreur: Impossible de voir s'il existe les postes 'Laminage', 'Presse' et/ou 'Operation externe'. Consulter l'administrateur informatique.";
            }

            // The result is true exactly when some branch above set a message.
            return message != null;
        }

        /// <summary>
        /// Returns true as soon as any of the five result sets has a row; each set is checked in
        /// turn with HasRows.
        /// </summary>
        public static bool UsedWorkstation(int wsId)
        {
            DbCommand command = null;
            string executeText = "";
            // The two bartype queries split on bartype_external_ws: value 0 is matched against
            // wsDef_id and value 1 against bartype_workstation.
            executeText += "select distinct  wsDest_id from bartype,workstation,workstationtype,production_bon where wsDef_id = @wsId and bartype_external_ws = 0; " + System.Environment.NewLine;
            executeText += "select distinct  wsDest_id from bartype,workstation,workstationtype,production_bon where bartype_workstation = @wsId and bartype_external_ws = 1; " + System.Environment.NewLine;
            executeText += "select distinct operation_ws_id from plan_operation where operation_ws_id = @wsId; " + System.Environment.NewLine;
            executeText += "select distinct nbar_next_ws_id from nest_bar where nbar_next_ws_id = @wsId; " + System.Environment.NewLine;
            executeText += "select distinct nouv_ws_id from itemtype_nouv where nouv_ws_id = @wsId; " + System.Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(executeText);
            ConnexionManager.PlmMain.AddParameter(command, "wsId", DbType.Int32, wsId);
            using (var reader = ConnexionManager.PlmMain.GetReader(command))
            {
                // A do-while is used so the first result set is tested before NextResult moves on.
                // For example, if only plan_operation matches, sets one and two are empty and the
                // third returns true. The using block disposes the reader on the early return too.
                do
                {
                    if (reader.HasRows) return true;
                } while (reader.NextResult());
                return false;
            }
        }

        /// <summary>
        /// Builds a command selecting id and name for the given ids, or returns null if building it
        /// throws, so callers must check for null.
        /// </summary>
        public static DbCommand GetCommandForIdList(List<int> wsIdList)
        {
            DbCommand command = null;
            string executeText = "";
            executeText += ""+System.Environment.NewLine;
            // The {wsIdList} placeholder in the text carries the same name as the list parameter
            // added below.
            executeText += "select ws_id, ws_name from Workstation where ws_id in({wsIdList})" + System.Environment.NewLine;

            try
            {
                DbCommand cmd = ConnexionManager.Default.GetCommand(executeText);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "wsIdList",
                    wsIdList.ToArray());
                command = cmd;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name and is not rethrown.
                Log.WriteLog(ex, "Ws_Factory.GetCommandForIdList", "", false);
                return null;
            }

            return command;
        }

        /// <summary>
        /// Unlike its sibling builders, this one has no try/catch, so any exception from building
        /// the command reaches the caller.
        /// </summary>
        public static DbCommand GetCommandForCncWsList(int? cpyId = null, int[] wsExcludeList = null)
        {
            string executeText = "";
            executeText += "select ws_id, ws_name from Workstation" + System.Environment.NewLine;
            executeText += "inner join librarytable on company_library_version = librarytable_id" + System.Environment.NewLine;
            // The six workstation type values are fixed here through string.Format. Only rows that
            // are active, not deleted and have ws_internal_id 1 are kept.
            executeText += string.Format(" where ws_deleted=0 and ws_active = 1 and ws_internal_id = 1 and ws_type in ({0}, {1}, {2}, {3}, {4}, {5})", 99, 1000, 2000, 9, 10, -1) + System.Environment.NewLine;
            // The company filter is added only for a positive id; for example, null or 0 leaves
            // stations of every company in the result.
            if (cpyId != null && cpyId.Value > 0)
            {
                executeText += "and lib_company = @cpyId ";
            }
            // Any non-null array, even an empty one, adds the exclusion clause.
            if (wsExcludeList != null)
            {
                executeText += "and ws_id not in (@wsExcludeList) ";
            }

            DbCommand command = ConnexionManager.PlmMain.GetCommand(executeText);
            // The same conditions as above are tested again, so a parameter is added only when its
            // clause is in the text.
            if (cpyId != null && cpyId.Value > 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(command, "cpyId", cpyId.Value);
            }
            if (wsExcludeList != null)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "wsExcludeList", wsExcludeList);
            }
            return command;
        }

        /// <summary>
        /// Selects workstations whose Machine row, joined through MachineReq, has the given
        /// ToleranceCorrelation and that belong to company cpyId. Returns null after logging if
        /// building fails.
        /// </summary>
        public static DbCommand GetCommandWsByTolCor(int tolCor, int cpyId)
        {
            DbCommand command = null;
            try
            {
                string executeText = "";

                // Because the Machine join is inner, a workstation with no Machine row pointing at
                // it is never returned.
                executeText +=
                    "select workstation.ws_id, ws_name, ws_operation_code, ws_type, ws_active, op_take_col_follow, ws_capa_active from workstation inner join Machine on MachineReq =workstation.ws_id inner join librarytable on workstation.company_library_version = librarytable_id " +
                    System.Environment.NewLine;
                executeText += "where ToleranceCorrelation = @tolCor" + System.Environment.NewLine;
                executeText += "and ws_capa_active = 1" + System.Environment.NewLine;
                executeText += "and ws_external = 0" + System.Environment.NewLine;
                executeText += ""+System.Environment.NewLine;
                executeText += "and ws_deleted = 0" + System.Environment.NewLine;
                // Only the types 0, 9, 10 and 11 are kept, and only stations with ws_capa_active 1
                // and ws_external 0 that are not deleted.
                executeText += "and ws_type in ( 0, 9, 10, 11 )" + System.Environment.NewLine;
                executeText += "and lib_company =@Cpy" + System.Environment.NewLine;
                // The names are ordered through xFnStrToNum with a length of 14.
                executeText += "order by [ZenmetroPlmFr].dbo.xFnStrToNum(ws_name, 14);" +
                               System.Environment.NewLine;


                command = ConnexionManager.PlmMain.GetCommand(executeText);
                ConnexionManager.PlmMain.AddParameter(command, "tolCor", DbType.Int32, tolCor);
                ConnexionManager.PlmMain.AddParameter(command, "Cpy", DbType.Int32, cpyId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Ws_Factory.GetCommandWsByTolCor", "", false);
                return null;
            }

            return command;
        }

        /// <summary>
        /// Here the company id is compared with lib_company through a join to librarytable.
        /// </summary>
        public static DbCommand GetCommandProductionWs(int cpyId, int[] wsTypes)
        {
            // Returns active, non-deleted stations with ws_internal_id 1 whose ws_type is in
            // wsTypes, or null after logging if building fails.
            DbCommand command = null;
            try
            {
                string executeText = "";

                executeText += "select ws_id, ws_name from Workstation" + System.Environment.NewLine;
                executeText += "inner join librarytable on company_library_version = librarytable_id" + System.Environment.NewLine;
                executeText += "where ws_deleted=0 and ws_active=1" + System.Environment.NewLine;
                executeText += "and lib_company = @cpyId" + System.Environment.NewLine;
                executeText += "and ws_internal_id = 1" + System.Environment.NewLine;
                // The {@types} placeholder matches the list parameter named types that is added
                // below.
                executeText += "and ws_type in ( {@types} )" + System.Environment.NewLine;
                executeText += "order by [ZenmetroPlmFr].dbo.xFnStrToNum(ws_name, @strLen); " + System.Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(executeText);
                ConnexionManager.PlmMain.AddParameter(command, "cpyId", DbType.Int32, cpyId);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "types", wsTypes);
                // The length 15 given to xFnStrToNum is sent as the parameter strLen instead of
                // being written into the text.
                ConnexionManager.PlmMain.AddParameter(command, "strLen", DbType.Int32, 15);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Ws_Factory.GetCommandProductionWs", "", false);
                return null;
            }

            return command;
        }

        /// <summary>
        /// Builds the query for external, active, non-deleted stations of company cpyId. Each flag
        /// adds one join to the FROM part, while the select list stays at three columns.
        /// </summary>
        public static DbCommand GetCommandForOperationWs(int cpyId, bool addCpyName = false, bool withImage = false, bool withFbkLastIds = false, bool onlyIdName = true, ConnectionFlavorBase cnxObject = null)
        {
            // Without a connection argument, PlmMain both creates the command and adds its
            // parameter, so both always come from the same connection.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            string executeText = "select w.ws_id, w.ws_name,w.ws_em_id" + System.Environment.NewLine;
            executeText += "from Workstation w" + System.Environment.NewLine;
            // lib_company in the WHERE clause needs the librarytable join, so it is always added.
            executeText += "inner join librarytable on company_library_version = librarytable_id" + System.Environment.NewLine;
            if (addCpyName)
            {
                executeText += @"inner join Company cpy on cpy.cpy_id = lib_company" + System.Environment.NewLine;
            }
            if (withImage)
            {
                // The Employee and Fabmachine joins are left joins, so stations without a matching
                // row are still returned.
                executeText += @"left join Employee emp on w.ws_em_id = emp.em_id" + System.Environment.NewLine;
            }
            if (withFbkLastIds)
            {
                executeText += @"left join Fabmachine fk on w.ws_id = fk.fbkWsID" + System.Environment.NewLine;
            }
            // The ORDER BY here uses a length of 15 in xFnStrToNum.
            executeText += "where ws_deleted=0 and ws_active=1 and ws_external=1 and lib_company = @cpyId order by [ZenmetroPlmFr].dbo.xFnStrToNum(ws_name, 15); ";

            DbCommand command = cnxObject.GetCommand(executeText);
            cnxObject.AddIntParameter(command, "cpyId", cpyId);
            return command;
        }

        /// <summary>
        /// Same kind of query, but it selects the stations whose ws_em_id is empId, and cpyId only
        /// matters when addCpyName is set.
        /// </summary>
        public static DbCommand GetCommandForOperationWs(int empId, int cpyId = -1, bool addCpyName = false, bool withImage = false, bool withFbkLastIds = false, bool onlyIdName = true, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            string executeText = "select w.ws_id, w.ws_name" + System.Environment.NewLine;
            executeText += "from Workstation w" + System.Environment.NewLine;
            // The librarytable join is added only when onlyIdName is false, because the WHERE
            // clause here never refers to lib_company.
            if (!onlyIdName)
            {
                executeText += "inner join librarytable on company_library_version = librarytable_id" + System.Environment.NewLine;
            }
            // The company check is a join on the employee, so it goes with the other join lines
            // before the WHERE clause.
            if (addCpyName)
            {
                // As an inner join, this gives no rows at all unless an Employee with id empId
                // exists in company cpyId.
                executeText += @"inner join Employee cpyEmp on cpyEmp.emp_cpy_id=@cpyId and cpyEmp.emp_em_id=@empId" +
                    System.Environment.NewLine;
            }
            if (withImage)
            {
                executeText += @"left join Employee emp on w.ws_em_id = emp.em_id" + System.Environment.NewLine;
            }
            if (withFbkLastIds)
            {
                executeText += @"left join Fabmachine fk on w.ws_id = fk.fbkWsID" + System.Environment.NewLine;
            }
            // The ORDER BY here uses a length of 2 in xFnStrToNum.
            executeText += @"where ws_deleted=0 and ws_active=1 and ws_external=1 and ws_em_id=@empId order by [ZenmetroPlmFr].dbo.xFnStrToNum(ws_name, 2);";

            DbCommand command = cnxObject.GetCommand(executeText);
            // cpyId is always added as a parameter, with -1 when the caller gives none, even when
            // no join line uses it.
            cnxObject.AddIntParameter(command, "cpyId", cpyId);
            cnxObject.AddIntParameter(command, "empId", empId);
            return command;
        }
    }
}
