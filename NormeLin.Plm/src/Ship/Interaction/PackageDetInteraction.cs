/*
 * Runs removal statements against the main PLM connection, selected by drawing, assembly or piece
 * identifiers, or by pairs of them. Each method first gets a count from the matching
 * PackageInteraction check and builds and executes a statement only when that count is positive.
 * The statement text is three lm.iwe results joined with newlines, with the identifiers placed
 * into the last one by string.Format. The result is the check count when nothing runs, otherwise
 * the value from ExecDbCommandNonQuery.
 */
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using Jalvavel.Fnc;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Plm.Ship.Interaction
{
    /// <summary>
    /// Holds no state: each call builds its own text and command, so calls can come in any order.
    /// </summary>
    public static class PackageDetInteraction
    {
        #region "Interaction avec la base de données"

        /// <summary>
        /// Supprime les éléments par dwgId.
        /// </summary>
        /// <param name="dwgIds"></param>
        /// <returns></returns>
        public static int RemoveByDwgIds(List<int> dwgIds)
        {
            DbCommand cmd = null;
            // An empty list returns 0 without querying anything, while a null list throws on
            // Count.
            if (dwgIds.Count > 0)
            {
                // A zero or negative count skips execution and is returned unchanged to the
                // caller.
                int rtn = PackageInteraction.CheckByDwgIds(dwgIds);
                if (rtn > 0)
                {
                    string sql = "";
                    sql += lm.iwe(772094) + Environment.NewLine;
                    sql += lm.iwe(772086) + Environment.NewLine;
                    // The ids become one string through string.Join with an lm.iwe separator, so a
                    // list [3, 7] yields "3", the separator, then "7", inserted at placeholder
                    // {0}.
                    sql += string.Format(lm.iwe(771100), string.Join(lm.iwe(772089), dwgIds.ToArray())) + Environment.NewLine;
                    cmd = ConnexionManager.PlmMain.GetCommand(sql);
                    rtn = ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                }
                // Either the check count (zero or less) or the execution result reaches the
                // caller, so callers cannot tell which of the two they got.
                return rtn;
            }
            return 0;
        }

        /// <summary>
        /// Supprime les éléments par assId.
        /// </summary>
        /// <param name="assIds"></param>
        /// <returns></returns>
        public static int RemoveByAssIds(List<int> assIds)
        {
            DbCommand cmd = null;
            if (assIds.Count > 0)
            {
                // The count comes from the WithParts variant of the assembly check, not from a
                // plain assembly check.
                int rtn = PackageInteraction.CheckByAssIdsWithParts(assIds);
                if (rtn > 0)
                {
                    string sql = "";
                    sql += lm.iwe(773853) + Environment.NewLine;
                    sql += lm.iwe(773785) + Environment.NewLine;
                    sql += string.Format(lm.iwe(772056), string.Join(lm.iwe(772017), assIds.ToArray())) + Environment.NewLine;
                    cmd = ConnexionManager.PlmMain.GetCommand(sql);
                    rtn = ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                }
                return rtn;
            }
            return 0;
        }

        /// <summary>
        /// Supprime les éléments par pceId.
        /// </summary>
        /// <param name="pceIds"></param>
        /// <returns></returns>
        public static int RemoveByPceIds(List<int> pceIds)
        {
            DbCommand cmd = null;
            if (pceIds.Count > 0)
            {
                // The piece path mirrors the drawing path: same empty-list guard,
                // check-then-execute order and return rule.
                int rtn = PackageInteraction.CheckByPceIds(pceIds);
                if (rtn > 0)
                {
                    string sql = "";
                    sql += lm.iwe(774528) + Environment.NewLine;
                    sql += lm.iwe(773660) + Environment.NewLine;
                    sql += string.Format(lm.iwe(774552), string.Join(lm.iwe(774511), pceIds.ToArray())) + Environment.NewLine;
                    cmd = ConnexionManager.PlmMain.GetCommand(sql);
                    rtn = ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                }
                return rtn;
            }
            return 0;
        }

        /// <summary>
        /// Supprime les éléments par assId et pceId.
        /// </summary>
        /// <param name="assId"></param>
        /// <param name="pceId"></param>
        /// <returns></returns>
        public static int RemoveByAssIdAndPceId(int assId, int pceId)
        {
            DbCommand cmd = null;
            // With no list guard, the check always runs, even for zero or negative ids.
            int rtn = PackageInteraction.CheckByAssIdAndPceId(assId, pceId);
            if (rtn > 0)
            {
                string sql = "";
                sql += lm.iwe(774503) + Environment.NewLine;
                sql += lm.iwe(776142) + Environment.NewLine;
                // pceId is argument {0} and assId is {1}, the reverse of the parameter order;
                // swapping them puts each id in the other's placeholder. No trailing newline is
                // added here.
                sql += string.Format(lm.iwe(776169), pceId, assId);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                rtn = ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            }
            return rtn;
        }

        /// <summary>
        /// Supprime les éléments par dwgId et assId.
        /// </summary>
        /// <param name="dwgId"></param>
        /// <param name="assId"></param>
        /// <returns></returns>
        public static int RemoveByDwgIdAndAssId(int dwgId, int assId)
        {
            DbCommand cmd = null;
            // Like RemoveByAssIds, this uses a WithParts check for its count.
            int rtn = PackageInteraction.CheckByDwgIdAndAssIdWithParts(dwgId, assId);
            if (rtn > 0)
            {
                string sql = "";
                sql += lm.iwe(775890) + Environment.NewLine;
                sql += lm.iwe(775850) + Environment.NewLine;
                // dwgId fills {0} and assId fills {1}, matching the parameter order.
                sql += string.Format(lm.iwe(775984), dwgId, assId);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                rtn = ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            }
            return rtn;
        }

        #endregion
    }
}
