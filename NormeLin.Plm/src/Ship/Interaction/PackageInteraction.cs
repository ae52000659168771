/*
 * Builds SQL text that selects rows of cpck_package_detail by drawing, assembly or piece
 * identifiers, embeds it in a text template, and runs the result as a non-query on the shared
 * ConnexionManager.PlmMain connection, returning an affected-row count. Each public Check method
 * picks one private query builder, appends a newline and sometimes a line echoing its arguments,
 * formats that into MainQueryTemplate, and hands the command to ExecCommandNonQuery. That helper
 * runs the command and, only when the count is positive, builds and runs a second command from
 * FollowUpQueryTemplate, moving the first command's parameters onto it. The class keeps no state;
 * the list-based methods return 0 without touching the database for an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Ship.Interaction
{
    /// <summary>
    /// Every member is static, and all database access goes through ConnexionManager.PlmMain.
    /// </summary>
    public static class PackageInteraction
    {
        /// <summary>
        /// Template for the second command that ExecCommandNonQuery runs after a positive count;
        /// string.Format puts the query text at {0} between two dashed separator lines, and
        /// 16.ToString() renders as "16".
        /// </summary>
        private static string FollowUpQueryTemplate()
        {
            return "Les partiels sont contenus dans " + 16.ToString() + Environment.NewLine +
                "Vérifier dans les colis:" + Environment.NewLine +
                "--------------" + Environment.NewLine +
                "{0}" + Environment.NewLine +
                "--------------" + Environment.NewLine +
                "Vérifier dans les colis" + ":" + Environment.NewLine;
        }
        /// <summary>
        /// Template for the first command of every public Check method; {0} is followed directly by
        /// the dashed separator with no newline, so callers append Environment.NewLine to the query
        /// to put the separator on its own line.
        /// </summary>
        private static string MainQueryTemplate()
        {
            return "L'ensemble est contienu dans " + 16.ToString() + Environment.NewLine +
                "Vérifier dans les colis:" + Environment.NewLine +
                "--------------" + Environment.NewLine +
                "{0}" + "--------------" + Environment.NewLine;
        }
        private static string CheckAssembliesByDwgIdQuery()
        {
            return "SELECT pck_ass_id AS assId, ass_qty, pck.*, pck_prep.*, ass_code, ass_rev_code, ass_ind" + Environment.NewLine +
                " FROM cpck_package_detail pck" + Environment.NewLine +
                " LEFT JOIN cpck_package_preparation pck_prep ON pck_prep.pck_prep_id = pck.pck_prep_id" + Environment.NewLine +
                " LEFT JOIN cprj_project_assembly pja ON cast(pja.pja_id as varchar) = pck_ass_id::varchar" + Environment.NewLine +
                " WHERE pck.pck_ass_dwg_id = @pck_ass_dwg_id AND pck.pck_ass_id IS NOT NULL";
        }
        /// <summary>
        /// Part ids in pck_par_id are text made of the nesting-part id plus a level suffix: pnp_id
        /// 42 matches "42_l" in the level-one table and "42_l2" in the level-two table. The two
        /// branches apply the same drawing filter, one per level, and UNION merges them while
        /// dropping duplicate rows.
        /// </summary>
        private static string CheckPartsByDwgIdQuery()
        {
            return "SELECT pck_par_id AS parId, par_qty, pck.*, pck_prep.*, par_code, par_rev_code, par_ind" + Environment.NewLine +
                " FROM cpck_package_detail pck" + Environment.NewLine +
                " LEFT JOIN cpck_package_preparation pck_prep ON  pck_prep.pck_prep_id = pck.pck_prep_id" + Environment.NewLine +
                " LEFT JOIN cprj_project_nesting_parts_level_one pnp ON CONCAT(pnp.pnp_id, '_l') = pck_par_id::varchar" + Environment.NewLine +
                " WHERE pck.pck_par_dwg_id = @pck_par_dwg_id AND pck.pck_par_id IS NOT NULL" + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT pck_par_id AS parId, par_qty, pck.*, pck_prep.*, par_code, par_rev_code, par_ind" + Environment.NewLine +
                " FROM cpck_package_detail pck" + Environment.NewLine +
                " LEFT JOIN cpck_package_preparation pck_prep ON  pck_prep.pck_prep_id = pck.pck_prep_id" + Environment.NewLine +
                " LEFT JOIN cprj_project_nesting_parts_level_two pnp ON CONCAT(pnp.pnp_id, '_l2') = pck_par_id::varchar" + Environment.NewLine +
                " WHERE pck.pck_par_dwg_id = @pck_par_dwg_id AND pck.pck_par_id IS NOT NULL";
        }
        private static string CheckPartsByDwgIdAndAssIdQuery()
        {
            return "SELECT pck_par_id AS parId, par_qty, pck.*, pck_prep.*, par_code, par_rev_code, par_ind" + Environment.NewLine +
                " FROM cpck_package_detail pck" + Environment.NewLine +
                " LEFT JOIN cpck_package_preparation pck_prep ON  pck_prep.pck_prep_id = pck.pck_prep_id" + Environment.NewLine +
                " LEFT JOIN cprj_project_nesting_parts_level_one pnp ON CONCAT(pnp.pnp_id, '_l') = pck_par_id::varchar" + Environment.NewLine +
                " LEFT JOIN cprj_project_assembly_level_one pal1 ON  pal1.pal1_project_nesting_id = pnp.pnp_id" + Environment.NewLine +
                " WHERE pck.pck_par_dwg_id = @pck_par_dwg_id AND pck.pck_par_id IS NOT NULL AND pck.pck_ass_id = @pck_ass_id" + Environment.NewLine +
                " AND pal1.pal1_project_assembly_id = @pck_ass_id" + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT pck_par_id AS parId, par_qty, pck.*, pck_prep.*, par_code, par_rev_code, par_ind" + Environment.NewLine +
                " FROM cpck_package_detail pck" + Environment.NewLine +
                " LEFT JOIN cpck_package_preparation pck_prep ON  pck_prep.pck_prep_id = pck.pck_prep_id" + Environment.NewLine +
                " LEFT JOIN cprj_project_nesting_parts_level_two pnp ON CONCAT(pnp.pnp_id, '_l2') = pck_par_id::varchar" + Environment.NewLine +
                " LEFT JOIN cprj_project_assembly_level_two pal2 ON  pal2.pal2_project_nesting_id = pnp.pnp_id" + Environment.NewLine +
                " WHERE pck.pck_par_dwg_id = @pck_par_dwg_id AND pck.pck_par_id IS NOT NULL AND pck.pck_ass_id = @pck_ass_id" + Environment.NewLine +
                " AND pal2.pal2_project_assembly_id = @pck_ass_id";
        }
        private static string CheckByDwgIdAndAssIdQuery()
        {
            return "SELECT pck_ass_id AS assId, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_id IS NOT NULL" + Environment.NewLine +
                " AND pck_ass_dwg_id = " + Environment.NewLine +
                " (SELECT pca_dwg_id FROM cprj_project_assembly WHERE pja_id = @pck_ass_id" + Environment.NewLine +
                " AND pca_dwg_id = @pck_ass_dwg_id)";
        }
        /// <summary>
        /// The first branch matches the assembly's own drawing, the second the drawings of
        /// level-two nestings under level-two assemblies of that project assembly, restricted to
        /// the same drawing. In a UNION the column names come from the first branch, so the column
        /// is named assIdLevelOne for rows from both branches.
        /// </summary>
        private static string CheckByDwgIdAndAssIdWithPartsQuery()
        {
            return "SELECT pck_ass_id AS assIdLevelOne, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_id IS NOT NULL" + Environment.NewLine +
                " AND pck_ass_dwg_id = " + Environment.NewLine +
                " (SELECT pca_dwg_id FROM cprj_project_assembly WHERE pja_id = @pck_ass_id" + Environment.NewLine +
                " AND pca_dwg_id = @pck_ass_dwg_id)" + Environment.NewLine +
                " UNION" + Environment.NewLine +
                " SELECT pck_ass_id AS assIdLevelTwo, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_id IS NOT NULL" + Environment.NewLine +
                " AND pck_ass_dwg_id in" + Environment.NewLine +
                " (SELECT panl2.panl2_dwg_id FROM cprj_project_assembly_level_two pal2"+Environment.NewLine+
                " LEFT JOIN cprj_project_assembly_nesting_level_two panl2 ON panl2.panl2_assembly_level_two_id = pal2.pal2_id"+Environment.NewLine+
                " WHERE pal2_project_assembly_id = @pck_ass_id" + Environment.NewLine +
                " AND panl2.panl2_dwg_id = @pck_ass_dwg_id)";
        }
        /// <summary>
        /// Rows whose assembly id is in the {0} list and also exists in cprj_project_assembly.
        /// </summary>
        private static string CheckByAssIdsQuery()
        {
            return "SELECT pck_ass_id AS assId, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_id IN (SELECT pja_id FROM cprj_project_assembly" + Environment.NewLine +
                " WHERE pja_id in ({0}))";
        }
        /// <summary>
        /// Same pattern as the assembly-id list, filtering pck_ass_dwg_id against drawings known to
        /// cprj_project_assembly.
        /// </summary>
        private static string CheckByDwgIdsQuery()
        {
            return "SELECT pck_ass_id AS assId, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_dwg_id IN (SELECT pca_dwg_id FROM cprj_project_assembly" + Environment.NewLine +
                " WHERE pca_dwg_id in ({0}))";
        }
        /// <summary>
        /// Adds to the assembly-id match the rows whose drawing belongs to a level-two nesting of a
        /// level-two assembly under any listed project assembly; {0} appears in both branches.
        /// </summary>
        private static string CheckByAssIdsWithPartsQuery()
        {
            return "SELECT pck_ass_id AS assIdLevelOne, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_id IN (SELECT pja_id FROM cprj_project_assembly" + Environment.NewLine +
                " WHERE pja_id in ({0}))" + Environment.NewLine +
                " UNION" + Environment.NewLine +
                " SELECT pck_ass_id AS assIdLevelTwo, * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_dwg_id IN (SELECT panl2.panl2_dwg_id FROM cprj_project_assembly_level_two pal2" + Environment.NewLine +
                " LEFT JOIN cprj_project_assembly_nesting_level_two panl2 ON panl2.panl2_assembly_level_two_id = pal2.pal2_id" + Environment.NewLine +
                " WHERE pal2.pal2_project_assembly_id in ({0}))";
        }
        /// <summary>
        /// Loose parts only: rows with no assembly id and a drawing id of 0 whose part id is a
        /// listed id in its "_l" or "_l2" text form, gathered through the derived table aliased
        /// pnp.
        /// </summary>
        private static string CheckByPceIdsQuery()
        {
            return "SELECT * FROM cpck_package_detail" + Environment.NewLine +
                " WHERE pck_ass_id IS NULL" + Environment.NewLine +
                " AND pck_ass_dwg_id = 0" + Environment.NewLine +
                " AND pck_par_id IN (SELECT pnp.id FROM (" +
                "   SELECT CONCAT(pnp_id, '_l') as id FROM cprj_project_nesting_parts_level_one"+Environment.NewLine +
                "   WHERE CONCAT(pnp_id, '_l') in ({0})"+Environment.NewLine +
                "   UNION"+Environment.NewLine +
                "   SELECT CONCAT(pnp_id, '_l2') as id FROM cprj_project_nesting_parts_level_two"+Environment.NewLine +
                "   WHERE CONCAT(pnp_id, '_l2') in ({0})) pnp)";
        }
        /// <summary>
        /// Parts inside an assembly: each branch keeps rows that have an assembly id and a listed
        /// level-one ("_l") or level-two ("_l2") part id, and joins the assembly table of the same
        /// level on that assembly id.
        /// </summary>
        private static string CheckAssembliesByPceIdsQuery()
        {
            return "SELECT pck.*,pal1.* FROM cpck_package_detail pck"+Environment.NewLine +
                " LEFT JOIN cprj_project_assembly_level_one pal1 ON pal1.pal1_id = pck.pck_ass_id" + Environment.NewLine +
                " WHERE pck_ass_id IS NOT NULL AND pck_par_id IN (SELECT CONCAT(pnp_id, '_l') FROM" +
                " cprj_project_nesting_parts_level_one WHERE CONCAT(pnp_id, '_l') in ({0}))" + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT pck.*,pal2.* FROM cpck_package_detail pck" + Environment.NewLine +
                " LEFT JOIN cprj_project_assembly_level_two pal2 ON pal2.pal2_id = pck.pck_ass_id" + Environment.NewLine +
                " WHERE pck_ass_id IS NOT NULL AND pck_par_id IN (SELECT CONCAT(pnp_id, '_l2') FROM" +
                " cprj_project_nesting_parts_level_two WHERE CONCAT(pnp_id, '_l2') in ({0}))";
        }
        private static string CheckByAssIdAndPceIdQuery()
        {
            return "SELECT * FROM cpck_package_detail WHERE pck_ass_id IS NULL" + Environment.NewLine +
                " AND pck_ass_dwg_id = 0" + Environment.NewLine +
                " AND pck_par_id = (SELECT par_id FROM (" +
                "   SELECT CONCAT(pnp_id, '_l') as par_id , pnp_project_assembly_id AS ass_id FROM cprj_project_nesting_parts_level_one" + Environment.NewLine +
                "   WHERE CONCAT(pnp_id, '_l') = @pck_par_id AND pnp_project_assembly_id = @pck_ass_id"+Environment.NewLine +
                "   UNION"+Environment.NewLine +
                "   SELECT CONCAT(pnp_id, '_l2') as par_id, pnp_project_assembly_id AS ass_id FROM cprj_project_nesting_parts_level_two" + Environment.NewLine +
                "   WHERE CONCAT(pnp_id, '_l2') = @pck_par_id AND pnp_project_assembly_id = @pck_ass_id) q1" +
                "   UNION" + Environment.NewLine +
                "   SELECT par_id FROM (" +
                "   SELECT CONCAT(pnp_id, '_l') as par_id , pnp_assembly_parent_id AS ass_id FROM cprj_project_nesting_parts_level_one" + Environment.NewLine +
                "   WHERE CONCAT(pnp_id, '_l') = @pck_par_id AND pnp_assembly_parent_id = @pck_ass_id" + Environment.NewLine +
                "   UNION" + Environment.NewLine +
                "   SELECT CONCAT(pnp_id, '_l2') as par_id , pnp_assembly_parent_id AS ass_id FROM cprj_project_nesting_parts_level_two" + Environment.NewLine +
                "   WHERE CONCAT(pnp_id, '_l2') = @pck_par_id AND pnp_assembly_parent_id = @pck_ass_id) q2)";
        }
        /// <summary>
        /// Returns the main command's count plus, when that count is above zero, the follow-up
        /// command's count; a count of 0 or less is returned as is and no second command is built.
        /// </summary>
        private static int ExecCommandNonQuery(DbCommand dbCommand, string query)
        {
            int result = 0;
            // The connection is left open after the call, so the follow-up statement can run on it
            // straight after.
            result = ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand);
            if (result > 0)
            {
                // The follow-up text reuses the bare query rather than the already wrapped main
                // text, so the query is not nested inside both templates.
                string followUpQuery = string.Format(FollowUpQueryTemplate(), query);
                var cmd = ConnexionManager.PlmMain.GetCommand(followUpQuery);
                // Parameters are copied to an array and the original collection is cleared before
                // they are added to the new command, so each DbParameter sits in one collection at
                // a time, as ADO.NET providers commonly require; dbCommand is left with no
                // parameters.
                DbParameter[] param = new DbParameter[dbCommand.Parameters.Count];
                dbCommand.Parameters.CopyTo(param, 0);
                dbCommand.Parameters.Clear();
                cmd.Parameters.AddRange(param);
                // The two counts are summed, e.g. 3 from the main command and 2 from the follow-up
                // return 5.
                result += ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);
            }
            return result;
        }
        /// <summary>
        /// Binds the drawing id and quantity as Int32 parameters; both move to the follow-up
        /// command if the main one reports a positive count.
        /// </summary>
        public static int CheckAssembliesByDwgId(int dwgId, int qty)
        {
            string query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckAssembliesByDwgIdQuery() + Environment.NewLine;
            string result = string.Format(MainQueryTemplate(), query);
            DbCommand command = ConnexionManager.PlmMain.GetCommand(result);
            ConnexionManager.PlmMain.AddParameter(command, "pck_ass_dwg_id", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(command, "ass_qty", DbType.Int32, qty);
            return ExecCommandNonQuery(command, query);
        }
        /// <summary>
        /// Same flow as the assembly variant, with the two-level part query and par_qty as the
        /// quantity parameter name.
        /// </summary>
        public static int CheckPartsByDwgId(int dwgId, int qty)
        {
            string query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckPartsByDwgIdQuery() + Environment.NewLine;
            string result = string.Format(MainQueryTemplate(), query);
            DbCommand command = ConnexionManager.PlmMain.GetCommand(result);
            ConnexionManager.PlmMain.AddParameter(command, "pck_par_dwg_id", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(command, "par_qty", DbType.Int32, qty);
            return ExecCommandNonQuery(command, query);
        }
        public static int CheckPartsByDwgIdAndAssId(int dwgId, int assId, int qty)
        {
            string query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckPartsByDwgIdAndAssIdQuery() + Environment.NewLine;
            string result = string.Format(MainQueryTemplate(), query);
            DbCommand command = ConnexionManager.PlmMain.GetCommand(result);
            ConnexionManager.PlmMain.AddParameter(command, "pck_par_dwg_id", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(command, "pck_ass_id", DbType.Int32, assId);
            ConnexionManager.PlmMain.AddParameter(command, "par_qty", DbType.Int32, qty);
            return ExecCommandNonQuery(command, query);
        }
        /// <summary>
        /// The command is built straight from the text with no parameters added, so
        /// ExecCommandNonQuery has none to move.
        /// </summary>
        public static int CheckByDwgIdAndAssId(int dwgId, int assId)
        {
            string query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByDwgIdAndAssIdQuery() + Environment.NewLine;
            // Echoes the arguments as a line after the query, e.g. dwgId 12 and assId 7 give
            // "dwg_id = 12 et ass_id = 7"; this line ends up in both the main and follow-up text.
            query += string.Format("dwg_id = {0} et ass_id = {1}", dwgId, assId) + Environment.NewLine;
            string result = string.Format(MainQueryTemplate(), query);
            return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
        }
        /// <summary>
        /// Same flow as CheckByDwgIdAndAssId, using the query that also covers level-two assembly
        /// nestings.
        /// </summary>
        public static int CheckByDwgIdAndAssIdWithParts(int dwgId, int assId)
        {
            string query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByDwgIdAndAssIdWithPartsQuery() + Environment.NewLine;
            query += string.Format("dwg_id = {0} et ass_id = {1}", dwgId, assId) + Environment.NewLine;
            string result = string.Format(MainQueryTemplate(), query);
            return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
        }
        /// <summary>
        /// A null list throws NullReferenceException at the Count check; an empty list returns 0
        /// without building or running a command.
        /// </summary>
        public static int CheckByAssIds(List<int> assIds)
        {
            if (assIds.Count > 0)
            {
                var query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByAssIdsQuery() + Environment.NewLine;
                // string.Join binds to its generic overload for the int array, so ids 3 and 5
                // render as "ass_id = [3,5]".
                query += string.Format("ass_id = [{0}]", string.Join(",", assIds.ToArray())) + Environment.NewLine;
                string result = string.Format(MainQueryTemplate(), query);
                return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
            }
            else return 0;
        }
        /// <summary>
        /// Same shape as CheckByAssIds, echoing the list as "pca_dwg_id = [...]".
        /// </summary>
        public static int CheckByDwgIds(List<int> dwgIds)
        {
            if (dwgIds.Count > 0)
            {
                var query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByDwgIdsQuery() + Environment.NewLine;
                query += string.Format("pca_dwg_id = [{0}]", string.Join(",", dwgIds.ToArray())) + Environment.NewLine;
                string result = string.Format(MainQueryTemplate(), query);
                return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
            }
            else return 0;
        }
        /// <summary>
        /// Same shape as CheckByAssIds, with the query that also matches level-two nesting
        /// drawings.
        /// </summary>
        public static int CheckByAssIdsWithParts(List<int> assIds)
        {
            if (assIds.Count > 0)
            {
                var query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByAssIdsWithPartsQuery() + Environment.NewLine;
                query += string.Format("ass_id = [{0}]", string.Join(",", assIds.ToArray())) + Environment.NewLine;
                string result = string.Format(MainQueryTemplate(), query);
                return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
            }
            else return 0;
        }
        /// <summary>
        /// Piece ids are echoed under the label pce_id; the query targets rows with no assembly.
        /// </summary>
        public static int CheckByPceIds(List<int> pceIds)
        {
            if (pceIds.Count > 0)
            {
                var query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByPceIdsQuery() + Environment.NewLine;
                query += string.Format("pce_id = [{0}]", string.Join(",", pceIds.ToArray())) + Environment.NewLine;
                string result = string.Format(MainQueryTemplate(), query);
                return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
            }
            else return 0;
        }
        /// <summary>
        /// Same list handling as CheckByPceIds, with the query for parts held inside assemblies.
        /// </summary>
        public static int CheckAssembliesByPceIds(List<int> pceIds)
        {
            if (pceIds.Count > 0)
            {
                var query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckAssembliesByPceIdsQuery() + Environment.NewLine;
                query += string.Format("pce_id = [{0}]", string.Join(",", pceIds.ToArray())) + Environment.NewLine;
                string result = string.Format(MainQueryTemplate(), query);
                return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
            }
            else return 0;
        }
        /// <summary>
        /// The pair is echoed as "ass_id = {assId} et pce_id = {pceId}", and, as with the
        /// drawing-and-assembly variants, no parameters are added to the command.
        /// </summary>
        public static int CheckByAssIdAndPceId(int assId, int pceId)
        {
            string query = NormeLin.Plm.Ship.Interaction.PackageInteraction.CheckByAssIdAndPceIdQuery() + Environment.NewLine;
            query += string.Format("ass_id = {0} et pce_id = {1}", assId, pceId) + Environment.NewLine;
            string result = string.Format(MainQueryTemplate(), query);
            return ExecCommandNonQuery(ConnexionManager.PlmMain.GetCommand(result), query);
        }
    }
}
