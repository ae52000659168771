/*
 * Builds SQL text for the production_entity table, runs it through ConnexionManager and returns
 * the rows as Production_Entity_Table wrappers, plain DataTables or arrays of pde_id values. Each
 * method that runs a query stores the adapter it gets back in one static field, and Save writes a
 * table through whichever adapter was stored last, so a table should be saved before another query
 * in this class runs. Some queries change shape with global settings: the ProductionScheduling
 * module, the CNC mode option and Param.FeedbackBarWeight decide which filters and CTEs are
 * emitted. Two methods return SQL fragments for callers to put into their own statements, and one
 * returns an update command without running it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base;
using NormeLin.Base.Matprofupd;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// All members are static, so every caller shares the one adapter field below; queries and
    /// saves from different places act on the same state.
    /// </summary>
    public static class Production_Entity_Factory
    {
        /// <summary>
        /// Replaced by each query method, including those that return only IDs or a DataTable; Save
        /// uses the value left by the most recent query.
        /// </summary>
        private static DbDataAdapter dataAdapter = null;

        /// <summary>
        /// Entité mise à jour par la Production, suivant les pdePoidsUpdated renvoyés par le SP UpdateProductionStatus...
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="processingIds"></param>
        /// <returns></returns>
        public static Production_Entity_Table GetByMefId(int mefId, HashSet<Tuple<int, int>> processingIds = null)
        {
            // Filled through the ref argument of GetSPTableEtDataAdapter; it stays null until the
            // query runs.
            SP_DataTable spTable = null;
            string sql = "";
            // A positive mefId selects entities by their tracable_fabrication link to that mef;
            // zero or a negative value switches to the plan-based query below, which takes its
            // parameters from the module list and the current company.
            if (mefId > 0)
            {
                sql = "SELECT production_entity.*" + Environment.NewLine;
                // TrtWithOperation is 1 when the entity has a pdh_id and 0 when it is null, so
                // callers can test it as a flag without checking for null.
                sql += ", (case when pdh_id is null then 0 else 1 end) as TrtWithOperation" + Environment.NewLine;
                sql += ", pld.pld_reference, pde_plndtl_reference" + Environment.NewLine;
                sql += "FROM production_entity" + Environment.NewLine;
                sql += "INNER JOIN tracable_fabrication ON tracable_fabrication.pde_id=production_entity.pde_id AND tracable_fabrication.mef_id=@mefId" + Environment.NewLine;
                // LEFT JOIN keeps entities that have no plan detail; their pld_reference comes
                // back null.
                sql += "LEFT JOIN PLN_PlanDetail pld ON pld.pld_id=production_entity.pld_id" + Environment.NewLine;
            }
            else
            {
                // The two-flag SELECT is emitted only when processingIds is null or empty, so in
                // that case the batch starts with a one-row result of is_used_plan_facility and
                // is_used_cnc_mode ahead of the entity rows.
                if (processingIds == null || processingIds.Count < 1)
                {
                    sql = "SELECT CAST(@p_is_used_plan_facility as bit) as is_used_plan_facility" + Environment.NewLine;
                    // The CNC option is written into the text as a literal 1 or 0, not passed as a
                    // parameter, so it is read when the SQL is built.
                    sql += $", CAST({(Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0)} as bit) as is_used_cnc_mode" + Environment.NewLine;
                    sql += Environment.NewLine;
                }

                sql += "SELECT production_entity.*" + Environment.NewLine;
                sql += ", (case when pdh_id is null then 0 else 1 end) as TrtWithOperation" + Environment.NewLine;

                sql += ", PLN_PlanDetail.pld_reference, pde_plndtl_reference" + Environment.NewLine;
                // Correlated subquery that takes mam_data from the newest masse_maintenance row
                // (highest mam_id) that matches the filters and whose detail row points at this
                // entity; it gives null when no such row exists.
                sql += ", ( " + Environment.NewLine;
                sql += "		SELECT TOP(1) masse_maintenance.mam_data " + Environment.NewLine;
                sql += "		FROM masse_maintenance" + Environment.NewLine;
                sql += "		INNER JOIN masse_maintenance_detail ON masse_maintenance_detail.mam_id = masse_maintenance.mam_id" + Environment.NewLine;
                sql += "		WHERE masse_maintenance.mto_id IN (2, 4, 8)" + Environment.NewLine;
                sql += "			AND masse_maintenance.mam_coe = 1" + Environment.NewLine;
                sql += "			AND masse_maintenance.mam_table_parent IN ('bundle_detail', 'tracable_fabrication', 'semi_fini', 'pli')" + Environment.NewLine;
                sql += "			AND masse_maintenance_detail.mam_table_detail = 'production_entity'" + Environment.NewLine;
                sql += "			AND masse_maintenance_detail.mam_id_detail = production_entity.pde_id" + Environment.NewLine;
                sql += "		ORDER BY masse_maintenance.mam_id DESC" + Environment.NewLine;
                sql += " ) AS pde_masse_vol_mat_used" + Environment.NewLine;

                sql += "FROM production_entity" + Environment.NewLine;

                // Both joins are INNER, so an entity without a plan or without a plan detail is
                // never returned by this branch.
                sql += "INNER JOIN PLN_Plan ON PLN_Plan.pln_id=production_entity.pln_id" + Environment.NewLine;
                sql += "INNER JOIN PLN_PlanDetail ON PLN_PlanDetail.pld_id=production_entity.pld_id" + Environment.NewLine;
                // When @p_is_used_plan_facility is 0, the first test is true and the whole
                // plan-detail condition passes; only when it is 1 do the flag tests and the
                // factory-rights check below apply.
                sql += "	AND (" + Environment.NewLine;
                sql += "		@p_is_used_plan_facility = CAST(0 as bit)" + Environment.NewLine;
                sql += "		OR" + Environment.NewLine;
                sql += "		(" + Environment.NewLine;
                sql += "			((production_entity.pde_is_encours IS NOT NULL AND production_entity.pde_is_encours = 1)--dev1 - Patch CUSTX, pour afficher directement les en-cours RECO" + Environment.NewLine;
                // pln_flag is cast to int before each range test; an entity passes this part when
                // it is an in-progress entity or when the plan flag falls outside all the listed
                // values and ranges, and in both cases the plan detail flag must be one of 1, 10,
                // 11 or 30.
                sql += "			OR (CAST(PLN_Plan.pln_flag as int) NOT BETWEEN CAST(0 as int) AND CAST(3 as int) AND CAST(PLN_Plan.pln_flag as int) <> CAST(5 as int) AND CAST(PLN_Plan.pln_flag as int) NOT BETWEEN CAST(16 as int) AND CAST(31 as int) AND CAST(PLN_Plan.pln_flag as int) <> CAST(34 as int))" + Environment.NewLine;
                sql += "			AND PLN_PlanDetail.pld_flag IN (1,10,11,30))" + Environment.NewLine;
                // Plans with pln_flag 5 skip the factory check; other plans need at least one
                // factory fact row for the entity's phase.
                sql += "		AND (CAST(PLN_Plan.pln_flag as int) = CAST(5 as int)" + Environment.NewLine;
                sql += "			OR EXISTS (" + Environment.NewLine;
                // The rights check joins facts, fact users, the fact and its factory, keeps only
                // factories of the current company, and compares uni_securite and usf_securite
                // with strings built from the fact user's id.
                sql += "				SELECT 1 FROM ufa_usine_facts" + Environment.NewLine;
                sql += "				INNER JOIN ufa_usine_facts_util ON ufa_usine_facts.ufa_id = ufa_usine_facts_util.ufa_id" + Environment.NewLine;
                sql += "				INNER JOIN usf_usine_fact ON usf_usine_fact.usf_id = ufa_usine_facts.usf_id" + Environment.NewLine;
                sql += "				INNER JOIN uni_usine ON uni_usine.uni_coe = usf_usine_fact.uni_coe" + Environment.NewLine;
                sql += "				WHERE usf_usine_fact.slt_id_phases = production_entity.slt_id_phase--slt_id_phases" + Environment.NewLine;
                sql += "					AND uni_usine.com_id = @CurrentCompanyId --" + Environment.NewLine;
                sql += "					AND (" + Environment.NewLine;
                // In SQL, AND binds tighter than OR, so each rights group is true when the value
                // is non-null and empty, or when it equals one of the two strings built from
                // usr_id_coe_util.
                sql += "						(CAST(uni_usine.uni_securite as nvarchar) IS NOT NULL" + Environment.NewLine;
                sql += "							AND CAST(uni_usine.uni_securite as nvarchar) = ''" + Environment.NewLine;
                sql += "							OR uni_usine.uni_securite = 'I_USR_USINE_FACT.USF_DROIT||N'+CAST(ufa_usine_facts_util.usr_id_coe_util as nvarchar)+'|^I_USR_USINE_FACT.USF_DROIT||S'+CAST(ufa_usine_facts_util.usr_id_coe_util as nvarchar)" + Environment.NewLine;
                sql += "							OR uni_usine.uni_securite = 'I_USR_USINE_FACT.USF_DROIT||N'+CAST(ufa_usine_facts_util.usr_id_coe_util as nvarchar))" + Environment.NewLine;
                sql += "						AND (" + Environment.NewLine;
                sql += "							(CAST(usf_usine_fact.usf_securite as nvarchar) IS NOT NULL" + Environment.NewLine;
                sql += "								AND CAST(usf_usine_fact.usf_securite as nvarchar) = ''" + Environment.NewLine;
                sql += "								OR usf_usine_fact.usf_securite = 'I_USR_USINE_FACT.USF_DROIT||N'+CAST(ufa_usine_facts_util.usr_id_coe_util as nvarchar)+'|^I_USR_USINE_FACT.USF_DROIT||S'+CAST(ufa_usine_facts_util.usr_id_coe_util as nvarchar)" + Environment.NewLine;
                sql += "								OR usf_usine_fact.usf_securite = 'I_USR_USINE_FACT.USF_DROIT||N'+CAST(ufa_usine_facts_util.usr_id_coe_util as nvarchar))" + Environment.NewLine;
                sql += "						)" + Environment.NewLine;
                sql += "					)" + Environment.NewLine;
                sql += "				)" + Environment.NewLine;
                sql += "			)" + Environment.NewLine;
                sql += "		)" + Environment.NewLine;
                sql += "	)" + Environment.NewLine;
                // Keeps an entity only if some outillage_mapping row with a non-null mfc_coe
                // matches a pli whose slt_id is the entity's slt_id.
                sql += "	AND EXISTS (" + Environment.NewLine;
                sql += "		SELECT outmap.out_id" + Environment.NewLine;
                sql += "		FROM [outillage_mapping] outmap" + Environment.NewLine;
                sql += "			INNER JOIN pli ON pli.pli_coe = outmap.mfc_coe AND pli.slt_id = production_entity.slt_id" + Environment.NewLine;
                sql += "		WHERE outmap.mfc_coe IS NOT NULL" + Environment.NewLine;
                sql += "	)" + Environment.NewLine;
                // When the flag is 0, the final OR branch holds for every row, so only the pdp_id
                // test applies; when it is 1, rows must not be in-progress, the plan flag must lie
                // outside 0 to 3 and not be 5, and the plan detail flag must be 1, 10 or 11.
                sql += "WHERE (( --EncoursPlnID List" + Environment.NewLine;
                sql += "		CAST(@p_is_used_plan_facility as bit) = CAST(0 as bit) AND production_entity.pde_is_encours = 1" + Environment.NewLine;
                sql += "		OR" + Environment.NewLine;
                sql += "		(	CAST(@p_is_used_plan_facility as bit) = CAST(1 as bit)" + Environment.NewLine;
                sql += "			AND (production_entity.pde_is_encours IS NULL OR production_entity.pde_is_encours = 0)--dev1 - Patch CUSTX, pour ignorer les en-cours RECO" + Environment.NewLine;
                sql += "			AND (CAST(PLN_Plan.pln_flag as int) NOT BETWEEN CAST(0 as int) AND CAST(3 as int) AND CAST(PLN_Plan.pln_flag as int) <> CAST(5 as int))" + Environment.NewLine;
                sql += "			AND PLN_PlanDetail.pld_flag IN (1,10,11)--dev1 - Used to be 30 here, see why? -> last poste was not in the poste winder list" + Environment.NewLine;
                sql += "		)" + Environment.NewLine;
                sql += "	)" + Environment.NewLine;
                sql += "	OR --without EncoursPlnID" + Environment.NewLine;
                sql += "	( CAST(@p_is_used_plan_facility as bit) = CAST(0 as bit)" + Environment.NewLine;
                sql += "	)" + Environment.NewLine;
                // The entity's pdp_id must exist in production_declaration_prod, which drops
                // entities whose declaration row is gone.
                sql += ") AND production_entity.pdp_id IN (" + Environment.NewLine;
                sql += "	SELECT pdp_id FROM production_declaration_prod" + Environment.NewLine;
                sql += ")" + Environment.NewLine;
            }

            // The command is created on the Default connection, while the parameters are added
            // through the PlmMain helpers.
            var cmd = ConnexionManager.Default.GetCommand(sql);

            #region Command Params
            if (mefId > 0)
            {
                // Only @mefId is declared in this case, which matches the single parameter that
                // the first SQL shape uses.
                ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            }
            else
            {
                // True when the ProductionScheduling module is present, which turns on the plan
                // and factory-rights filters in the SQL.
                ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@p_is_used_plan_facility", ModuleManager.Manager.HaveModule(Features.ProductionScheduling));
                ConnexionManager.PlmMain.AddParameter(cmd, "@CurrentCompanyId", DbType.Int32, CurrentCompany.ID);

                // Added under the opposite condition to the one that emits the flag SELECT, so the
                // two never appear together.
                if (processingIds != null && processingIds.Count > 0)
                {
                    ConnexionManager.PlmMain.AddIntIntListParameter(cmd, "@Tmp_List_IntInt_n", processingIds);
                }
            }
            #endregion

            // Fills spTable and keeps the adapter in the shared field so that Save can later write
            // changes to this table.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(
                cmd,
                ref spTable
                );

            #region PrimaryKey
            // Uses pde_id as the key only when the loaded table has none, so
            // DataRowCollection.Find and row merging by pde_id work on the result.
            if (spTable.PrimaryKey == null || spTable.PrimaryKey.Count() == 0)
            {
                spTable.PrimaryKey = new DataColumn[] { spTable.Columns["pde_id"] };
            }
            #endregion

            return new Production_Entity_Table(spTable);
        }

        public static Production_Entity_Table GetByObjIds(int[] objIds, int objTyp)
        {
            // Selects entities of one obj_typ whose obj_id is in objIds; the inner join keeps only
            // entities with a declaration row, and the rows are ordered by the three declaration
            // keys.
            string sql = "";

            sql += "SELECT production_entity.*" + Environment.NewLine;

            sql += "FROM production_entity" + Environment.NewLine;

            sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = production_entity.pdp_id" + Environment.NewLine;

            sql += "WHERE production_entity.obj_typ = @objTyp" + Environment.NewLine;
            sql += "AND production_entity.obj_id IN (" + Environment.NewLine;
            sql += "SELECT [id]" + Environment.NewLine;
            // The int list parameter is read as a table whose values sit in the [id] column.
            sql += "FROM	@Tmp_List_Int_n" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            sql += "ORDER BY pdp_key1 ASC, pdp_key2 ASC, pdp_key3 ASC" + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);

            #region Command Params
            // Both parameters are bound by name, so the order in which they are added does not
            // matter.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@Tmp_List_Int_n", objIds);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@objTyp", objTyp);
            #endregion

            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(
                cmd,
                ref spTable
                );

            #region PrimaryKey
            // The same fallback key on pde_id as in GetByMefId.
            if (spTable.PrimaryKey == null || spTable.PrimaryKey.Count() == 0)
            {
                spTable.PrimaryKey = new DataColumn[] { spTable.Columns["pde_id"] };
            }
            #endregion

            return new Production_Entity_Table(spTable);
        }

        /// <summary>
        /// Récupère les production_entity liées à la société courante
        /// </summary>
        /// <returns></returns>
        public static Production_Entity_Table GetForCurrentCompany()
        {
            // Only entities whose declaration belongs to the current company are returned; no
            // fallback primary key is set here, unlike GetByMefId and GetByObjIds.
            string sql = "";
            
            sql += "SELECT production_entity.*" + Environment.NewLine;

            sql += "FROM production_entity" + Environment.NewLine;

            sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = production_entity.pdp_id" + Environment.NewLine;

            // The company id is written into the text as its integer string, not bound as a
            // parameter.
            sql += "WHERE production_declaration_prod.com_id = " + CurrentCompany.ID.ToString();

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(
                cmd,
                ref spTable
                );

            return new Production_Entity_Table(spTable);
        }

        public static Production_Entity_Table GetForBdlId(int bdlId)
        {
            string sql = "";

            sql += "SELECT production_entity.*" + Environment.NewLine;

            sql += "FROM production_entity" + Environment.NewLine;

            // An entity qualifies only when it has a tracable_fabrication row for this bundle with
            // trf_type BDL and a util_rel_cde_plan row whose uni_slt_id is its pde_id, typed as
            // production_entity with ucp_typ ORD; several matching rows repeat the entity.
            sql += "INNER JOIN tracable_fabrication ON tracable_fabrication.pde_id = production_entity.pde_id" + Environment.NewLine;
            sql += " AND tracable_fabrication.bdl_id = " + bdlId.ToString() + Environment.NewLine;
            // Enum values are cast to int and written as numbers, so the SQL depends on the
            // numeric values of TrfType, EntityTypeIdentifier and UCPType.
            sql += " AND tracable_fabrication.trf_type = " + ((int)NormeLin.Base.Tools.TrfType.BDL).ToString() + Environment.NewLine;
            sql += "INNER JOIN util_rel_cde_plan urcp ON urcp.uni_slt_id = production_entity.pde_id" + Environment.NewLine;
            sql += " AND urcp.uni_slt_typ = " + ((int)IF_PE.EntityTypeIdentifier.production_entity).ToString() + Environment.NewLine;
            sql += " AND urcp.ucp_typ = " + ((int)NormeLin.Base.Tools.UCPType.ORD).ToString() + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(
                cmd,
                ref spTable
                );

            Production_Entity_Table tbl = new Production_Entity_Table(spTable);

            // Every column is made writable so callers can edit any field of the loaded rows,
            // including columns the query result marked read-only.
            foreach (DataColumn c in spTable.Columns)
            {
                c.ReadOnly = false;
            }
            // The key is set through the wrapper by the column name defined on
            // Production_Entity_Table, not by the fallback test used in the other loaders.
            tbl.SetPrimaryKey(new string[1] { Production_Entity_Table.pde_id.Name });
            return tbl;
        }

        /// <summary>
        /// Récupère une table production_entity vide
        /// </summary>
        /// <returns></returns>
        public static Production_Entity_Table GetEmpty()
        {
            string sql = "";

            // The WHERE clause is always false, so the table has the full production_entity schema
            // and no rows; the stored adapter lets rows added to it be inserted through Save.
            sql += "SELECT production_entity.* FROM production_entity WHERE 0 = 1";

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(
                cmd,
                ref spTable
                );

            return new Production_Entity_Table(spTable);
        }

        public static DataTable GetToUpdatePoids(NormeLin.Base.Matprofupd.GroupKey key)
		{
            // A null key throws before any SQL is built.
            if (key == null == true)
                throw new ArgumentNullException("key");
            // Any EntityType other than MatOrd or MatPrf is rejected, because the obj_typ below is
            // chosen from just these two cases.
            if (key.EntityType == MatprofupdType.MatOrd == false && key.EntityType != MatprofupdType.MatPrf)
                throw new ArgumentException("The property key.EntityType can only be MatOrd or MatPrf", "key");

            string sql = "";

            // Builds a chain of CTEs, one side for MatOrd and one for MatPrf, and ends with a
            // UNION ALL of the two to-update sets; the EntityType column is 0 for rows from the
            // first side and 1 for rows from the second.
            sql += "with PE_MatOrd_SameCompany as (" + Environment.NewLine;

            sql += "SELECT 0 as EntityType, pdp_id EntityId, mat_id, pde_id, pde_qte, pde_poids, pde_poids_update, pde_poids_update_comment, pde_poids_ko" + Environment.NewLine;
            sql += "FROM production_entity" + Environment.NewLine;
            sql += "WHERE production_entity.obj_id IN (" + Environment.NewLine;
            sql += "SELECT mid_id FROM MAT_IntermediaryD" + Environment.NewLine;
            // Entities qualify when their obj_id is a mid_id of an intermediary row with status 3,
            // whose declaration belongs to key.CompanyId, and which has a MAT_MatOrd row with the
            // Valid status; the company id is written into the text.
            sql += "WHERE mid_status = 3 AND MAT_IntermediaryD.pdp_id IN (SELECT pdp_id FROM production_declaration_prod WHERE com_id = " + key.CompanyId + ")" + Environment.NewLine;
            sql += "AND MAT_IntermediaryD.mid_id IN (SELECT mid_id FROM MAT_MatOrd WHERE MAT_MatOrd.mat_status=" + (int)NormeLin.Base.Tools.MatStatus.Valid + ")" + Environment.NewLine;
            // obj_typ is 3 when key.EntityType is MatOrd and 10 otherwise, which given the check
            // above means MatPrf.
            sql += ") AND production_entity.obj_typ = " + (key.EntityType == MatprofupdType.MatOrd ? 3 : 10) + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            sql += "," + Environment.NewLine;
            // With the _Profile_Conf_ setting, an entity needs updating when its weight is null or
            // zero or when pde_poids_update is 1.
            if (ValvoNia.Base.Param.FeedbackBarWeight == ValvoNia.Base.Enums.BarWeight._Profile_Conf_)
            {
                sql += "PE_MatOrd_SameCompany_ToUpdate as(" + Environment.NewLine;
                sql += "SELECT *" + Environment.NewLine;
                sql += "FROM PE_MatOrd_SameCompany cte" + Environment.NewLine;
                sql += "WHERE (cte.pde_poids IS NULL OR cte.pde_poids = 0 OR (cte.pde_poids_update IS NOT NULL AND cte.pde_poids_update = 1))" + Environment.NewLine;
            }
            else
            {
                // With any other setting, the same filter builds PdeIdNull, PdeIdNotNull takes
                // every base row whose pde_id is in PdeIdNull, and the final CTE is their UNION
                // ALL; for example, a pde_id with one base row that passes the filter comes out
                // once from each CTE, which gives two rows.
                sql += "PE_MatOrd_SameCompany_ToUpdate_PdeIdNull AS (" + Environment.NewLine;
                sql += "SELECT *" + Environment.NewLine;
                sql += "FROM PE_MatOrd_SameCompany cte" + Environment.NewLine;
                sql += "WHERE (cte.pde_poids IS NULL OR cte.pde_poids = 0 OR (cte.pde_poids_update IS NOT NULL AND cte.pde_poids_update = 1))" + Environment.NewLine;

                sql += $"), PE_MatOrd_SameCompany_ToUpdate_PdeIdNotNull AS (" + Environment.NewLine;
                sql += $"SELECT *" + Environment.NewLine;
                sql += $"FROM PE_MatOrd_SameCompany cte" + Environment.NewLine;
                sql += $"WHERE cte.pde_id IN (SELECT PE_MatOrd_SameCompany_ToUpdate_PdeIdNull.pde_id FROM PE_MatOrd_SameCompany_ToUpdate_PdeIdNull)" + Environment.NewLine;

                sql += $"), PE_MatOrd_SameCompany_ToUpdate AS (" + Environment.NewLine;
                sql += $"SELECT *" + Environment.NewLine;
                sql += $"FROM PE_MatOrd_SameCompany_ToUpdate_PdeIdNull" + Environment.NewLine;
                sql += $"UNION ALL " + Environment.NewLine;
                sql += $"SELECT *" + Environment.NewLine;
                sql += $"FROM PE_MatOrd_SameCompany_ToUpdate_PdeIdNotNull" + Environment.NewLine;
            }

            // Closes whichever to-update CTE was opened last on the MatOrd side, so both branches
            // must end with an open parenthesis.
            sql += ")" + Environment.NewLine;

            sql += ", PE_MatPrf_SameCompany as (" + Environment.NewLine;
            sql += "SELECT 1 as EntityType, pdp_id EntityId, mat_id, pde_id, pde_qte, pde_poids, pde_poids_update, pde_poids_update_comment, pde_poids_ko" + Environment.NewLine;
            sql += "FROM production_entity" + Environment.NewLine;
            // The MatPrf side takes every entity whose declaration belongs to the company, with no
            // obj_typ or intermediary filter.
            sql += "WHERE production_entity.pdp_id IN (SELECT pdp_id FROM production_declaration_prod WHERE com_id = " + key.CompanyId + ")" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            sql += "," + Environment.NewLine;
            // The MatPrf side uses the same two shapes under the same setting, so both sides
            // always produce to-update sets with matching columns.
            if (ValvoNia.Base.Param.FeedbackBarWeight == ValvoNia.Base.Enums.BarWeight._Profile_Conf_)
            {
                sql += "PE_MatPrf_SameCompany_ToUpdate as(" + Environment.NewLine;
                sql += "SELECT *" + Environment.NewLine;
                sql += "FROM PE_MatPrf_SameCompany cte" + Environment.NewLine;
                sql += "WHERE (cte.pde_poids IS NULL OR cte.pde_poids = 0 OR (cte.pde_poids_update IS NOT NULL AND cte.pde_poids_update = 1))" + Environment.NewLine;
            }
            else
            {
                sql += "PE_MatPrf_SameCompany_ToUpdate_PdeIdNull AS (" + Environment.NewLine;
                sql += "SELECT *" + Environment.NewLine;
                sql += "FROM PE_MatPrf_SameCompany cte" + Environment.NewLine;
                sql += "WHERE (cte.pde_poids IS NULL OR cte.pde_poids = 0 OR (cte.pde_poids_update IS NOT NULL AND cte.pde_poids_update = 1))" + Environment.NewLine;

                sql += $"), PE_MatPrf_SameCompany_ToUpdate_PdeIdNotNull AS (" + Environment.NewLine;
                sql += $"SELECT *" + Environment.NewLine;
                sql += $"FROM PE_MatPrf_SameCompany cte" + Environment.NewLine;
                sql += $"WHERE cte.pde_id IN (SELECT PE_MatPrf_SameCompany_ToUpdate_PdeIdNull.pde_id FROM PE_MatPrf_SameCompany_ToUpdate_PdeIdNull)" + Environment.NewLine;

                sql += $"), PE_MatPrf_SameCompany_ToUpdate AS (" + Environment.NewLine;
                sql += $"SELECT *" + Environment.NewLine;
                sql += $"FROM PE_MatPrf_SameCompany_ToUpdate_PdeIdNull" + Environment.NewLine;
                sql += $"UNION ALL " + Environment.NewLine;
                sql += $"SELECT *" + Environment.NewLine;
                sql += $"FROM PE_MatPrf_SameCompany_ToUpdate_PdeIdNotNull" + Environment.NewLine;
            }
            sql += ")" + Environment.NewLine;

            sql += Environment.NewLine;

            // Both to-update sets have the nine columns of their base CTEs in the same order, so
            // UNION ALL lines them up.
            sql += @"
SELECT *
FROM PE_MatOrd_SameCompany_ToUpdate
";

            sql += "UNION ALL" + Environment.NewLine;

            sql += @"
SELECT *
FROM PE_MatPrf_SameCompany_ToUpdate
";

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@mfcId", key.EntityId);

            // Runs on PlmMain, replaces the shared adapter and returns the SP_DataTable typed as a
            // plain DataTable, with no primary key set.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            return spTable;
        }
        public static Production_Entity_Table GetToUpdatePoids(HashSet<int> pdeIdList)
        {
            // An empty set gives a zero-length array and skips CopyTo; otherwise the array follows
            // the set's enumeration order.
            var pdeIdListInt = new int[pdeIdList.Count];
            if (pdeIdList.Count > 0)
            {
                pdeIdList.CopyTo(pdeIdListInt);
            }
            return GetToUpdatePoids(pdeIdListInt);
        }
        public static Production_Entity_Table GetToUpdatePoids(IEnumerable<int> pdeIdList)
        {
            string sql = "";

            // The CTE gives the listed pde_id values that exist in production_entity, and the main
            // query keeps entities in that set that also have a declaration row.
            sql += "with pe_sameBundle as (" + Environment.NewLine;

            sql += "SELECT pde_id, pde_poids_update" + Environment.NewLine;
            sql += "FROM production_entity" + Environment.NewLine;

            sql += "WHERE production_entity.pde_id IN (@Tmp_List_Int_n)" + Environment.NewLine;

            sql += ")" + Environment.NewLine;

            sql += @"SELECT production_entity.*" + Environment.NewLine;
            // The declaration keys and bundle keys are pulled in next to the entity columns for
            // sorting; they do not belong to production_entity.
            sql += ", pdp_key1, pdp_key2, pdp_key3--fake fields for sort" + Environment.NewLine;

            sql += ", pde_bma_key1" + Environment.NewLine;
            sql += ", pde_bma_key2" + Environment.NewLine;
            sql += ", pde_bma_key3" + Environment.NewLine;
            sql += ", pde_bma_key4" + Environment.NewLine;
            sql += ", pde_bma_key5" + Environment.NewLine;


            sql += "FROM production_entity" + Environment.NewLine;

            sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = production_entity.pdp_id" + Environment.NewLine;

            sql += "WHERE 1 = 1" + Environment.NewLine;
            sql += "AND production_entity.pde_id IN (" + Environment.NewLine;
            sql += "SELECT pde_id" + Environment.NewLine;
            sql += "FROM pe_sameBundle" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            if (ValvoNia.Base.Param.FeedbackBarWeight == ValvoNia.Base.Enums.BarWeight._Profile_Conf_)
            {
                // With _Profile_Conf_, a listed entity is kept when its weight field is null, when
                // pde_poids_ko is not 1 or pde_poids_update is 1, or when its declaration shares a
                // main OF with any listed entity.
                sql += "AND (" + NormeLin.Base.Tools.PartWeight.DbField("pde_poids", false) + " IS NULL" + Environment.NewLine;
                sql += "OR" + Environment.NewLine;
                sql += "(" + Environment.NewLine;
                sql += "NOT production_entity.pde_poids_ko = 1" + Environment.NewLine;
                sql += "OR (pde_poids_update IS NOT NULL AND pde_poids_update = 1)" + Environment.NewLine;
                sql += ")" + Environment.NewLine;
                sql += "OR production_entity.pdp_id IN (" + Environment.NewLine;//return pdp as well, the main CmdOf (DeclaProdDetail)
                sql += "	SELECT DISTINCT" + Environment.NewLine;
                sql += "	pdp_id" + Environment.NewLine;
                sql += "	FROM production_declaration_prod_detail" + Environment.NewLine;
                sql += "	WHERE pdd_id_main_of IN (" + Environment.NewLine;
                sql += "		SELECT" + Environment.NewLine;
                sql += "		pdd_id_main_of" + Environment.NewLine;
                sql += "		FROM production_entity" + Environment.NewLine;
                sql += "		WHERE pde_id in (@Tmp_List_Int_n)" + Environment.NewLine;
                sql += "	)" + Environment.NewLine;
                sql += "))" + Environment.NewLine;

                sql += "SELECT production_entity.pde_id" + Environment.NewLine;
                sql += ", pdp_key1, pdp_key2, pdp_key3--fake fields for sort" + Environment.NewLine;
                sql += ", pde_bma_key1" + Environment.NewLine;
                sql += ", pde_bma_key2" + Environment.NewLine;
                sql += ", pde_bma_key3" + Environment.NewLine;
                sql += ", pde_bma_key4" + Environment.NewLine;
                sql += ", pde_bma_key5" + Environment.NewLine;

                sql += "FROM production_entity" + Environment.NewLine;

                sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = production_entity.pdp_id" + Environment.NewLine;

                sql += "WHERE 1 = 1" + Environment.NewLine;
                sql += "AND production_entity.pde_id IN (" + Environment.NewLine;
                sql += "SELECT pde_id" + Environment.NewLine;
                sql += "FROM pe_sameBundle" + Environment.NewLine;
                sql += ")";
            }
            else
            {
                // With any other setting, a listed entity is kept only when its pdd_id is a
                // sublevel pdd_id whose main OF is the pdd_id of one of the listed entities; the
                // sublevel table is read WITH (NOLOCK).
                sql += $"AND production_entity.pdd_id IN (" + Environment.NewLine;//all EPDs of PEDs from PE's native PDDs
                sql += $"	SELECT production_entity_details_sublevel.pdd_id" + Environment.NewLine;
                sql += $"	FROM production_entity_details_sublevel WITH (NOLOCK)" + Environment.NewLine;
                sql += $"	WHERE production_entity_details_sublevel.pdd_id_main_of IN (" + Environment.NewLine;
                sql += $"		SELECT production_entity.pdd_id" + Environment.NewLine;
                sql += $"		FROM production_entity" + Environment.NewLine;
                sql += $"		WHERE pde_id in (@Tmp_List_Int_n)" + Environment.NewLine;
                sql += $"		)" + Environment.NewLine;
                sql += $")" + Environment.NewLine;
            }

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.PlmMain.GetCommand(sql);

            // One list parameter serves every place the text uses @Tmp_List_Int_n.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@Tmp_List_Int_n", pdeIdList);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            //made like this bcz of custom query with read only,
            //internal logic cannot deal with it for now...
            spTable.Columns["pdp_key1"].ReadOnly = false;

            return new Production_Entity_Table(spTable);
        }

        /// <summary>
        /// OBSOLETE
        /// Ramène les pélignes avec paramètres (bundle)
        /// </summary>
        /// <returns></returns>
        public static Production_Entity_Table GetPEBarBundleStock()
        {
            // The WHERE clause starts with 1 = 0, so the table has the joined columns of sublevel
            // rows with bundle designation, entity weight and affectation parameters, and holds no
            // rows.
            string sql = @"
SELECT production_entity_details_sublevel.*
, bundle_master.bma_designation
, production_entity.pde_poids
, pap_geometry
, pap_qte_conf_pac
FROM production_declaration_prod
INNER JOIN production_entity_details_sublevel ON production_entity_details_sublevel.pdp_id = production_declaration_prod.pdp_id --AND production_entity_details_sublevel.pdd_flag = 14
INNER JOIN production_entity ON production_entity.pde_id = production_entity_details_sublevel.pde_id
INNER JOIN bundle_master ON bundle_master.bde_id = production_entity.bde_id
LEFT JOIN production_affectation_parameter ON production_entity_details_sublevel.pdp_id = production_affectation_parameter.pdp_id

WHERE 1 = 0
AND production_declaration_prod.com_id = " + CurrentCompany.ID.ToString();

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.PlmMain.GetCommand(sql);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            // pde_id is made writable so callers can fill it on rows they add to this empty table.
            spTable.Columns["pde_id"].ReadOnly = false;

            return new Production_Entity_Table(spTable);
        }

        public static SP_DataTable PeRatWithQtyAff(List<int> bradavanMef)
        {
            string sql = "";
            // Returns one row per rat_flag 18 attachment reached through tracable_fabrication for
            // the listed mef ids, so an entity with several attachments appears several times.
            sql = "SELECT production_entity.pde_id" + Environment.NewLine;
            sql += ", rat_id, rat_designation, rat_date" + Environment.NewLine;

            sql += "FROM production_entity" + Environment.NewLine;

            sql += "INNER JOIN tracable_fabrication ON tracable_fabrication.pde_id=production_entity.pde_id" + Environment.NewLine;
            sql += "INNER JOIN registre_trt_rattachment ON registre_trt_rattachment.trt_id=tracable_fabrication.trt_id" + Environment.NewLine;
            sql += "AND registre_trt_rattachment.rat_flag in (18)" + Environment.NewLine;

            sql += "WHERE tracable_fabrication.mef_id IN (@Tmp_List_Int_n)" + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.PlmMain.GetCommand(sql);

            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@Tmp_List_Int_n", bradavanMef);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            // The result is not wrapped and has no primary key, because pde_id can repeat.
            return spTable;
        }

        /// <summary>
        /// OBSOLETE
        /// A usage ponctuel, ne pas utiliser si pas le temps de la documente, et des test.
        /// Mise à jour d'une pièce isolé dans une CDE
        /// </summary>
        /// <param name="pdeId"></param>
        /// <param name="key1"></param>
        /// <returns></returns>
        public static DbCommand UpdateKey1ForProductionEntity(int pdeId, int key1)
        {
            // Builds the command but does not run it; the caller executes it, and both ints are
            // written into the text as their string form.
            string sql = "UPDATE production_entity SET pdp_key1 = " + key1.ToString() + " WHERE pde_id = " + pdeId.ToString();

            return ConnexionManager.PlmMain.GetCommand(sql);
        }

        public static string EntityAffectation()
        {
            string jointure = "";
            // Returns a CREATE TABLE for the session temp table #EntityAffectation with an inline
            // clustered index on its one column; it must run in the same session, before any
            // statement that fills or reads the table.
            jointure += "CREATE TABLE #EntityAffectation ( EntityAffectationId INT" + Environment.NewLine;
            jointure += "INDEX IC CLUSTERED (EntityAffectationId ASC) )" + Environment.NewLine;
            jointure += "" + Environment.NewLine;
            return jointure;
        }
        /// <summary>
        /// 06/11/2018 - Correction de cette requete. 
        /// Mis en commun entre PEF et OEC
        /// S'utilise avec UPDATE FROM SELECT, trés important dans un contexte multi-company
        /// </summary>
        /// <returns></returns>
        public static string EntityAffectationJointure(string aliasPETable)
        {
            // Returns three INNER JOIN clauses against the alias passed in, which must name a
            // source that exposes slt_id, pli_uni_coe, pli_usf_id and out_id; the alias is
            // inserted as given.
            string jointure = string.Empty;

            #region jointure pour les UNITE DE FABRICATION
            // Because the joins are INNER, a row is kept only if it matches a facility, a fact and
            // a tooling rule.
            jointure += "INNER JOIN production_entity_facility_logic UAff ON UAff.ind_slt_id = " + aliasPETable + ".slt_id AND UAff.uni_coe = " + aliasPETable + ".pli_uni_coe" + Environment.NewLine;
            // Each join keeps only rules whose ind_date_debut falls in the current year of the
            // database server clock.
            jointure += "AND YEAR(UAff.ind_date_debut) = YEAR(GETDATE())" + Environment.NewLine;
            #endregion
            #region jointure pour les FACTS
            jointure += "INNER JOIN production_entity_facility_usf_logic UsfAff ON UsfAff.ind_slt_id = " + aliasPETable + ".slt_id AND UsfAff.usf_id = " + aliasPETable + ".pli_usf_id" + Environment.NewLine;
            jointure += "AND YEAR(UsfAff.ind_date_debut) = YEAR(GETDATE())" + Environment.NewLine;
            #endregion
            #region jointure pour le outillage
            jointure += "INNER JOIN production_entity_tooling_outil_logic OutAff ON OutAff.ind_slt_id = " + aliasPETable + ".slt_id AND OutAff.out_id = " + aliasPETable + ".out_id" + Environment.NewLine;
            jointure += "AND YEAR(OutAff.ind_date_debut) = YEAR(GETDATE())" + Environment.NewLine;
            #endregion
            return jointure;
        }

        public static void Save(Production_Entity_Table tblProductionEntity)
        {
            // Writes the table through the adapter left by the latest query in this class, so the
            // table should come from that same query.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProductionEntity);
        }

        public static int[] GetToUpdateWeightForPrfId(int prfId)
        {
            string sql = "";

            // pe_list_cde collects the distinct declarations of intermediary rows with status 3
            // whose mid_id is linked to a MatPrf row for prfId with mof_status 3 and a MatOrd with
            // mat_status 3.
            sql += "with pe_list_cde as" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "	SELECT distinct pdp_id" + Environment.NewLine;
            sql += "	FROM [MAT_IntermediaryD] WITH(NOLOCK) " + Environment.NewLine;
            sql += "	WHERE [MAT_IntermediaryD].mid_status = 3" + Environment.NewLine;
            sql += "		and [MAT_IntermediaryD].[mid_id] in" + Environment.NewLine;
            sql += "			(" + Environment.NewLine;

            sql += "		--1 - Trouver les MidId valides pour le MatPrfId" + Environment.NewLine;

            sql += "		SELECT [MAT_MatPrf].mid_id" + Environment.NewLine;
            sql += "		FROM [MAT_MatPrf] WITH(NOLOCK) INNER JOIN " + Environment.NewLine;
            sql += "			[MAT_MatOrd] WITH(NOLOCK) ON [MAT_MatOrd].mat_id = [MAT_MatPrf].mat_id		" + Environment.NewLine;
            sql += "		WHERE [MAT_MatPrf].prf_id = " + prfId + " and [MAT_MatPrf].mof_status = 3" + Environment.NewLine;
            sql += "			and [MAT_MatOrd].mat_status = 3" + Environment.NewLine;

            sql += "	)" + Environment.NewLine;

            sql += "),pe_list_pde as" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "	pe1.pde_id" + Environment.NewLine;
            sql += "	from production_entity pe1" + Environment.NewLine;
            sql += "	inner join pe_list_cde on pe1.pdp_id = pe_list_cde.pdp_id" + Environment.NewLine;
            sql += "	where" + Environment.NewLine;
            // Any value of 1 already differs from 2, so this keeps entities whose pde_poids_update
            // is not 2; a null value fails both comparisons and is dropped.
            sql += "	pe1.pde_poids_update = 1 OR pe1.pde_poids_update <> 2" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            sql += "select" + Environment.NewLine;
            sql += "pe.pdp_id" + Environment.NewLine;
            sql += ",pe.pde_id" + Environment.NewLine;

            sql += ", pde_bma_key1" + Environment.NewLine;
            sql += ", pde_bma_key2" + Environment.NewLine;
            sql += ", pde_bma_key3" + Environment.NewLine;
            sql += ", pde_bma_key4" + Environment.NewLine;
            sql += ", pde_bma_key5" + Environment.NewLine;

            sql += ", pdp_key1, pdp_key2, pdp_key3--fake fields for sort" + Environment.NewLine;

            sql += "from production_entity pe" + Environment.NewLine;

            // The join with production_declaration_prod drops entities whose declaration row is
            // missing.
            sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = pe.pdp_id" + Environment.NewLine;

            sql += "WHERE 1 = 1" + Environment.NewLine;

            sql += "AND pe.pde_id in (" + Environment.NewLine;
            sql += "	select pde_id from pe_list_pde" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            // Replaces the shared adapter even though only IDs are returned, so a later Save call
            // would use this adapter.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            #region ReturnValue
            List<int> lSLT = new List<int>();
            foreach (DataRow row in spTable.Rows)
            {
                // A null pde_id becomes 0 through ToInt32, and the key columns that were selected
                // are not copied out.
                lSLT.Add(ObjectExtensions.ToInt32(row[Production_Entity_Table.pde_id.Name], 0));
            }
            return lSLT.ToArray();
            #endregion
        }

        public static int[] GetToUpdateWeightForMatId(int matId)
        {
            string sql = "";

            // Same pipeline as GetToUpdateWeightForPrfId, but the valid mid_id values come from
            // MatOrd rows for matId with mat_status 3 alone.
            sql += "with pe_list_cde as" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "	SELECT distinct pdp_id" + Environment.NewLine;
            sql += "	FROM [MAT_IntermediaryD] WITH(NOLOCK) " + Environment.NewLine;
            sql += "	WHERE [MAT_IntermediaryD].mid_status = 3" + Environment.NewLine;
            sql += "		and [MAT_IntermediaryD].[mid_id] in" + Environment.NewLine;
            sql += "			(" + Environment.NewLine;

            sql += "		--1 - Trouver les MidId valides pour le MatId" + Environment.NewLine;

            sql += "		SELECT [MAT_MatOrd].mid_id" + Environment.NewLine;
            sql += "		FROM [MAT_MatOrd] WITH(NOLOCK) " + Environment.NewLine;
            // matId is written into the text as a number.
            sql += "		WHERE [MAT_MatOrd].mat_id = " + matId + " and [MAT_MatOrd].mat_status = 3" + Environment.NewLine;

            sql += "	)" + Environment.NewLine;

            sql += "),pe_list_pde as" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "	pe1.pde_id" + Environment.NewLine;
            sql += "	from production_entity pe1" + Environment.NewLine;
            sql += "	inner join pe_list_cde on pe1.pdp_id = pe_list_cde.pdp_id" + Environment.NewLine;
            sql += "	where" + Environment.NewLine;
            sql += "	pe1.pde_poids_update = 1 OR pe1.pde_poids_update <> 2" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            sql += "select" + Environment.NewLine;
            sql += "pe.pdp_id" + Environment.NewLine;
            sql += ",pe.pde_id" + Environment.NewLine;

            sql += ", pde_bma_key1" + Environment.NewLine;
            sql += ", pde_bma_key2" + Environment.NewLine;
            sql += ", pde_bma_key3" + Environment.NewLine;
            sql += ", pde_bma_key4" + Environment.NewLine;
            sql += ", pde_bma_key5" + Environment.NewLine;

            sql += ", pdp_key1, pdp_key2, pdp_key3--fake fields for sort" + Environment.NewLine;

            sql += "from production_entity pe" + Environment.NewLine;

            sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = pe.pdp_id" + Environment.NewLine;
            sql += "WHERE 1 = 1" + Environment.NewLine;

            sql += "AND pe.pde_id in (" + Environment.NewLine;
            sql += "	select pde_id from pe_list_pde" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            #region ReturnValue
            // Same conversion: one int per row, with 0 for a null pde_id.
            List<int> lSLT = new List<int>();
            foreach (DataRow row in spTable.Rows)
            {
                lSLT.Add(ObjectExtensions.ToInt32(row[Production_Entity_Table.pde_id.Name], 0));
            }
            return lSLT.ToArray();
            #endregion

        }

        public static int[] GetToUpdateWeightForTrtId(int trtId)
        {
            string sql = "";

            // Same pipeline again; here the valid mid_id values are the UNION of MatOrd rows tied
            // to trtId through trt_id_prt or trt_id, and MatOrd rows whose MatPrf has trt_id_prf
            // equal to trtId with mof_status 3.
            sql += "with pe_list_cde as" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "	SELECT distinct pdp_id" + Environment.NewLine;
            sql += "	FROM [MAT_IntermediaryD] WITH(NOLOCK) " + Environment.NewLine;
            sql += "	WHERE [MAT_IntermediaryD].mid_status = 3" + Environment.NewLine;
            sql += "		and [MAT_IntermediaryD].[mid_id] in" + Environment.NewLine;
            sql += "			(" + Environment.NewLine;

            sql += "		--1 - Trouver les MidId valides pour le TrtId" + Environment.NewLine;

            sql += "			SELECT [MAT_MatOrd].mid_id" + Environment.NewLine;
            sql += "			FROM [MAT_MatOrd] WITH(NOLOCK)--moins" + Environment.NewLine;
            sql += "			WHERE" + Environment.NewLine;
            sql += "				(" + Environment.NewLine;
            sql += "				([MAT_MatOrd].trt_id_prt = " + trtId + ") --New System" + Environment.NewLine;
            sql += "				or ([MAT_MatOrd].trt_id = " + trtId + ") --Old System" + Environment.NewLine;
            sql += "				)" + Environment.NewLine;
            sql += "				and [MAT_MatOrd].mat_status = 3" + Environment.NewLine;

            // UNION, not UNION ALL, so a mid_id reached by both paths is listed once.
            sql += "				union" + Environment.NewLine;

            sql += "			SELECT [MAT_MatOrd].mid_id" + Environment.NewLine;
            sql += "			FROM [MAT_MatOrd] WITH(NOLOCK) INNER JOIN" + Environment.NewLine;
            sql += "				[MAT_MatPrf] WITH(NOLOCK) ON [MAT_MatPrf].mat_id = [MAT_MatOrd].mat_id" + Environment.NewLine;
            sql += "			WHERE [MAT_MatPrf].trt_id_prf = " + trtId + " and [MAT_MatPrf].mof_status = 3" + Environment.NewLine;
            sql += "				and [MAT_MatOrd].mat_status = 3" + Environment.NewLine;

            sql += "	)" + Environment.NewLine;

            sql += "),pe_list_pde as" + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "	pe1.pde_id" + Environment.NewLine;
            sql += "	from production_entity pe1" + Environment.NewLine;
            sql += "	inner join pe_list_cde on pe1.pdp_id = pe_list_cde.pdp_id" + Environment.NewLine;
            sql += "	where" + Environment.NewLine;
            sql += "	pe1.pde_poids_update = 1 OR pe1.pde_poids_update <> 2" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            // Unlike the other two weight queries, this select has no declaration key columns;
            // only pde_id is read afterwards.
            sql += "select" + Environment.NewLine;
            sql += "pe.pdp_id" + Environment.NewLine;
            sql += ",pe.pde_id" + Environment.NewLine;

            sql += ", pde_bma_key1" + Environment.NewLine;
            sql += ", pde_bma_key2" + Environment.NewLine;
            sql += ", pde_bma_key3" + Environment.NewLine;
            sql += ", pde_bma_key4" + Environment.NewLine;
            sql += ", pde_bma_key5" + Environment.NewLine;

            sql += "from production_entity pe" + Environment.NewLine;

            sql += "INNER JOIN production_declaration_prod ON production_declaration_prod.pdp_id = pe.pdp_id" + Environment.NewLine;

            sql += "WHERE 1 = 1" + Environment.NewLine;

            sql += "AND pe.pde_id in (" + Environment.NewLine;
            sql += "	select pde_id from pe_list_pde" + Environment.NewLine;
            sql += ")" + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            #region ReturnValue
            // Same conversion: one int per row, with 0 for a null pde_id.
            List<int> lSLT = new List<int>();
            foreach (DataRow row in spTable.Rows)
            {
                lSLT.Add(ObjectExtensions.ToInt32(row[Production_Entity_Table.pde_id.Name], 0));
            }
            return lSLT.ToArray();
            #endregion

        }

        public static int[] GetWeightKO(int trtId)
        {
            string sql = "";
            sql += "select  --dev2 : débranché pour avoir les pieces qui sont dans des mrd different du mrd_master" + Environment.NewLine;

            sql += "ord.pdp_id" + Environment.NewLine;
            sql += ",pe.pde_id" + Environment.NewLine;
            // Starts from MAT_Collect and keeps entities with pde_poids_ko = 1 whose collect row
            // points at an order that has an intermediary row with status 3.
            sql += "from [MAT_Collect] col WITH(NOLOCK)" + Environment.NewLine;
            sql += "INNER JOIN [MAT_MatOrd] ord WITH(NOLOCK) on ord.mat_id = col.mat_coll" + Environment.NewLine;
            sql += "INNER JOIN [production_entity] pe on pe.pde_id = col.pde_id --and (pe.pdp_id = ord.pdp_id or pe.pdp_id in (select distinct pdp_id from  production_declaration_prod where pdp_id - ord.pdp_id = 100000))" + Environment.NewLine;
            sql += "where" + Environment.NewLine;
            // The subquery returns trtId only when MAT_MatRd has a row with that trt_id, so with
            // no such row the result is empty.
            sql += "col.trt_id in (select mat_matrd.trt_id from mat_matrd where mat_matrd.trt_id = " + trtId + ")" + Environment.NewLine;
            sql += "and exists (select 1 from [MAT_IntermediaryD] inter WITH(NOLOCK) where inter.[mid_id] = ord.mid_id and inter.mid_status = 3)" + Environment.NewLine;
            sql += "and pe.pde_poids_ko=1" + Environment.NewLine;

            SP_DataTable spTable = null;
            var cmd = ConnexionManager.Default.GetCommand(sql);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                cmd
                , ref spTable
                );

            #region ReturnValue
            // One int per collect row, so an entity reached through several collect rows appears
            // several times in the array.
            List<int> lSLT = new List<int>();
            foreach (DataRow row in spTable.Rows)
            {
                lSLT.Add(ObjectExtensions.ToInt32(row[Production_Entity_Table.pde_id.Name], 0));
            }
            return lSLT.ToArray();
            #endregion

        }
    }
}
