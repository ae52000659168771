/*
 * Runs SQL queries against the PLM database for hole references, profile weights, import data,
 * time calculation and project lookup, and returns each result as a DataTable. Every method builds
 * its query text line by line, gets a command from a ConnexionManager connection, binds any
 * parameters by name, and fills the table through GetSPTableEtDataAdapter. All methods except
 * GetHoleRefForParts store the returned adapter in the shared static _da field, so each such call
 * replaces the adapter kept by the one before. The methods do not depend on one another and need
 * no call order.
 */
using NormeLin.Base.Matprofupd;
using ValvoNia.Base;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Holds the adapter from the latest call of the methods that assign it; being static, it
        /// is shared by all callers and threads.
        /// </summary>
        static DbDataAdapter _da;
        /// <summary>
        /// Each input id is matched against objdef rows, their non-deleted dependent objdef rows
        /// are expanded with fnArrTreeDetail, and the piece ids found there are looked up in
        /// pcehol. Hole name, position, range and skid come back ordered by piece id, and pieces
        /// whose own ids are in the input are left out.
        /// </summary>
        static public DataTable GetHoleRefForParts(HashSet<Int32> pceIdList, Boolean byParts = false)
        {
            if (pceIdList == null) throw new ArgumentNullException("pceIdList");

            // The set is copied into an array because the list parameter is bound from an Int32
            // array; an empty set gives an empty list, so the subquery matches nothing and no rows
            // return.
            var pceIds = new Int32[pceIdList.Count];
            pceIdList.CopyTo(pceIds, 0);

            var plm = ConnexionManager.PlmMain;

            SP_DataTable dt = null;
            String cmdText = "";
            cmdText += "Select p.pcehol_j_pce_id, h.holref_name, h.holref_x, h.holref_from, h.holref_to, p.pcehol_s_skid Skid" + Environment.NewLine;
            cmdText += "from pcehol p" + Environment.NewLine;
            cmdText += "inner join holreflin l on l.holreflin_j_id = p.pcehol_j_holreflin_id " + Environment.NewLine;
            cmdText += "inner join holref h on h.holref_id = l.holreflin_j_holref_id " + Environment.NewLine;
            cmdText += "where p.pcehol_j_pce_id in " + Environment.NewLine;
            cmdText += "(" + Environment.NewLine;
            cmdText+= "Select td.arrchild_j_pcevis_id From objdef oJ " + Environment.NewLine;
            // Links each matched objdef to the objdef rows whose jnt id points back at it, keeping
            // only rows not marked deleted.
            cmdText+= "Inner join objdef oP On oJ.objdef_j_id =oP.objdef_j_jnt_id And oP.objdef_k_deleted =0 " + Environment.NewLine; 
            // OUTER APPLY keeps objdef rows with no tree detail; the not-null test below then
            // removes them.
            cmdText += "outer apply dbo.fnArrTreeDetail(oP.objdef_x_arrId,Null) td " + Environment.NewLine;
            cmdText += "where oJ.objdef_j_id in (select * from @pceIds)" + Environment.NewLine;
            cmdText += " and td.arrchild_j_pcevis_id is not null ";
            cmdText += ")" + Environment.NewLine;
            // Appended after the closing parenthesis, so this filter restricts the outer pcehol
            // rows, not the subquery.
            if (byParts)cmdText += "and p.pcehol_s_preserved = 'True' " + Environment.NewLine;
            // The same @pceIds list is read twice, once to find related pieces and once to exclude
            // the input pieces themselves.
            cmdText += "and p.pcehol_j_pce_id not in (select * from @pceIds)" + Environment.NewLine;
            cmdText += "order by p.pcehol_j_pce_id" + Environment.NewLine;
            var cmd = plm.GetCommand(cmdText);
            ((ConnectionMsSqlBase)plm).AddIntListParameter(cmd, "pceIds", pceIds);
            // The adapter returned here is not kept, so _da still holds the one from an earlier
            // call.
            plm.GetSPTableEtDataAdapter(cmd, out dt, false, false);
            return dt;
        }

        /// <summary>
        /// Groups pieces by company, ISO type and section, and returns the groups whose smallest
        /// weight per profile length, doubled for SIMPAN joints, differs from the smallest stored
        /// weight. The optional company id narrows the search to one company.
        /// </summary>
        static public DataTable GetGroupToUpdateWeight(Int32? cpyId = null)
        {
            String cmdText = String.Empty;
            cmdText += "select p.pce_j_cpy_id, m.matpro_c_isotype, m.matpro_x_secglo, ";
            // Example: weight 120 over length 6 gives 20; if the joint term is SIMPAN it becomes
            // 40.
            cmdText += "min(m.matpro_k_weight/m.matpro_n_prflen*case when i.jnt_x_term = 'SIMPAN' then 2 else 1 end) as matpro_k_weight, min(si.ns_k_max_seg_wgt) ns_k_max_seg_wgt " + Environment.NewLine;
            cmdText += "from pce p" + Environment.NewLine;
            cmdText += "outer apply dbo.fnArrTreeView(p.pce_x_arrid) a" + Environment.NewLine;
            cmdText += "inner join objdef o on o.objdef_x_arrId = a.arrview_x_id and o.objdef_k_deleted = 0" + Environment.NewLine;
            cmdText += "inner join matpro m on m.matpro_j_id = p.pce_j_obj_id and p.pce_c_type = 'PRF'" + Environment.NewLine;
            // TOP 1 takes a single impacting joint per arrangement, and the inner join that
            // follows drops arrangements for which none is found.
            cmdText += "outer apply(select top 1 objdef_j_jnt_id from dbo.fnObjDefImpactingArr(p.pce_j_cpy_id, a.arrview_x_id)) a2" + Environment.NewLine;
            cmdText += "inner join jnt i on i.jnt_j_id = a2.objdef_j_jnt_id" + Environment.NewLine;
            // The nest split join is added only when this column check on the sp schema reports
            // the column exists.
            Boolean isNestSplitUsed = ConnectionMsSqlBase.ColumnExists(ConnexionManager.PlmMain.Connection, "sp", "nest_grp", "ns_grp_p_twin_1").RetValue;
            if (isNestSplitUsed)
            {
                cmdText += "left join nest_spl si on si.ns_grp_g_id = p.pce_g_ns_grp_id";
                // A twin piece matches the first twin column when its split point is 1 and the
                // second when it is 2. A piece with no split point matches any row of its group,
                // and the left join keeps pieces with no match.
                cmdText += " and ((si.ns_grp_p_twin_1 = p.pce_k_part and p.pce_x_twin_part = 'S' and p.pce_j_splnst_pnt = 1)";
                cmdText += " or (si.ns_grp_p_twin_2 = p.pce_k_part and p.pce_x_twin_part = 'S' and p.pce_j_splnst_pnt = 2)";
                cmdText += " or (p.pce_j_splnst_pnt is null))" + Environment.NewLine;
            }

            cmdText += Environment.NewLine;
            
            cmdText += "Where p.pce_p_deleted <>'True'" + Environment.NewLine;
            // Deleted objdef rows still count when their normal flag is set.
            cmdText += "and (o.objdef_k_deleted = 0 or (o.objdef_k_deleted = 1 and o.objdef_d_normal = 1))" + Environment.NewLine;
            cmdText += "and p.pce_k_t_created is not null" + Environment.NewLine;

            if (cpyId != null)
            {
                cmdText += "and (p.pce_j_cpy_id = @cpyId)" + Environment.NewLine;
            }

            cmdText += "group by p.pce_j_cpy_id, m.matpro_c_isotype, m.matpro_x_secglo" + Environment.NewLine;
            // Keeps a group when the computed minimum is null or differs from the stored minimum
            // by more than one millionth. Example: computed 20 against stored 120 is kept; length
            // 1 without SIMPAN gives 120 against 120 and is dropped.
            cmdText += "having min(m.matpro_k_weight/m.matpro_n_prflen*case when i.jnt_x_term = 'SIMPAN' then 2 else 1" + Environment.NewLine;
            cmdText += "end) is null or " + Environment.NewLine ;
            cmdText += "abs(min(m.matpro_k_weight/m.matpro_n_prflen*case when i.jnt_x_term = 'SIMPAN' then 2 else 1" + Environment.NewLine;
            cmdText += "end) - min(matpro_k_weight)) > 0.000001";

            DbCommand cmd = ConnexionManager.Default.GetCommand(cmdText);

            SP_DataTable dt = null;

            // Bound only when cpyId is given, matching the clause added above.
            if (cpyId != null) ConnexionManager.PlmMain.AddIntParameter(cmd, "cpyId", cpyId.Value);
           

            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt, false, false);


            return dt;
        }
        /// <summary>
        /// Returns arrangement, object, length, weight and uid data for the pieces of one group
        /// described by key, for its company and entity. The entity type chooses the filter
        /// applied.
        /// </summary>
        static public DataTable GetPartToUpdateWeight(GroupKey key)
        {
            if (key == null) throw new ArgumentNullException("key");
            // Only the Item, Assy and Span types are handled; any other type throws
            // ArgumentException.
            if (key.EntityType != MatprofupdType.Item
                && key.EntityType != MatprofupdType.Assy
                && key.EntityType != MatprofupdType.Span) throw new ArgumentException("key.EntityType");


            SP_DataTable dt = null;

            try
            {
                String cmdText = String.Empty;
                cmdText += "select a.arrview_x_id, o.objdef_j_obj_id as pce_j_obj_id, m.matpro_n_prflen, m.matpro_k_weight, o.objdef_x_fixeduid Uid, o.objdef_k_duplicate objdef_k_duplicate, o.objdef_x_fixeduid" + Environment.NewLine;
                cmdText += "from pce p" + Environment.NewLine;
                cmdText += "outer apply dbo.fnArrTreeView(p.pce_x_arrid) a" + Environment.NewLine;
                
                // Uses the piece's origin joint when it has one, otherwise its own joint.
                cmdText += "inner join jnt j on j.jnt_j_id = isnull(p.pce_j_origin_jnt_j_id, p.pce_j_jnt_id)   " + Environment.NewLine;
                // With entity_match 0 the joint uid must contain I, with 1 it must contain J; it
                // is set to 1 only for Span.
                cmdText += "and p.pce_c_type = 'PRF' and j.jnt_x_fixeduid like '%'+ case @entity_match when 0  then  N'I' + '%' else N'J' + '%' end  " + Environment.NewLine;

                // Although a left join, every branch below filters on o.objdef_k_deleted, which
                // rejects rows without an objdef, so each returned row has one.
                cmdText += "left join objdef o on o.objdef_x_arrId = a.arrview_x_id and o.objdef_k_deleted = 0" + Environment.NewLine;
                
                cmdText += Environment.NewLine;

                cmdText += "    inner join matpro m on m.matpro_j_id = p.pce_j_obj_id" + Environment.NewLine;
              
                cmdText += "Where p.pce_p_deleted <> 'True'" + Environment.NewLine; 
                cmdText += "And p.pce_k_t_created is not null" + Environment.NewLine;

                // Item takes pieces outside any nest group, Assy the pieces of nest group
                // entityId, and Span the pieces of split group entityId at split point 1 whose
                // objdef is not deleted.
                if (key.EntityType == MatprofupdType.Item) cmdText += "    and (o.objdef_k_deleted = 0 or (o.objdef_k_deleted = 1 and o.objdef_d_normal = 1))" + Environment.NewLine
                                                                   + "    and p.pce_g_nst_grp_id is null" + Environment.NewLine;

                else if (key.EntityType == MatprofupdType.Assy) cmdText += "    and p.pce_g_nst_grp_id = @entityId" + Environment.NewLine
                                                                        + "    and (o.objdef_k_deleted = 0 or (o.objdef_k_deleted = 1 and o.objdef_d_normal = 1))" + Environment.NewLine;

                else cmdText += "    and p.pce_g_ns_grp_id = @entityId" + Environment.NewLine
                              + "    and p.pce_j_splnst_pnt = 1" + Environment.NewLine
                              + "    and o.objdef_k_deleted = 0" + Environment.NewLine;


                cmdText += "    and j.jnt_x_fixeduid = @matchK" + Environment.NewLine;
                cmdText += "    and p.pce_j_cpy_id = @cpyId" + Environment.NewLine;





                DbCommand cmd = ConnexionManager.Default.GetCommand(cmdText);

                ConnexionManager.PlmMain.AddIntParameter(cmd, "cpyId", key.CompanyId);
                // Bound for every type, though the Item query does not use it.
                ConnexionManager.PlmMain.AddIntParameter(cmd, "entityId", key.EntityId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "entity_match", key.EntityType == MatprofupdType.Span ? 1 : 0);

                   _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dt);
            }
            catch
            {
                throw;
            }
            return dt;
        }
        /// <summary>
        /// Returns mark, weight, assembly, part, object and release data for the import.
        /// Manufactured item weights are used where they exist, and instance weights for pieces not
        /// yet created or not named in partList.
        /// </summary>
        static public DataTable GetPartInfoForFabtrolImport(Dictionary<String, HashSet<String>> partList)
        {
            if (partList == null) throw new ArgumentNullException("metaPartIdsList");
            List<TabNameAndColId> tabNameColIdList = new List<TabNameAndColId>();
            // Flattens the map into table-name and id pairs; for example {"Pce": {"12","15"}}
            // becomes (Pce, 12) and (Pce, 15).
            foreach (var metaPartDico in partList)
            {
                foreach (var partId in metaPartDico.Value) tabNameColIdList.Add(new TabNameAndColId(metaPartDico.Key, partId));
            }
            SP_DataTable dt = null;
            String cmdText = String.Empty;
            // NOCOUNT suppresses the row-count message of the temp table insert, so the first
            // result set the adapter reads is the select below.
            cmdText += "set nocount on" + Environment.NewLine;
            cmdText += "create table #tmp" + Environment.NewLine;
            cmdText += "(" + Environment.NewLine;
            cmdText += "   tableName nvarchar(64)," + Environment.NewLine;
            cmdText += "   colId nvarchar(64)" + Environment.NewLine;
            cmdText += ")" + Environment.NewLine;
            cmdText += "insert into #tmp select * from @instancedTable" + Environment.NewLine;
            cmdText += "set nocount off" + Environment.NewLine;

            // Standalone parts, with no assembly, that have a manufactured item row.
            cmdText += "select i.inst_k_mark Mark, m.manitm_n_lstwgt ItemWeight, pce_g_asb_id, pce_g_part_id, pce_j_obj_id, pce_k_t_released" + Environment.NewLine;
            cmdText += "from pce p	" + Environment.NewLine;
            cmdText += "inner join pcemanitm m on m.manitm_j_pce_id = p.pce_j_id	" + Environment.NewLine;
            cmdText += Environment.NewLine;
            cmdText += "inner join inst i on i.inst_g_id = p.pce_g_part_id" + Environment.NewLine;
            cmdText += "where p.pce_g_asb_id is null" + Environment.NewLine;
            cmdText += Environment.NewLine;
            cmdText += "UNION" + Environment.NewLine;
            cmdText += Environment.NewLine;

            // Assembly pieces without a part of their own take the mark of another piece in the
            // same assembly that has a part instance.
            cmdText += "select i.inst_k_mark Mark, m.manitm_n_lstwgt ItemWeight, pce_g_asb_id, null as pce_g_part_id, pce_j_obj_id, pce_k_t_released" + Environment.NewLine;
            cmdText += "from pce p	" + Environment.NewLine;
            cmdText += "inner join pcemanitm m on m.manitm_j_pce_id = p.pce_j_id	" + Environment.NewLine;
            cmdText += Environment.NewLine;
            cmdText += "inner join pce pp on pp.pce_g_asb_id = p.pce_g_asb_id " + Environment.NewLine;
            cmdText += "inner join inst i on i.inst_g_id = pp.pce_g_part_id " + Environment.NewLine;
            cmdText += "where p.pce_g_part_id is null" + Environment.NewLine;
            cmdText += Environment.NewLine;
            cmdText += "UNION" + Environment.NewLine;
            cmdText += Environment.NewLine;

            // Standalone parts weighed by their instance, kept only when not yet created or absent
            // from the list.
            cmdText += "select i.inst_k_mark Mark, i.inst_n_weight ItemWeight, null as pce_g_asb_id, pce_g_part_id, pce_j_obj_id, pce_k_t_released" + Environment.NewLine;
            cmdText += "from pce p" + Environment.NewLine;
            cmdText += "inner join inst i on i.inst_g_id = p.pce_g_part_id" + Environment.NewLine;
            // A null t.tableName after this left join means the piece id was not in the list.
            cmdText += "left outer join #tmp t on t.tableName = 'Pce' and cast(t.colId as int) = p.pce_j_id" + Environment.NewLine;
            cmdText += "where pce_g_asb_id is null" + Environment.NewLine;
            cmdText += "and ( p.pce_k_t_created is null  or  t.tableName is null )";
            cmdText += Environment.NewLine;
            cmdText += "UNION" + Environment.NewLine;
            cmdText += Environment.NewLine;

            // Assembly pieces weighed through a sibling's instance, kept when either piece is not
            // yet created or neither the piece id nor the instance id is in the list.
            cmdText += "select i.inst_k_mark Mark, i.inst_n_weight ItemWeight, null as pce_g_asb_id, null as pce_g_part_id, pce_j_obj_id, pce_k_t_released" + Environment.NewLine;
            cmdText += "from pce p" + Environment.NewLine;
            cmdText += "inner join pce pp on pp.pce_g_asb_id = p.pce_g_asb_id " + Environment.NewLine;
            cmdText += "inner join inst i on i.inst_g_id = pp.pce_g_part_id" + Environment.NewLine;
            cmdText += "left outer join #tmp t on (t.tableName = 'Pce' and cast(t.colId as int) = p.pce_j_id) or (t.tableName = 'Inst' and t.colId = i.inst_g_id) " + Environment.NewLine;
            cmdText += "where p.pce_g_part_id is null" + Environment.NewLine;
            cmdText += "and (pp.pce_k_t_created is null or p.pce_k_t_created is null or t.tableName is null )";
            cmdText += Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTabNameAndColIdListParameter(cmd, "instancedTable", tabNameColIdList);

            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            // UNION removes only identical rows, so two rows with the same Mark and object id but
            // different weights make this key assignment fail.
            dt.PrimaryKey = new DataColumn[2] { dt.Columns["Mark"], dt.Columns["pce_j_obj_id"] };
            return dt;
        }
        /// <summary>
        /// Returns the piece with id pceId, followed by every piece sharing its assembly. A piece
        /// with no assembly yields only its own row.
        /// </summary>
        static public DataTable GetTimeCalcInfo(int pceId)
        {
            String cmdText = String.Empty;

            cmdText += "Select pce_g_asb_id, pce_c_type, pce_g_part_id, pce_j_obj_id, pce_k_t_created" + Environment.NewLine;
            cmdText += "From pce " + Environment.NewLine;
            cmdText += "where pce_j_id = @pceId" + Environment.NewLine;

            // UNION ALL keeps duplicates: for piece 10 in an assembly with pieces 10 and 11, the
            // rows are 10, 10, 11.
            cmdText += "union all" + Environment.NewLine;

            cmdText += "select * From ( Select pce_g_asb_id, pce_c_type, pce_g_part_id, pce_j_obj_id, pce_k_t_created" + Environment.NewLine;
            cmdText += "From pce " + Environment.NewLine;
            cmdText += "where pce_g_asb_id in" + Environment.NewLine;
            cmdText += "(" + Environment.NewLine;
            cmdText += "Select pce_g_asb_id" + Environment.NewLine;
            cmdText += "From pce" + Environment.NewLine;
            cmdText += "where pce_j_id = @pceId" + Environment.NewLine;
            cmdText += "and pce_g_asb_id is not null" + Environment.NewLine;
            cmdText += ")" + Environment.NewLine;
            cmdText += ") pp";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(cmdText);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "pceId", pceId);

            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return dt;
        }
        /// <summary>
        /// Looks up companies by exact name and returns id, name and reference.
        /// </summary>
        static public DataTable GetProjectInfoForImport(String comNam)
        {
            String cmdText = String.Empty;
            cmdText += "Select cpy_j_id,cpy_x_name,cpy_x_ref" + Environment.NewLine;
            cmdText += "From cpy" + Environment.NewLine;
            cmdText += "where cpy_x_name = @comNam" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(cmdText);

            ConnexionManager.PlmMain.AddStringParameter(cmd, "comNam", comNam);

            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            // The key spans all three columns, so the assignment fails if two rows share id, name
            // and reference.
            dt.PrimaryKey = new DataColumn[3] { dt.Columns["cpy_j_id"], dt.Columns["cpy_x_name"], dt.Columns["cpy_x_ref"]};
            return dt;
        }
    }
}
