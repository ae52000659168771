/*
 * Builds SQL for fab job production data and returns either an open DbDataReader or a DbCommand
 * that the caller still has to execute. The reader methods fetch part production rows, import
 * rows, fab ids for mef ids and com ids by arc state. The command methods set nestdet flags, call
 * the UpdateNestdetForMef stored procedure, and delete rows for a set of fab ids. Id lists are
 * either written into the SQL as "=" or "IN (...)" text, or sent as one parameter that
 * StrIdSplitList splits on '|'. Several methods return null instead of a reader or command, so
 * callers must check the result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using ValvoNia.Base;
using NormeLin.Base.Nesting;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        #region Reading
        
        /// <summary>
        /// Builds one aggregated query over fabchild_full_v with left joins to nesting, material,
        /// savprint, period stock and product rows, filtered to the given pce ids, and runs it on
        /// the saving connection.
        /// </summary>
        public static DbDataReader GetReaderPartProduction(List<int> bradavanPce)
        {
            // An empty list returns null without touching the database; a null list throws on
            // Count.
            if (bradavanPce.Count > 0)
            {
                // ISNULL turns a missing nesting row into -1 for inter_cpy_id and inter_grp_id, so
                // readers get -1 there instead of DBNull.
                string querySelect = "SELECT fabchild_v.pce_id, fabchild_v.pce_label, fabchild_v.pce_qty, fabchild_v.mef_id, fabchild_v.mef_mfa_id, ISNULL(nesting.cpy_id, -1) AS inter_cpy_id, ISNULL(nesting.grp_id, -1) AS inter_grp_id, fabchild_v.nestdet_id AS child_nestdet_id, fabchild_v.prd_id AS child_prd_id,\n";
                querySelect += " fabchild_v.prd_qte_brute, fabchild_v.prd_qte_marge_gache, non_usiQte1.sno_id AS child_sno_id, non_usiQte1.sno_qte,\n";
                // Missing quantities count as 0 before subtracting: emp 10 with livre NULL gives
                // 10, and both NULL gives 0.
                querySelect += " COALESCE(dorrevikPeriod.dorrevik_qte_emp, 0)-COALESCE(dorrevikPeriod.dorrevik_qte_livre, 0) AS dorrevik_qte_emp, non_usiQte2.sno_id AS child_sno_id2, non_usiQte2.sno_qte AS sno_qte2,\n";
                // qty_cut is the sum of nestdet_qte over all nestdet_v rows merged into one group
                // by the GROUP BY below.
                querySelect += " prdQty1.prd_qte_sngl AS prd_child_qte_sngl, SUM(nestdet_v.nestdet_qte) AS qty_cut,\n";

                querySelect += "         fabchild_v.pcoQty AS fab_qty, fabchild_v.pcoLevel AS fab_level, fabchild_v.bradavanFNomCpt, fabchild_v.bradavanFFinalLevel\n";

                querySelect += " FROM fabchild_full_v AS fabchild_v\n";

                // The join text comes from JoinCondition.GetJoinFabdetNestdet(true); the
                // parentheses keep any OR inside it bound to this ON clause.
                querySelect += " LEFT OUTER JOIN nestdet_v ON (" + JoinCondition.GetJoinFabdetNestdet(true) + ")\n";
                querySelect += " LEFT OUTER JOIN nesting_v AS nesting ON nestdet_v.nst_id = nesting.nst_id\n";

                querySelect += " LEFT OUTER JOIN matdet_v AS matlist_v\n";
                querySelect += " ON fabchild_v.prd_id = matlist_v.prd_id\n";
                querySelect += " LEFT OUTER JOIN savprint AS non_usiQte1\n";
                // non_usiQte1 and non_usiQte2 join only when Sp_is_summNestsWithUsiNestsIdPrd
                // gives 0 for the row's nesting, and usiPrint only when it gives 1. non_usiQte1
                // also needs sav_thick1 to equal the material thickness.
                querySelect += " ON fabchild_v.prd_id = non_usiQte1.prd_id AND Sp_is_summNestsWithUsiNestsIdPrd((SELECT nesting.nst_id),1,1)=0 AND non_usiQte1.sav_thick1 = matlist_v.mat_thick\n";
                querySelect += " LEFT OUTER JOIN periodstk_v AS dorrevikPeriod\n";
                querySelect += " ON matlist_v.mat_id = dorrevikPeriod.mat_id\n";
                querySelect += " LEFT OUTER JOIN savprint AS non_usiQte2\n";
                querySelect += " ON matlist_v.mat_id = non_usiQte2.dorrevik_id AND Sp_is_summNestsWithUsiNestsIdPrd((SELECT nesting.nst_id),1,1)=0\n";
                querySelect += " LEFT OUTER JOIN savprint AS usiPrint\n";
                querySelect += " ON fabchild_v.prd_id = usiPrint.prd_id AND Sp_is_summNestsWithUsiNestsIdPrd((SELECT nesting.nst_id),1,1)=1\n";
                querySelect += " LEFT OUTER JOIN prddet_v AS prdQty1\n";
                querySelect += " ON nestdet_v.prd_id = prdQty1.prd_id\n";

                // Because this filters on a nestdet_v column, rows with no nestdet_v match are
                // dropped: a NULL state does not satisfy "<>".
                querySelect += " WHERE nestdet_v.nestdet_state <> " + 50 + "\n";

                querySelect += " AND fabchild_v.pce_id";
                // One id gives "pce_id=4", while [4, 9] gives "pce_id IN (4, 9)". The single-id
                // branch adds no newline, but the GROUP BY text starts with a space, so the SQL
                // stays valid.
                if (bradavanPce.Count == 1)
                {
                    querySelect += "=" + bradavanPce[0];
                }
                else
                {
                    querySelect += " IN (" + bradavanPce[0];
                    for (int i = 1; i < bradavanPce.Count; i++)
                    {
                        querySelect += ", " + bradavanPce[i];
                    }
                    querySelect += ")" + "\n";
                }
                //GROUPBY
                querySelect += " GROUP BY fabchild_v.pce_id, fabchild_v.pce_label, fabchild_v.pce_qty, fabchild_v.mef_id, fabchild_v.mef_mfa_id, nesting.cpy_id,\n";
                // Every selected column that is not aggregated is listed here so that
                // SUM(nestdet_qte) can be computed. dorrevik_qte_emp and dorrevik_qte_livre are
                // grouped separately so that their difference can be selected.
                querySelect += " nesting.grp_id, fabchild_v.nestdet_id, fabchild_v.prd_id, fabchild_v.nestdet_turn, fabchild_v.nestdet_qte, fabchild_v.nestdet_id,\n";
                querySelect += " fabchild_v.prd_qte_brute, fabchild_v.prd_qte_marge_gache, non_usiQte1.sno_id, non_usiQte1.sno_qte,\n";
                querySelect += " dorrevikPeriod.dorrevik_qte_emp, dorrevikPeriod.dorrevik_qte_livre, non_usiQte2.sno_id, non_usiQte2.sno_qte,\n";
                querySelect += " prdQty1.prd_qte_sngl, fabchild_v.pcoQty, fabchild_v.pcoLevel, fabchild_v.bradavanFNomCpt, fabchild_v.bradavanFFinalLevel";

                // The reader is returned open; closing it and its connection is up to the caller.
                DbCommand cmd = ConnexionManager.Default.GetCommandOnSavingConnection(querySelect);
                return ConnexionManager.Default.GetReader(cmd);
            }
            return null;
        }

        /// <summary>
        /// Reads import rows for one nestdet_bridador. peaid joins nestdet_id and pce_id with '_'; for
        /// example, 12 and 7 give "12_7".
        /// </summary>
        public static DbDataReader GetReaderPartProductionImport(int bridadorId)
        {
            // prev_fab_qty falls back to 0 when no fabdet row matches.
            string querySelect = "SELECT DISTINCT CONCAT(fabchild_v.nestdet_id, '_', fabchild_v.pce_id) AS peaid, fabchild_v.pce_id, fabchild_v.mef_id, fabchild_v.pce_label, fabchild_v.pce_qty, fabchild_v.nestdet_id AS child_nestdet_id, fabchild_v.prd_id AS child_prd_id, COALESCE(fabdet.fab_qty, 0) AS prev_fab_qty,\n";
            querySelect += " fabchild_v.prd_qte_brute, fabchild_v.prd_qte_marge_gache,\n";
            querySelect += " SUM(nestdet_v.nestdet_qte) AS qty_cut, fabchild_v.pcoQty AS fab_qty,\n";
            querySelect += " fabchild_v.pcoLevel AS fab_level, fabchild_v.bradavanFNomCpt, fabchild_v.bradavanFFinalLevel,\n";

            // Missing fabdet start and end dates are replaced by a fixed literal timestamp, so
            // these columns never come back as DBNull.
            querySelect += " COALESCE(fabdet.ped_startDate, '1900-01-01 00:00:00') AS ped_startDate, COALESCE(fabdet.ped_endDate, '1900-01-01 00:00:00') AS ped_endDate\n";

            querySelect += " FROM fabchild_full_v AS fabchild_v\n";
            // Here nestdet_v joins on mef_id, unlike GetReaderPartProduction; fabdet uses the
            // shared join condition plus a match on pce_id.
            querySelect += " LEFT OUTER JOIN nestdet_v ON fabchild_v.mef_id = nestdet_v.mef_id\n";

            querySelect += " LEFT OUTER JOIN fabdet ON (" + JoinCondition.GetJoinFabdetNestdet(true) + ") AND fabdet.pce_id = fabchild_v.pce_id\n";

            querySelect += "  WHERE nestdet_v.nestdet_state <> " + 50 + "\n";
            // Only rows of the given bridador whose nestdet_isNotVirtualNestId is 0 are kept; the
            // id is written into the SQL as integer text.
            querySelect += " AND nestdet_v.nestdet_bridador = " + bridadorId + "\n";

            // No newline is appended here; the GROUP BY text that follows starts with a space, so
            // the SQL stays valid.
            querySelect += " AND nestdet_v.nestdet_isNotVirtualNestId = 0";
            querySelect += " GROUP BY fabchild_v.nestdet_id, fabchild_v.pce_id, fabchild_v.mef_id, fabchild_v.pce_label, fabchild_v.pce_qty, fabchild_v.prd_id, fabdet.fab_qty,"
                         + " fabchild_v.prd_qte_brute, fabchild_v.prd_qte_marge_gache, fabchild_v.pcoQty, fabchild_v.pcoLevel, fabchild_v.bradavanFNomCpt, fabchild_v.bradavanFFinalLevel,"
                         + " fabdet.ped_startDate, fabdet.ped_endDate";

            return ConnexionManager.Default.GetReader(querySelect);
        }

        /// <summary>
        /// Returns the distinct fab ids for the given mef ids, in ascending order. The list must
        /// hold at least one id, since bradavanMef[0] is read in both branches.
        /// </summary>
        public static DbDataReader GetReaderFabJobWithFabdetUpdate(List<int> bradavanMef)
        {
            // The inner derived table keeps fab_ids whose pro_bracketPdt matches the LIKE pattern,
            // and the INNER JOIN limits the outer rows to those fab_ids.
            string querySelect = "SELECT DISTINCT comfabFirst.fab_id\n";
                      
            querySelect += " FROM comfab_full_v AS comfabFirst\n";           
            
            querySelect += " INNER JOIN(\n";
            querySelect += " SELECT fab_id, fab_fatherId, MAX(fab_level) AS fab_level, MAX(pro_finalLevel) AS pro_finalLevel\n";
            querySelect += " FROM comfab_full_v\n";
            querySelect += " WHERE pro_bracketPdt LIKE '%20%' GROUP BY fab_id, fab_fatherId) AS comfabSecond\n";
            querySelect += " ON comfabFirst.fab_id=comfabSecond.fab_id\n";

            querySelect += " WHERE \n";

            // mef_id is unqualified, but comfabSecond exposes only fab_id, fab_fatherId, fab_level
            // and pro_finalLevel, so it resolves to comfabFirst.
            querySelect += "  mef_id";
            // Same shape as in GetReaderPartProduction: [3] gives "mef_id=3", and [3, 8] gives
            // "mef_id IN (3, 8)".
            if (bradavanMef.Count == 1)
            {
                querySelect += "=" + bradavanMef[0];
            }
            else
            {
                querySelect += " IN (" + bradavanMef[0];
                for (int i = 1; i < bradavanMef.Count; i++)
                {
                    querySelect += ", " + bradavanMef[i];
                }
                querySelect += ")";
            }
            querySelect += "\n ORDER BY comfabFirst.fab_id";

            return ConnexionManager.Default.GetReader(querySelect);
        }


        #region With combar

        /// <summary>
        /// Runs on the connection passed in, not on ConnexionManager.Default, and binds the arc
        /// state as an Int32 parameter instead of inlining it.
        /// </summary>
        public static DbDataReader GetWithArcState(int comArcState, ConnectionFlavorBase cnx)
        {
            string query = "SELECT DISTINCT com_id FROM comnum_v WHERE iwe_arcStateId=@comArcState";

            DbCommand cmd = cnx.GetCommand(query);
            cnx.AddParameter(cmd, "comArcState", DbType.Int32, comArcState);

            return cnx.GetReader(cmd);
        }
        #endregion
        #endregion



        #region With comsdet

        /// <summary>
        /// Builds a stored procedure call without running it. nstId is always -1 and grpId defaults
        /// to -1. phaseValidated and curUseId are read from Param.bPhase and CurrentUser.ID when
        /// the command is built. workDateUpdate is tied to the fab_workDateUpdate source column
        /// with the Current row version, so its value is meant to come from the row being
        /// processed.
        /// </summary>
        public static DbCommand GetCommandUpdateNestdetForMef(int mefId, int cpyId, int grpId = -1)
        {
            var cmd = ConnexionManager.Default.GetCommand("UpdateNestdetForMef");
            cmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.Default.AddParameter(cmd, "mefId", DbType.Int32, mefId);
            ConnexionManager.Default.AddParameter(cmd, "nstId", DbType.Int32, -1);
            ConnexionManager.Default.AddParameter(cmd, "grpId", DbType.Int32, grpId);
            ConnexionManager.Default.AddParameter(cmd, "cpyId", DbType.Int32, cpyId);
            ConnexionManager.Default.AddBooleanParameter(cmd, "phaseValidated", Param.bPhase);
            ConnexionManager.Default.AddParameter(cmd, "curUseId", DbType.Int32, CurrentUser.ID);
            ConnexionManager.Default.AddParameter(cmd, "workDateUpdate", DbType.DateTime, "fab_workDateUpdate", DataRowVersion.Current);
            return cmd;
        }


        /// <summary>
        /// Clears both mef_chkProd and mef_usi on every nestdet row of the mef; this is the only
        /// way here to set them back to 0.
        /// </summary>
        public static DbCommand GetCommandReinitCheckProd(int mefId)
        {
            string query = "UPDATE nestdet" + " SET " + "mef_chkProd=0,mef_usi=0" + " WHERE ";
            query += "mef_id= " + mefId;
            return ConnexionManager.Default.GetCommand(query);
        }
        /// <summary>
        /// Can only raise flags to 1. (true, false) gives "SET mef_chkProd=1", (true, true) gives
        /// "SET mef_chkProd=1,mef_usi=1", and (false, true) gives "SET mef_usi=1".
        /// </summary>
        public static DbCommand GetCommandUpdateMefChkProd(int mefId, bool mefChkProd, bool mefUsi)
        {
            // When both flags are false there is nothing to set, so null is returned and the
            // caller must skip it.
            var needUpdate = mefChkProd || mefUsi;
            if (needUpdate)
            {
                string query = "UPDATE nestdet" + " SET ";
                if (mefChkProd)
                {
                    query += "mef_chkProd=1";
                }
                if (mefUsi)
                {
                    if (mefChkProd)
                    {
                        query += ",";
                    }
                    query += "mef_usi=1";
                }
                query += " WHERE ";
                query += "mef_id= " + mefId;
                return ConnexionManager.Default.GetCommand(query);
            }

            return null;
        }

        public static DbCommand GetCommandForIdList(List<int> idList)
        {
            // All ids travel in the single @idPackage parameter; StrIdSplitList splits it on '|',
            // each piece is cast to int, and DISTINCT drops duplicate ids.
            string query = "SELECT DISTINCT CAST(ID AS int) AS ID" + " FROM StrIdSplitList(@idPackage, '|')";

            try
            {
                // The parameter is added through ConnexionManager.PlmMain cast to
                // ConnectionMsSqlBase. If that cast or the parameter setup throws, the exception
                // is logged and null is returned.
                var cmd = ConnexionManager.Default.GetCommand(query);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "idPackage", idList.ToArray());
                return cmd;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Error When idList=", "", false);
                return null;
            }
        }

        /// <summary>
        /// Returns a command that deletes fabdet, pchprint, ndtdone and ordp rows tied to the given
        /// fab ids. A HashSet keeps each id once. Returns null when building the command or its
        /// parameter throws; the error is logged first.
        /// </summary>
        public static DbCommand GetCommandForDeleteHandling(HashSet<int> idList)
        {
            // Four DELETE statements run as one batch in this order: fabdet, pchprint, ndtdone,
            // ordp. Each one splits the same @idPackage again. A pchprint row is removed when
            // either its forward_id or its backward_id is in the list.
            string query = "DELETE" + " FROM fabdet" + " WHERE ";
            query += "fab_id IN (SELECT CAST(ID AS int) AS ID FROM StrIdSplitList(@idPackage, '|'));\n";
            query += "DELETE pchprint" + " WHERE (forward_id IN (SELECT CAST(ID AS int) AS ID FROM StrIdSplitList(@idPackage, '|')) OR backward_id IN (SELECT CAST(ID AS int) AS ID FROM StrIdSplitList(@idPackage, '|')));\n";
            query += "DELETE" + " FROM ndtdone" + " WHERE ";
            query += "fab_id IN (SELECT CAST(ID AS int) AS ID FROM StrIdSplitList(@idPackage, '|'));\n";
            query += "DELETE FROM ordp" + " WHERE ";
            query += "fab_id IN (SELECT CAST(ID AS int) AS ID FROM StrIdSplitList(@idPackage, '|'));\n";

            try
            {
                // The id set is bound with AddIdListParameter on PlmMain cast to
                // ConnectionMsSqlBase, while the command itself comes from
                // ConnexionManager.Default.
                var cmd = ConnexionManager.Default.GetCommand(query);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, idList, "idPackage");
                return cmd;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Error When idList=", "", false);
                return null;
            }
        }
        #endregion

    }
}
