/*
 * Loads nest bar rows from the vDePlmNestBarDorrevik view into a NestBar_Table, filtered by a mef
 * id together with a bar, one or more workshops, or a workshop list with certification rules.
 * Every query method follows the same steps. It builds SQL text, binds parameters through
 * ConnexionManager.PlmMain, and fills an SP_DataTable through an adapter stored in the class's
 * shared dataAdapter field. It then makes the release column nullable and wraps the table. Because
 * dataAdapter is shared, only the adapter from the most recent query remains. The single-workshop
 * overload delegates to the list overload.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using NormeLin;
using static ValvoNia.Base.Extensions.StringExtensions;

namespace NormeLin.Plm.NestBar
{
    #region NestBar_Factory
    public static partial class NestBar_Factory
    {
        #region methodes
        public static NestBar_Table GetByMefId(int mefId)
        {
            NestBar_Table Tb = null;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            try
            {
                string sql = string.Empty;
                sql += "Select * From vDePlmNestBarDorrevik With (Nolock)" + Environment.NewLine;

                sql += "Where (NestBarMefId = @MefId)" + Environment.NewLine;

                sql += "Order by [NestBarNum]" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, cste_DBP_MefId, System.Data.DbType.Int32, mefId);

                // The adapter is kept in dataAdapter so the loaded rows can be written back later. Each
                // call overwrites the previous one.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                // Allows the release column to hold null in the loaded table, so rows with no
                // release value are accepted when the table is edited or written back through
                // dataAdapter.
                dt.Columns[NestBar_Table.cste_PBN_Release].AllowDBNull = true;

                Tb = new NestBar_Table(dt);
            }
            catch
            { throw; }

            // The catch only rethrows, so any database or parameter error reaches the caller
            // unchanged, and Tb is returned only when loading succeeded.
            return Tb;
        }

        /// <summary>
        /// Selects all bars sharing the unit of measure reached from barId. The path runs from the
        /// bar to its skeleton, then to the skeleton's plan workshop, then to that plan's
        /// production workshop, and finally to that workshop's UomIds.
        /// </summary>
        public static NestBar_Table GetByMefAndBar(int mefId, int barId)
        {
            NestBar_Table Tb = null;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            try
            {
                string sql = string.Empty;
                sql += "SELECT * From vDePlmNestBarDorrevik WITH (NOLOCK)" + Environment.NewLine;
                // Each level except the outer In uses "=", so each inner subquery must return at
                // most one row, or SQL Server raises an error at run time.
                sql += "WHERE UomId In (SELECT UomId FROM dbo.tVmProdWorkShop WITH (NOLOCK)" + Environment.NewLine;
                sql += "WHERE ProdWsId = (SELECT ProdWs_Id FROM dbo.tPrPlanWorkShop WITH (NOLOCK)" + Environment.NewLine;
                sql += "                    WHERE PlanWs_Id = (SELECT PlanWs_Id FROM dbo.tPrNestBarSkeleton WITH (NOLOCK)" + Environment.NewLine;
                sql += "                        WHERE NestBarSkel_Id = (SELECT NestBarSkel_SkeletId FROM dbo.tPrNestBarDorrevik WITH (NOLOCK)" + Environment.NewLine;
                sql += "                            WHERE NestBarDorrevik_Id = @BarId))))" + Environment.NewLine;
                sql += "ORDER BY NestBarNum" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, cste_DBP_MefId, System.Data.DbType.Int32, mefId);
                ConnexionManager.PlmMain.AddParameter(cmd, cste_DBP_BarId, System.Data.DbType.Int32, barId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                dt.Columns[NestBar_Table.cste_PBN_Release].AllowDBNull = true;

                Tb = new NestBar_Table(dt);
            }
            catch
            { throw; }

            return Tb;
        }

        /// <summary>
        /// Wraps the single id in a list, so the call always takes the single-value branch of the
        /// list overload.
        /// </summary>
        public static NestBar_Table GetByMefAndWs(int mefId, int wsId)
        {
            return GetByMefAndWs(mefId, new List<int> { wsId });
        }

        public static NestBar_Table GetByMefAndWs(int mefId, IEnumerable<int> wsIdList)
        {
            // Removes duplicate ids before counting, so a list such as {5, 5} counts as one and
            // uses the scalar parameter instead of the list table. A null list makes the HashSet
            // constructor throw.
            HashSet<int> wsIdHashList = new HashSet<int>(wsIdList);

            NestBar_Table Tb = null;
            DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                // The two format arguments are gated on opposite conditions on the distinct count,
                // so the Where clause holds either the list-table lookup or the scalar comparison
                // ahead of the mef filter.
                string sql = string.Format(
                    "SELECT *" 
                    + Environment.NewLine
                    + "FROM   [vDePlmNestBarDorrevik]" 
                    + Environment.NewLine
                    + "WHERE {0}{1} And NestBarMefId = @MefId"
                    + Environment.NewLine
                    + "ORDER BY [NestBarNum]"
                    + Environment.NewLine,
                    ("([NestbarWsId] In (Select * From " + cste_PAM_WsListTableName + "))").If(wsIdHashList.Count != 1),
                    "([NestbarWsId] = (@MkNestBar_WorkshopId))".If(wsIdHashList.Count == 1)
                    );

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain
                    .AddIntParameter(cmd, cste_DBP_MefId, mefId);

                // Mirrors the choice made in the SQL text. For {3}, the value 3 is bound under
                // cste_DBP_WsId for @MkNestBar_WorkshopId. For {3, 7}, or an empty set, the ids go
                // into the list table named by cste_PAM_WsListTableName.
                if (wsIdHashList.Count == 1)
                {
                    ConnexionManager.PlmMain
                        .AddIntParameter(cmd, cste_DBP_WsId, System.Linq.Enumerable.First(wsIdHashList));
                }
                else
                {
                    ConnexionManager.PlmMain
                        .AddIdListParameter(cmd, wsIdHashList, cste_PAM_WsListTableName);
                }

                dataAdapter = ConnexionManager.PlmMain
                    .GetSPTableEtDataAdapter(cmd, ref dt);

                dt.Columns[NestBar_Table.cste_PBN_Release].AllowDBNull = true;

                Tb = new NestBar_Table(dt);

            }
            catch
            { throw; }

            return Tb;
        }

        /// <summary>
        /// Returns bars of the mef in the given workshops with CertificationStatus null or 1.
        /// Duplicates are collapsed to the lowest NestbarId per NestbarNum, zone part and category,
        /// counting only parts of type 1. The results can be narrowed to nesIds and can drop locked
        /// bar numbers.
        /// </summary>
        public static NestBar_Table GetByMefAndBradavanWs(
            int mefId
            , List<int> bradavanWsId
            , List<int> nesIds = null
            , bool includeLockedBars = true)
        {
            NestBar_Table Tb = null;
            SP_DataTable dt = null;
            try
            {
                string sql = string.Empty;
                sql += "SELECT	*" + Environment.NewLine;
                sql += "From	[vDePlmNestBarDorrevik]" + Environment.NewLine;

                sql += "Where ([NestbarWsId] In (Select * From " + cste_PAM_WsListTableName + "))" + Environment.NewLine;

                // It is true if udf certification is equal to 1 or null.
                sql += "AND ([CertificationStatus] Is NULL OR [CertificationStatus]  = 1)" + Environment.NewLine;

                sql += "And	(NestBarMefId = @MefId)" + Environment.NewLine;

                // Remove double bars
                sql +=
                    "AND NestbarId IN (SELECT MIN(nb.NestbarId) FROM dbo.vDeBoBarBodyAll nb --" + Environment.NewLine +
                    "      JOIN dbo.tPrParts prt ON prt.Part_Id = nb.NestBarZonePart_ID" + Environment.NewLine +
                    "	  WHERE nb.NestBarMefId = @MefId AND (nb.CertificationStatus IS NULL OR nb.CertificationStatus = 1) AND" + Environment.NewLine +
                    "			prt.PartType_Id = 1" + Environment.NewLine +
                    "	  GROUP BY nb.NestbarNum, nb.NestBarZonePart_ID, nb.NestBarCat_Id)" + Environment.NewLine ;

                // A null nesIds leaves the id restriction out of the SQL.
                if (nesIds != null)
                {
                    sql += "And ([NestbarId] In (Select * From " + cste_PAM_NesIdListTableName + "))" + Environment.NewLine;
                }

                // Exclude locked bars when they are not to be included
                if (!includeLockedBars)
                {
                    // A bar number counts as locked when any of its rows in this mef has
                    // CertificationStatus 1. Every row of that number is then dropped. For
                    // example, if bar 12 has one row with status 1 and one with null, both rows
                    // are excluded.
                    sql +=
                        "And NestbarId IN (SELECT NestbarId " + Environment.NewLine +
                        "FROM vDeBoBarBodyAll " + Environment.NewLine +
                        "WHERE NestbarNum NOT IN (SELECT NestbarNum " + Environment.NewLine +
                        "FROM vDeBoBarBodyAll " + Environment.NewLine +
                        "WHERE  CertificationStatus = 1" + Environment.NewLine +
                        "AND (NestBarMefId = @MefId) " + Environment.NewLine +
                        ")) " + Environment.NewLine;
                }

                DbCommand cmd = ConnexionManager.PlmMain
                    .GetCommand(sql);

                ConnexionManager.PlmMain
                    .AddParameter(cmd, cste_DBP_MefId, System.Data.DbType.Int32, mefId);

                // Workshop ids always go through the list-table parameter here, even when the list
                // holds a single id.
                ConnexionManager.PlmMain
                    .AddIntListParameter(cmd, cste_PAM_WsListTableName, bradavanWsId);

                ConnexionManager.PlmMain
                    .AddIntListParameter(cmd, cste_PAM_NesIdListTableName, nesIds);

                dataAdapter = ConnexionManager.PlmMain
                                .GetSPTableEtDataAdapter(cmd, ref dt);

                dt.Columns[NestBar_Table.cste_PBN_Release].AllowDBNull = true;

                Tb = new NestBar_Table(dt);

            }
            catch
            { throw; }

            return Tb;
        }

        #endregion methodes

    }
    #endregion 
}
