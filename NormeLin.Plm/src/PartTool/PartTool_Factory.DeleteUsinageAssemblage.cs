/*
 * Builds and runs T-SQL batches that rebuild part tooling rows from the usi_usinage_pool table,
 * and refreshes in-memory part tooling tables. DeleteUsinageAssemblage deletes the matching rows
 * and then runs the statements from GetUsinageAssemblageSql, all inside one TRY/CATCH transaction
 * that rolls back on error. AddUsinageAssemblage sends the same generated statements in add mode,
 * without that wrapper. When Param.bPreAssemblage is on and a mef id list is given for
 * pce_part_mef, both methods put the query from SetRequeteRatPartForMef first and bind the id list
 * once the command exists. AddUsinageByShortCode runs a separate batch keyed on a tool-pair list
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Plm.Part;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Logic;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;

namespace NormeLin.Plm.PartTool
{
    public static partial class PartTool_Factory
    {

        // for Usinage Table or Assemblage Table.
        public static void DeleteUsinageAssemblage(string table, string column, IEnumerable<int> bradavan, int assemblyTolId, string tableAlias = null, HashSet<int> mefIdList = null)
        {
            // The alias falls back to the table name, so the generated SQL can qualify columns the
            // same way whether or not an alias is passed.
            if (tableAlias == null)
            {
                tableAlias = table;
            }

            var sql = new System.Text.StringBuilder();

            string templateTable = null, templateColumn = null;

            if (Param.bPreAssemblage)
            {
                // The mef prefix is used only when the id list is present and the table is exactly
                // "pce_part_mef". Setting templateTable here is also what later binds mefIdList as
                // a parameter.
                if (mefIdList != null && table == "pce_part_mef")
                {
                    templateTable = "pce_part_mef";
                    templateColumn = "pme_id";

                    sql.Append(Treatment_Tooling_Factory.SetRequeteRatPartForMef(templateTable, templateColumn));
                }
            }

            // SET NOCOUNT ON stops SQL Server from sending a row-count message for each statement
            // in the batch.
            sql.AppendLine("SET NOCOUNT ON");

            sql.AppendLine("    ");
            sql.AppendLine("");
            sql.AppendLine("BEGIN TRY");
            sql.AppendLine("BEGIN TRANSACTION");
            sql.AppendLine("    ");
            sql.AppendLine("");
            // The DELETE alias FROM table AS alias form lets the WHERE clause refer to the alias.
            sql.AppendLine($"DELETE {tableAlias} FROM");
            sql.AppendLine($"    {table} AS {tableAlias} ");

            // An empty bradavan goes to the IN branch and produces "IN ()", which SQL Server rejects,
            // so callers must pass at least one id.
            if (bradavan.Count() == 1)
            {
                // The ids are integers written straight into the SQL text. One id gives an
                // equality test; several give a list, for example {3,7} becomes "IN (3,7)".
                sql.AppendLine($"WHERE  {tableAlias}.{column} = {bradavan.First()}");
            }
            else
            {
                // Append is used instead of AppendLine so the AND clause continues the same line.
                // Rows whose trs_id is NULL or zero-length are not deleted, because DATALENGTH
                // returns NULL or 0 for them.
                sql.Append($"WHERE  {tableAlias}.{column} IN (" + string.Join(",", bradavan) + ")");
            }
            sql.AppendLine(" AND DATAlength(trs_id)>0");
            sql.AppendLine("--insert partool");
            sql.AppendLine("--for NEW temple part from pool, TOL_TRC=-1");
            sql.AppendLine("");
            // Passing false makes the generated part start with SET NOCOUNT ON instead of the pool
            // usi_ass update, and skips the add-only filters.
            sql.AppendLine(GetUsinageAssemblageSql(table, column, bradavan, false, assemblyTolId, tableAlias, templateColumn));
            sql.AppendLine("COMMIT TRANSACTION");
            // An error anywhere in the delete or the generated statements rolls back the whole
            // transaction and returns the error number and message as a result set.
            sql.AppendLine("END TRY BEGIN CATCH");
            sql.AppendLine("       ROLLBACK");
            sql.AppendLine(@"SELECT
		                          ERROR_NUMBER() AS ErrorNumber
		                        , ERROR_MESSAGE() AS ErrorMessage;");
            sql.AppendLine("END CATCH");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql.ToString());
            if (templateTable != null)
            {
                ConnexionManager.PlmMain.AddIdListParameter(cmd, mefIdList, templateTable);
            }
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// The generated statements run without a transaction wrapper. sql starts as null, and C#
        /// string concatenation treats null as empty, so the first += yields just the appended
        /// text.
        /// </summary>
        public static void AddUsinageAssemblage(string table, string column, IEnumerable<int> bradavan, int assemblyTolId, string tableAlias = null, HashSet<int> mefIdList = null)
        {
  
            string sql = null;
            string templateTable = null, templateColumn = null;

            if (Param.bPreAssemblage)
            {
                if (mefIdList != null && table == "pce_part_mef")
                {
                    templateTable = "pce_part_mef";
                    templateColumn = "pme_id";

                    sql += Treatment_Tooling_Factory.SetRequeteRatPartForMef(templateTable, templateColumn);
                }
            }

            sql += "SET NOCOUNT ON" + Environment.NewLine;

            // In add mode the batch marks the pool with the current user id, inserts the
            // aggregated rows, deletes empty pool rows for codified parts and then flags report
            // rows.
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sql + GetUsinageAssemblageSql(table, column, bradavan, true, assemblyTolId, tableAlias, templateColumn));
            if (templateTable != null)
            {
                ConnexionManager.PlmMain.AddIdListParameter(dbCommand, mefIdList, templateTable);
            }
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
        }


        /// <summary>
        ///  met à jour les données de partool pour la pièce. toutes les lignes, d'abord on supprime les lignes précédentes, après on rajoute la ligne venant de la base de données
        /// </summary>
        public static void UpdateParttoolForPart(PartTool_Table partToolTable, int pceId, bool fromArchive)
        {
            // Only rows of this part in the Unchanged state are removed, so Added or Modified rows
            // stay in the table.
            DataRow[] listOrgDataRow = partToolTable.SelectDataRows("pce_id=" + pceId, string.Empty, DataViewRowState.Unchanged);
            for (int i = 0; i < listOrgDataRow.Length; i++)
            {
                DataRow row = listOrgDataRow[i];
                partToolTable.Remove(row.ToSpRow<PartTool_Row>());
                // Calling AcceptChanges on each removed row commits whatever pending state the row
                // holds, so the removal is not carried as a change to save.
                row.AcceptChanges();
            }

            // The rows are then reloaded for the part from the database, or from the archive when
            // fromArchive is true, and appended.
            PartTool_Table tableFromDB = GetByPceId(pceId, false, fromArchive);
            partToolTable.AddRowFromTable(tableFromDB);

        }
        
        public static void AddUsinageByShortCode(IEnumerable<PartToolingPair> partToolingPairs)
        {
            DbCommand dbCommand;
            string sql = string.Empty;

            // For each part that has a row for the pair tool, the other tool rows of that part get
            // its quantity and time copied onto them.
            sql += @" update pce_tol
                       set pto_qty = RefPartool.pto_qty,
                       pto_tim = RefPartool.pto_tim
                       from (select pce_id, pto_qty, pto_tim from pce_tol where tol_id = @PAIR_TOOL_ID and tol_cor = @PAIR_TOOL_COR)
                       RefPartool inner join pce_tol
                       on RefPartool.pce_id = pce_tol.pce_id
                       where tol_id <> @PAIR_TOOL_ID or tol_cor <> @PAIR_TOOL_COR;" + Environment.NewLine;

            // A pce_tol row for the pair tool is inserted, with zero quantity and time, for each
            // tmp_toshow part of @REB_USER that lacks one. The comments come from the short code
            // whose sho_cod equals pce_ref, and the current user id is written into pto_ope and
            // pto_upc.
            sql += @"  INSERT INTO pce_tol (pce_id, pce_ref, pce_dsg, tol_id, tol_cor, pto_qty, pto_tim, pto_com1, pto_com2, pto_ope, pto_upc, pto_upd)
                        select
                        pce_part.pce_id, 
                        pce_part.pce_ref, 
                        pce_part.pce_dsg,
                        @PAIR_TOOL_ID, 
                        @PAIR_TOOL_COR,
                        0, 
                        0,
                        shortCode.sho_dsc,
                        shortCode.sho_tec,
                        " + CurrentUser.ID + @",
                        " + CurrentUser.ID;

            // The WHERE on prj.pje_id keeps only parts whose project equals their highest 'S'
            // project, so parts with no such project are dropped even though the join is LEFT.
            sql += @",
                        DATE
                        from tmp_toshow pce_part
                        LEFT JOIN (SELECT Pce_ID, MAX(pje_id) AS pje_id FROM PM_TAC_SEQ_V_Project WHERE raw_typ = 'S' GROUP BY pce_id) prj ON pce_part.pce_ID = prj.pce_ID
						LEFT JOIN tac_shortcode_sho shortCode ON shortCode.sho_cod = pce_part.pce_ref
                        WHERE pce_part.pce_id not in (select pce_id from pce_tol where tol_id=@PAIR_TOOL_ID and tol_cor=@PAIR_TOOL_COR)
                        and prj.pje_id = pce_part.project
                        and pce_part.REB_USER = @REB_USER;

                       Update pool 
                       set pto_qty = g.pto_qty,
                       pto_tim = g.pto_tim,
                       pto_upd = DATE
                       from usi_usinage_pool pool
                       join (select pce_id, max(pto_qty) as pto_qty, max(pto_tim) as pto_tim from pce_tol where tol_id = @PAIR_TOOL_ID and tol_cor = @PAIR_TOOL_COR group by pce_id) g on pool.pce_id = g.pce_id 
                       where pool.tol_id = @PAIR_TOOL_ID;" + Environment.NewLine;

            dbCommand = ConnexionManager.PlmMain.GetCommand(sql);

            // The pair list is bound under @PAIR_TOOL_ID through AddIntIntIntFloatListParameter.
            ConnexionManager.PlmMain.AddIntIntIntFloatListParameter(dbCommand, @"@PAIR_TOOL_ID", partToolingPairs);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
        }

        /// <summary>
        /// The batch is built in four steps: an optional pool update, an INSERT into the target
        /// table, a DELETE from the pool, and an optional report flag. The pool UPDATE in add mode
        /// has no WHERE clause, so every pool row gets the current user id.
        /// </summary>
        private static string GetUsinageAssemblageSql(string table, string column, IEnumerable<int> bradavan, bool isAdd, int assemblyTolId, string tableAlias = null, string templateColumn = null)
        {
            if (tableAlias == null)
            {
                tableAlias = table;
            }
            var sql = new System.Text.StringBuilder();
            if (isAdd)
            {
                sql.AppendLine("UPDATE usi_usinage_pool SET usi_ass = " + CurrentUser.ID);
            }
            else
            {
                sql.AppendLine("SET NOCOUNT ON");
            }
            // The inserted rows are grouped per part and tool, with quantity and time summed and
            // the other columns taking their maximum. For example, two pool rows with quantity 2
            // and 3 give one row with quantity 5.
            sql.AppendLine(@"INSERT INTO " + table + @"
                        (pce_id, tol_id, tol_cor, pto_qty, pto_tim, pto_ope, pto_upc, pto_upd)
                        SELECT " + tableAlias + @".pce_id, tol_id, max(tol_cor), 
                            SUM(pto_qty) as pto_qty, SUM(pto_tim) as pto_tim, 
                            MAX(pto_ope), MAX(pto_upc), MAX(pto_upd) ");
            sql.AppendLine("FROM pce_part");
            if (templateColumn != null)
            {
                // This join uses templateColumn ("pme_id") as the joined table name.
                sql.AppendLine("INNER JOIN " + templateColumn + " on pme_id=" + table + ".pme_id");
            }
            sql.AppendLine("inner JOIN usi_usinage_pool on usi_usinage_pool.pce_id = pce_part.pce_id");
            // A pool row qualifies when its tol_cor is 0 or equal to tol_cor. The parenthesis
            // opened here is closed by the GROUP BY line, so the GUID filter sits inside it.
            sql.AppendLine("WHERE (usi_usinage_pool.tol_cor=0 or usi_usinage_pool.tol_cor=tol_cor");
            if (Param.GestionGuid)
            {
                sql.AppendLine("       and    (");
                // With GUID management on, a row must be either unassigned with no GUID, or carry
                // a GUID linked to a valid type-1 person entry.
                sql.AppendLine(" (usi_usinage_pool.gid_assigned_to IS NULL and usi_usinage_pool.gid_id IS NULL)");
                sql.AppendLine(" or");
                sql.AppendLine(" (usi_usinage_pool.gid_id IN ");
                sql.AppendLine("  (select distinct gid_id from tac_guids_gid where pgi_id in (select pgi_id from tac_personnes_gids_pgi_v_valid where pgi_id is not null and PGI_TYP = 1 union select null as pgi_id))");
                sql.AppendLine(" )");
                sql.AppendLine(") ");
            }
            sql.AppendLine("                            ) GROUP BY pce_id, tol_id");
            sql.AppendLine("DELETE FROM usi_usinage_pool");
            // Pool rows are deleted only when their quantity or time is zero. DISTINCT and the
            // pce_typ_codif = 1 filter appear in this subquery only when templateColumn is set.
            sql.AppendLine("WHERE (pto_qty = 0 OR pto_tim = 0) AND pce_id in (SELECT " + "DISTINCT ".If(templateColumn != null).Else("") + tableAlias + ".pce_id FROM pce_part " + "WHERE pce_typ_codif = 1".If(templateColumn != null).Else("") + ")");
            // Only tool codes above the assembly id are deleted. For example, with assemblyTolId
            // 5, rows with tol_cor 6 or higher go and those with 5 or lower stay.
            sql.AppendLine("AND tol_cor > " + assemblyTolId + "  ");
            if (isAdd)
            {
                sql.AppendLine("AND pce_id in (SELECT pce_id FROM pce_part WHERE pce_typ_codif = 1)");
            }
            if (bradavan.Count() == 1)
            {
                sql.AppendLine("AND " + tableAlias + "." + column + " = " + bradavan.First());
            }
            else
            {
                // Append leaves the list on the same line, so the ";" below closes the DELETE
                // there.
                sql.Append("AND " + tableAlias + "." + column + " IN (" + string.Join(",", bradavan) + ")");
            }
            sql.AppendLine(";");
            if (isAdd)
            {
                // In add mode, report rows whose reb_usi_ass is still null are set to 1
                // afterwards.
                sql.AppendLine("UPDATE reb_rapportbon_reb SET reb_usi_ass = 1 WHERE reb_usi_ass is null");
            }
            return sql.ToString();
        }
    }
}
