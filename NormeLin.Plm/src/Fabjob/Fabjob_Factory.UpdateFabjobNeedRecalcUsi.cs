/*
 * Flags fabrication jobs in the database for later recalculation or production checking, and reads
 * back a per-id checking status from a stored procedure. Several methods build SQL text, inline a
 * single id or pass several through a table or list parameter, and run a non-query on
 * ConnexionManager.PlmMain or ConnexionManager.Default. Production-related updates depend on the
 * ProductionManager module. Two of the flagging methods follow the fabjob update with a second
 * command that resets the production status on fabjob_date rows. Several public entry points only
 * wrap another overload or another factory.
 */
using Core = ValvoNia;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Project;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        #region New methods

        /// <summary>
        /// Mise à jour du champs fabjob_needrecalc_usi sur les fabjobs passés en paramètre, en fonction du niveau requis (LEVEL_FABJOB_NASMETAL, LEVEL_FABJOB_SHOP).
        /// </summary>
        /// <param name="bradavan">Liste des fabjobs devant être mis à jour</param>
        public static void UpdateFabjobNeedRecalcUsi(List<int> bradavan, Level level)
        {
            // Holds each table-parameter row while it is built; every row is a fresh
            // SqlDataRecord, so no record is shared between ids.
            SqlDataRecord rec = null;

            // Column that ties a fabjob row to the requested ids: the parent id for FABJOB_SHOP,
            // the assembly id for FABJOB_NASMETAL.
            string elemLevel = string.Empty;
            switch (level)
            {
                case Level.FABJOB_SHOP:
                    elemLevel = "fabjob_id_parent";
                    break;
                case Level.FABJOB_NASMETAL:
                    elemLevel = "fabjob_id_assembly";
                    break;
            }
            // An empty list issues no command at all; a null list throws NullReferenceException
            // here, before any SQL is built.
            if (bradavan.Count > 0)
            {
                string query = "/*UPDATE_FABJOB_NEEDRECALC_USI*/" + Environment.NewLine;
                query += "  UPDATE" + Environment.NewLine;
                query += "      fabjob" + Environment.NewLine;
                List<SqlDataRecord> bradavanFabJob = null;
                // With one id the value is written into the text and no parameter is added. Level
                // FABJOB_SHOP and [42] give "fabjob_status < 500 AND fabjob_id_parent = 42", so
                // only rows below status 500 whose parent is 42 are flagged.
                if (bradavan.Count == 1)
                {
                    query += $"  SET" + Environment.NewLine +
                             $"      fabjob_needrecalc_usi = 1" + Environment.NewLine +
                             $" WHERE" + Environment.NewLine +
                             $"     fabjob_status < 500 AND {elemLevel} = {bradavan[0]}";
                }
                else
                {
                    // Several ids go through a table-valued parameter instead. Each id gets one
                    // SqlDataRecord with a single Int column named fabjob_id, which is the column
                    // the query reads from @tempTable.
                    bradavanFabJob = new List<SqlDataRecord>();
                    foreach (int fabJobId in bradavan)
                    {
                        rec = new SqlDataRecord(new SqlMetaData("fabjob_id", SqlDbType.Int));
                        rec.SetInt32(0, fabJobId);
                        bradavanFabJob.Add(rec);
                    }
                    // The FROM joins fabjob against the table parameter, so a row is flagged when
                    // its link column or its own fabjob_id matches any listed id, still only below
                    // status 500. For FABJOB_NASMETAL and [3, 8], fabjobs 3 and 8 themselves are
                    // flagged, and so is every fabjob whose fabjob_id_assembly is 3 or 8.
                    query += $"  SET" + Environment.NewLine +
                             $"      fabjob_needrecalc_usi = 1" + Environment.NewLine +
                             $" FROM" + Environment.NewLine +
                             $"      ( SELECT fabjob_id FROM @tempTable) [tempTable]" + Environment.NewLine +
                             $" WHERE" + Environment.NewLine +
                             $"     ( {elemLevel} = [tempTable].fabjob_id OR fabjob.fabjob_id = [tempTable].fabjob_id) AND fabjob_status < 500" + Environment.NewLine;
                }
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                // The table parameter is attached only in the multi-id case, because only that
                // text references @tempTable.
                if (bradavan.Count > 1)
                {
                    ConnexionManager.PlmMain.AddTableParameter(cmd, "@tempTable", bradavanFabJob, "fabjob_id");
                }
                // The flag update runs on its own first. The production-status step that follows
                // is skipped when the ProductionManager module is absent.
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                if (ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
                {
                    // The second step sets fabjob_date_production_status to 0 on date rows of type
                    // 2. For FABJOB_SHOP these are the rows of fabjobs whose parent is a listed
                    // id, found through the join on fabjob. For FABJOB_NASMETAL they are the rows
                    // attached directly to the listed fabjobs.
                    switch (level)
                    {
                        case Level.FABJOB_SHOP:
                            query += "/*SET_PRODUCTION_STATUS_FOR_FABJOB_DISPLAY*/" + Environment.NewLine;
                            query += $"UPDATE fabjob_date SET fabjob_date_production_status = 0" + Environment.NewLine +
                                     $"FROM fabjob_date" + Environment.NewLine +
                                     $"JOIN fabjob ON fabjob_date_id_fabjob = fabjob_id" + Environment.NewLine +
                                     $"WHERE fabjob_date_type = " + 2;
                            if (bradavan.Count == 1)
                            {
                                query += $" AND fabjob_id_parent = {bradavan[0]}";
                            }
                            else
                            {
                                query += $" AND fabjob_id_parent IN ( SELECT fabjob_id FROM @tempTable)";
                            }
                            break;

                        case Level.FABJOB_NASMETAL:
                            query = "/*SET_PRODUCTION_STATUS_FOR_FABJOB_DISPLAY*/" + Environment.NewLine +
                                    $"UPDATE fabjob_date SET fabjob_date_production_status = 0" + Environment.NewLine +
                                    $"WHERE fabjob_date_type = " + 2;
                            if (bradavan.Count == 1)
                            {
                                query += $" AND fabjob_date_id_fabjob = {bradavan[0]}";
                            }
                            else
                            {
                                query += $" AND fabjob_date_id_fabjob IN ( SELECT fabjob_id FROM @tempTable)";
                            }
                            break;
                    }
                    // A new DbCommand is created for the second statement, so the table parameter
                    // has to be attached to it again; the SqlDataRecord list built above is
                    // reused.
                    cmd = ConnexionManager.PlmMain.GetCommand(query);
                    if (bradavan.Count > 1)
                    {
                        ConnexionManager.PlmMain.AddTableParameter(cmd, "@tempTable", bradavanFabJob, "fabjob_id");
                    }
                    ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                }
            }
        }

        /// <summary>
        /// Sets fabjob_needcheckproduction in two steps and defaults to the assembly level. Nothing
        /// runs unless the ProductionManager module is present and the list is non-empty.
        /// </summary>
        public static void UpdateFabjobNeedCheckProduction(List<int> bradavan, Level level = Level.FABJOB_NASMETAL)
        {
            string query;
            SqlDataRecord rec = null;

            string elemLevel = string.Empty;
            if (ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager) && bradavan.Count > 0)
            {
                switch (level)
                {
                    case Level.FABJOB_SHOP:
                        elemLevel = "fabjob_id_parent";
                        break;
                    case Level.FABJOB_NASMETAL:
                        elemLevel = "fabjob_id_assembly";
                        break;
                }
                List<SqlDataRecord> bradavanFabJob = null;
                query = "/*UPDATE_FABJOB_NEEDCHECKPRODUCTION*/" + Environment.NewLine;
                query += "  UPDATE" + Environment.NewLine;
                query += "      fabjob" + Environment.NewLine;
                // Only the link column is compared in either branch, never the fabjob's own id;
                // [12] at the default level flags the fabjobs whose fabjob_id_assembly is 12.
                if (bradavan.Count == 1)
                {
                    query += $"  SET" + Environment.NewLine +
                             $"      fabjob_needcheckproduction = 1" + Environment.NewLine +
                             $" WHERE" + Environment.NewLine +
                             $"     {elemLevel} = {bradavan[0]}" + Environment.NewLine;
                }
                else
                {
                    // Table-parameter rows, one Int column fabjob_id per id, the shape @tempTable
                    // is read with below.
                    bradavanFabJob = new List<SqlDataRecord>();
                    foreach (int fabJobId in bradavan)
                    {
                        rec = new SqlDataRecord(new SqlMetaData("fabjob_id", SqlDbType.Int));
                        rec.SetInt32(0, fabJobId);
                        bradavanFabJob.Add(rec);
                    }
                    query += $"  SET" + Environment.NewLine +
                             $"      fabjob_needcheckproduction = 1" + Environment.NewLine +
                             $"  FROM" + Environment.NewLine +
                             $"      ( SELECT fabjob_id FROM @tempTable) [tempTable]" + Environment.NewLine +
                             $" WHERE" + Environment.NewLine +
                             $"     {elemLevel} = [tempTable].fabjob_id" + Environment.NewLine;
                }
                // The status filter and the closing semicolon are appended after either branch, so
                // they end both the inline WHERE and the joined WHERE. For one id the condition
                // reads "fabjob_id_assembly = 12 AND fabjob_status < 500".
                query += "     AND fabjob_status < 500" + Environment.NewLine;
                query += ";" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                if (bradavan.Count > 1)
                {
                    ConnexionManager.PlmMain.AddTableParameter(cmd, "@tempTable", bradavanFabJob, "fabjob_id");
                }
                // The fabjob flag is written first; the fabjob_date reset below is a separate
                // command on the same PlmMain connection.
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);

                // Resets the production status to 0 on type-2 date rows, matched by parent for
                // FABJOB_SHOP and by direct fabjob id for FABJOB_NASMETAL.
                switch (level)
                {
                    case Level.FABJOB_SHOP:
                        query += "/*SET_PRODUCTION_STATUS_FOR_FABJOB_DISPLAY*/" + Environment.NewLine;
                        query += $"UPDATE fabjob_date SET fabjob_date_production_status = 0" + Environment.NewLine +
                                 $"FROM fabjob_date" + Environment.NewLine +
                                 $"JOIN fabjob ON fabjob_date_id_fabjob = fabjob_id" + Environment.NewLine +
                                 $"WHERE fabjob_date_type = " + 2;
                        if (bradavan.Count == 1)
                        {
                            query += $" AND fabjob_id_parent = {bradavan[0]}";
                        }
                        else
                        {
                            query += $" AND fabjob_id_parent IN ( SELECT fabjob_id FROM @tempTable)";
                        }
                        break;

                    case Level.FABJOB_NASMETAL:
                        query = "/*SET_PRODUCTION_STATUS_FOR_FABJOB_DISPLAY*/" + Environment.NewLine +
                                $"UPDATE fabjob_date SET fabjob_date_production_status = 0" + Environment.NewLine +
                                $"WHERE fabjob_date_type = " + 2;
                        if (bradavan.Count == 1)
                        {
                            query += $" AND fabjob_date_id_fabjob = {bradavan[0]}";
                        }
                        else
                        {
                            query += $" AND fabjob_date_id_fabjob IN ( SELECT fabjob_id FROM @tempTable)";
                        }
                        break;
                }

                // The table parameter must be attached again because this command object is new.
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                if (bradavan.Count > 1)
                {
                    ConnexionManager.PlmMain.AddTableParameter(cmd, "@tempTable", bradavanFabJob, "fabjob_id");
                }
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            }
        }

        /// <summary>
        /// Mettre à jour la fabrication concernée
        /// </summary>
        public static void UpdateFabjobNeedCheckProductionListWs(List<int> lstwsId)
        {
            // The builder returns null when ProductionManager is absent, and then nothing runs;
            // otherwise the command executes on the Default connection.
            var command = GetDbCommandUpdateFabjobNeedCheckProduction(lstwsId);
            if (command != null)
                ConnexionManager.Default.ExecDbCommandNonQuery(command, false);
        }

        /// <summary>
        /// Builds, without executing it, an update that sets fabjob_production_need_check to 1. It
        /// targets the current company's active production rows that reach, through ws, type-2
        /// fabjob_date rows and fabjob_origin, a fabjob below status 500 with origin type 60.
        /// Returns null when ProductionManager is absent.
        /// </summary>
        public static DbCommand GetDbCommandUpdateFabjobNeedCheckProduction(List<int> lstwsId)
        {
            DbCommand cmd = null;
            if (ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
            {
                // string.Format writes the company id into {0} and {1} and 60 into {2}; these
                // values go into the text, not into bound parameters.
                var query = string.Format(@"UPDATE " +
                                          @"      fabjob_production " +
                                          @"SET " +
                                          @"      fabjob_production_need_check = 1 " +
                                          @"FROM " +
                                          @"      fabjob_production AS p " +
                                          @"WHERE " +
                                          @"      fabjob_production_id IN ( " +
                                          @"SELECT " +
                                          @"      fabjob_production_id " +
                                          @"FROM " +
                                          @"      fabjob_production " +
                                          @"JOIN ws WITH (NOLOCK) ON fabjob_production_id_link = ws.ws_numcom " +
                                          @"JOIN " +
                                          @"      fabjob_date WITH (NOLOCK) ON fabjob_date_ws_id = ws_id  " +
                                          @"JOIN " +
                                          @"      fabjob WITH (NOLOCK) ON fabjob_date_id_fabjob = fabjob_id  " +
                                          @"JOIN " +
                                          @"      fabjob_origin WITH (NOLOCK) ON fabjob_origin_fabjob_id = fabjob_id " +
                                          @"WHERE " +
                                          @"      fabjob_production_id_com = {0} " +
                                          @"      AND ws_com_id= {1} " +
                                          @"      AND fabjob_production_active = 1 " +
                                          @"      AND ws_active = 1 " +
                                          @"      AND fabjob_date_type = 2 " +
                                          @"      AND fabjob_status < 500 " +
                                          @"      AND fabjob_origin_type = {2}" +
                                          @" );", CurrentCompany.ID, CurrentCompany.ID, 60);
                // The command is created on Default, but the list parameter is added through
                // PlmMain cast to ConnectionMsSqlBase. That cast throws InvalidCastException if
                // PlmMain is not of that type.
                cmd = ConnexionManager.Default.GetCommand(query);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@nomenclatureList", lstwsId.ToArray());
            }
            return cmd;
        }

        /// <summary>
        /// Builds the same production update, optionally limited to one group. Returns null when
        /// ProductionManager is absent or the dictionary is empty.
        /// </summary>
        public static DbCommand GetDbCommandUpdateFabjobNeedCheckProduction(Dictionary<int, List<int>> bradavanWsToolDeleted, int grpId = -1)
        {
            DbCommand cmd = null;
            if (ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager) && bradavanWsToolDeleted.Count > 0)
            {
                var query = string.Format(@"UPDATE " +
                                            @"      fabjob_production " +
                                            @"SET " +
                                            @"      fabjob_production_need_check = 1 " +
                                            @"FROM " +
                                            @"      fabjob_production AS p " +
                                            @"WHERE " +
                                            @"      fabjob_production_id IN ( " +
                                            @"SELECT " +
                                            @"      fabjob_production_id " +
                                            @"FROM " +
                                            @"      fabjob_production " +
                                            @"JOIN ws WITH (NOLOCK) ON fabjob_production_id_link = ws.ws_numcom " +
                                            @"JOIN " +
                                            @"      fabjob_date WITH (NOLOCK) ON fabjob_date_ws_id = ws_id  " +
                                            @"JOIN " +
                                            @"      fabjob WITH (NOLOCK) ON fabjob_date_id_fabjob = fabjob_id  " +
                                            @"JOIN " +
                                            @"      fabjob_origin WITH (NOLOCK) ON fabjob_origin_fabjob_id = fabjob_id " +
                                            @"WHERE " +
                                            @"      fabjob_production_id_com = {0} " +
                                            @"      AND ws_com_id= {1} " +
                                            @"      AND fabjob_production_active = 1 " +
                                            @"      AND ws_active = 1 " +
                                            @"      AND fabjob_date_type = 2 " +
                                            @"      AND fabjob_status < 500 " +
                                            @"      AND fabjob_origin_type = {2}", CurrentCompany.ID, CurrentCompany.ID, 60);

                // A grpId other than the default -1 adds an EXISTS test. It requires a
                // fabjob_origin row, linked to a fabjob_grpline of that group, whose parent fabjob
                // is the fabjob being matched.
                if (grpId != -1)
                    query += string.Format(@"      AND EXISTS " +
                        @"      ( " +
                        @"      SELECT " +
                        @"		    * " +
                        @"      		FROM fabjob_origin WITH (NOLOCK) " +
                        @"		    INNER JOIN fabjob_grpline ON fabjob_grpline_fabjob_id = fabjob_origin_fabjob_id " +
                        @"		WHERE " +
                        @"		    fabjob_grpline_group_id = {0} " +
                        @"		    AND fabjob_origin_fabjob_id_parent = fabjob_id " +
                        @"      ) " , grpId);

                // The entries are flattened into one string: the key, two underscores, then the
                // list values joined by single underscores, with entries separated by " ;". For
                // {5: [1, 2], 7: [3]} this gives "5__1_2 ;7__3", in the dictionary's enumeration
                // order.
                string parametre = "";

                foreach (var item in bradavanWsToolDeleted)
                {
                    if (parametre != "")
                        parametre += " ;";

                    parametre += String.Format("{0}__{1}", item.Key, string.Join("_", item.Value));
                }

                // The closing parenthesis of the IN subquery and the semicolon are added only
                // here, after the flattened string.
                query += parametre + " );";

                // No parameter is attached; the command is returned unexecuted for the caller to
                // run.
                cmd = ConnexionManager.Default.GetCommand(query);
            }
            return cmd;
        }

        public static void UpdateFabjobNeedCheckProductionMef(List<int> bradavanMefId)
        {
            // Without ProductionManager the method returns without touching the database; with it,
            // the full check runs with a null connection object.
            if (ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
            {
                UpdateFabJobProductionFullCheck(bradavanMefId, null);
            }
        }

        public static void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds, ConnectionFlavorBase cnxObject)
        {
            // A null set is forwarded as null; otherwise the set is copied into a new list for the
            // list overload.
            UpdateFabJobProductionFullCheck(fabjobIds != null ? fabjobIds.ToList() : null, cnxObject);
        }

        public static bool GetCheckingProductionStatus(int mefId, ConnectionMsSql connection = null) { 
			// Wraps the id in a one-element set and discards the per-id results, keeping only
			// whether a recheck is needed.
			return GetCheckingProductionStatus(new HashSet<int>() { mefId }, out _, connection);
        }

        public static bool GetCheckingProductionStatus(HashSet<int> bradavanMefId, ConnectionMsSql connection = null)
        {
			// Discards the per-id dictionary and returns only the overall flag.
			return GetCheckingProductionStatus(bradavanMefId, out _, connection);
        }

        /// <summary>
        /// Returns true when at least one row from plm_get_fabjob_checking_status has STATUS false,
        /// and fills resultByMef with each returned ID_MEF and its STATUS. With no connection
        /// given, Default is used if it is a ConnectionMsSql; otherwise InvalidOperationException
        /// is thrown.
        /// </summary>
        public static bool GetCheckingProductionStatus(HashSet<int> bradavanMefId, out Dictionary<int, bool> resultByMef, ConnectionMsSql connection = null)
        {
            //Acces base SQL
            if (connection == null)
                if (ConnexionManager.Default is ConnectionMsSql)
                    connection = (ConnectionMsSql)ConnexionManager.Default;
                else
                    throw new InvalidOperationException("Type de connexion plm non supporté");

            string query = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            bool needRecheck = false;
            // The procedure is called with no inline argument; its input comes from the list
            // parameter added next.
            query = "Exec [plm_get_fabjob_checking_status]";
            cmd = connection.GetCommand(query);
            // The ids go to the stored procedure as a list parameter named @bradavanMefId, which must
            // match the procedure's parameter name.
            connection.AddIdListParameter(cmd, bradavanMefId, "@bradavanMefId");
            
            // Fills dt by reference; if it stays null, resultByMef stays empty and false is
            // returned.
            connection.GetSPTableEtDataAdapter(cmd, ref dt);

            resultByMef = new Dictionary<int, bool>();
            if (dt != null)
            {
                // Dictionary.Add throws ArgumentException if the procedure returns the same ID_MEF
                // twice. Rows (4, true) and (9, false) give {4: true, 9: false} and a true result;
                // rows that are all true, or no rows, give false.
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    int mefId = row["ID_MEF"].ToInt32();
                    bool status = row["STATUS"].ToBoolean();
                    resultByMef.Add(mefId, status);

                    if (status == false)
                        needRecheck = true;
                }
            }

            return needRecheck;
            }

        /// <summary>
        /// Sets fabjob_needrecalc_usi to 1 on every fabjob whose parent is one of the given ids and
        /// whose status is not exactly 500, on the Default connection. An empty list does nothing.
        /// </summary>
        public static void SetFabJobUsiCheck(List<int> bradavan)
        {
            if (bradavan.Count > 0)
            {
                // The fragments are joined with no separator, so the leading spaces of each one
                // keep UPDATE, fabjob and SET apart.
                string query = "\n/*UPDATE_FABJOB_NEEDRECALC_USI*/\r" +
                               "        UPDATE" +
                               "            fabjob" +
                               "        SET" +
                               "            fabjob_needrecalc_usi = 1\r" + Environment.NewLine;
                if (bradavan.Count == 1)
                {
                    query += $"       WHERE fabjob_status != 500 AND fabjob_id_parent = {bradavan[0]}";
                }
                else
                {
                    // Several ids are written into the text as an OR chain, not passed as a table
                    // parameter. [4, 9] produces a condition "( fabjob_id_parent = 4 ... OR
                    // fabjob_id_parent = 9 );".
                    query += $"       WHERE fabjob_status != 500 AND ( fabjob_id_parent = {bradavan[0]}";
                    for (int i = 1; i < bradavan.Count; i++)
                    {
                        query += $"       OR fabjob_id_parent = {bradavan[i]}";
                    }
                    query += " );";
                }
                DbCommand cmd = ConnexionManager.Default.GetCommand(query);
                ConnexionManager.Default.ExecDbCommandNonQuery(cmd, false);
            }
        }
        #endregion

        /// <summary>
        /// Delegates to Project_Factory.CheckPart with CheckPartLevel.Assembly fixed, passing the
        /// id and filter through unchanged.
        /// </summary>
        public static PartCheckState CheckPart(int mefId, CheckPartFilter filter) =>
             Project_Factory.CheckPart(CheckPartLevel.Assembly, mefId, filter);
    }
}
