/*
 * Builds one SQL batch as text and runs it on an MS SQL connection to get a table of shipping and
 * subcontracting rows for parts or assemblies. The caller's id sets and drawing id pick one of two
 * query shapes: an assembly path that reads the assembly structure view, or a part path that
 * starts from the assembly table. Input that fits neither shape throws ArgumentException before
 * any SQL is built. Nearly every clause also switches on Core.Base.Param.PackageManagement, which
 * mostly swaps the plain tables and key columns for dwh_ ones. The finished text is put on a
 * command with id-list and int parameters, the filled table is returned, and the data adapter is
 * stored in _da.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using ValvoNia.Base;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Every argument is optional. With no arguments, pceIds is null and dwgId is 1, so the
        /// assembly path is taken. A non-empty pceIds always picks the part path, whatever assIds
        /// and dwgId hold.
        /// </summary>
        public static DataTable GetShippingSubContractingPartVentilation(
            HashSet<int> pceIds = null,
            HashSet<int> assIds = null,
            int dwgId = 1,
            ConnectionFlavorBase connectionFlavorBase = null)
        {
            // A null connection falls back to ConnexionManager.Default. The method still throws
            // further down unless the connection it ends up with is a ConnectionMsSql.
            if (connectionFlavorBase == null) connectionFlavorBase = ConnexionManager.Default;
            // The SQL is built by appending text to query, each piece ending in
            // Environment.NewLine. dwgIdJoin stays empty unless the assembly path sets it.
            string query = "", dwgIdJoin = "";
            // tbl stays null until the data adapter call fills it through its ref argument.
            SP_DataTable tbl = null;

            // An empty but non-null pceIds makes this false, and it also makes the next flag
            // false, so that case reaches the throw.
            bool pieceAssemblyPartIdSet = pceIds != null && pceIds.Count > 0;
            // Example: pceIds null, assIds null and dwgId 1 gives true through the dwgId test.
            // pceIds null, assIds empty and dwgId 0 gives false, and the call throws. The && binds
            // tighter than ||, so a non-empty assIds alone is enough.
            bool assemblyPartIdSet = pceIds == null && (assIds != null && assIds.Count > 0 || dwgId > 0);

            // The batch opens with a SQL comment line built from lm text. The server ignores it.
            query += @"---- " + lm.Comment(lm.DescOf_ColProcurementType) + Environment.NewLine;

            // The three "--" lines in each branch are only SQL comments that label the output
            // columns for that path. They do not change the result.
            if (pieceAssemblyPartIdSet)
            {
                query += "-- PART            ASSEMBLY   PROCUREMENT_TYPE" + Environment.NewLine;
                query += "-- ID              PART_ID    (FOR ASSEMBLY PARTS)" + Environment.NewLine;
                query += "-- --------------- ---------- --------------------" + Environment.NewLine;
            }
            else if (assemblyPartIdSet)
            {
                query += "-- ASSEMBLY       PART=SELF  PROCUREMENT_TYPE" + Environment.NewLine;
                query += "-- PART_ID        IF NULL    (FOR ASSEMBLY PARTS)" + Environment.NewLine;
                query += "-- --------------- ---------- --------------------" + Environment.NewLine;
                // The assembly path only sets this when dwgId is positive, and the same condition
                // appends it as a join further down.
                if (dwgId > 0) dwgIdJoin = "(top cnx.dwh_piece_drawn_status)";
            }
            else throw new ArgumentException(lm.ErrDesc_OrUnImplementedFeature(lm.VarCorCount(nameof(pceIds), pceIds == null ? 0 : pceIds.Count), lm.VarCorCount(nameof(assIds), assIds == null ? 0 : assIds.Count), lm.EqlNad(lm.DescOf_AssemblyDwg, (dwgId > 0).bOuN())));


            // Under PackageManagement the select starts after one extra blank line.
            if (Core.Base.Param.PackageManagement) query += Environment.NewLine;
            query += "select                                                           " + Environment.NewLine;
            query += "cnx.dwh_assembly as ass_id,                                      " + Environment.NewLine;
            // The assembly path reads the part id from the structure view. The part path relies on
            // a piece_id column that none of its own joins name.
            query += "" + (assemblyPartIdSet ? "cnx.dwh_piece as piece_id," : "piece_id as piece_id, ") + " " + Environment.NewLine;
            // The constant columns give every row the same flags and a quantity of 1, whichever
            // path built the query.
            query += "0 as is_assembly,                                                " + Environment.NewLine;
            query += "1 as is_a_status,                                                " + Environment.NewLine;
            query += "0 as include_in_date_checks,                                     " + Environment.NewLine;
            query += "1 as quantity,                                                   " + Environment.NewLine;
            query += "1 as quantity_per_assembly,                                      " + Environment.NewLine;
            // ptl is only joined at the very end of the batch, after both path branches.
            query += "ptl.protyp_id as is_in_stock,									completed as percent_finished, 							" + Environment.NewLine;
            query += "pce.description,			                                      " + Environment.NewLine;
            // cnx_piece_id comes from the structure view on the assembly path and from the piece
            // row (pce.id) on the part path.
            query += "" + (assemblyPartIdSet ? "cnx.dwh_piece" : "pce.id") + " as cnx_piece_id," + Environment.NewLine;
            // annotation is the name of the top assembly's current status, looked up by id in
            // piece_status.
            query += "(select top (1) sts.name from piece_status as sts where sts.id = top_assembly.dwh_statut) as annotation                                            " + Environment.NewLine;
            // The same status value gets a different column name on each path: dwh_statut on the
            // assembly path and top_assembly_status on the part path. Code that reads the table by
            // column name has to handle both.
            query += "" + (assemblyPartIdSet ? ", top_assembly.dwh_statut as dwh_statut" : ", top_assembly.dwh_statut as top_assembly_status ") + Environment.NewLine;


            if (Core.Base.Param.PackageManagement)
            {
                // Under PackageManagement no image is read. The drawing column is a binary 0 cast
                // to Image, so the column still exists.
                query += ",cast(cast(0 as binary) as Image) as drawing                 " + Environment.NewLine;
                query += ",pp.dwh_porder_plan as porder_plan_id,                 " + Environment.NewLine;
            }
            else {
                // Without PackageManagement, the drawing image is fetched through pc.drawing, so
                // pc must be joined on whichever path runs.
                query += ",(select top (1) drawing_image from draw where draw.id = pc.drawing) as drawing                                                                " + Environment.NewLine;
                // Both arms end with a trailing comma, which is why the next select line starts
                // without one.
                query += ",pp.porder_plan_id as porder_plan_id,                 " + Environment.NewLine;
            }

            query += "     (select top (1) name from porder_machine_route_keyword where id = pp.machine_route_keyword_id) as machine_route_keyword                       " + Environment.NewLine;
            query += ",    pp.drawn_date                                           " + Environment.NewLine;
            query += ",    pp.machine_route_step_id                                " + Environment.NewLine;
            query += ",(select top (1) ddi.css_elem_der2 from dwh_d_return_item ddi where ddi.id = pp.d_return_item_id) as css_elem_der2 " + Environment.NewLine;
            query += ",    dv.name as device                                       " + Environment.NewLine;
            query += ",    pce.destination                                        \"shipping_location_description\"                     " + Environment.NewLine;
            // Under PackageManagement, ident comes from the joined idprt alias. Otherwise it comes
            // from a correlated subquery that uses the same alias name.
            query += "" + (Core.Base.Param.PackageManagement ? ",    idprt.ident as ident " : ",    (select top (1) idprt.ident from ident idprt where idprt.id = pce.Ident) as ident ") + Environment.NewLine;

            query += ",idas.ident_assembly," + Environment.NewLine;
            query += "    pp.task_start as expedition_forecast_date,              " + Environment.NewLine;
            query += "    pp.task_end as rdy_dte,                                 " + Environment.NewLine;
            query += "    pp.d_return_item_id as der_id,                          " + Environment.NewLine;
            // procurement_type is read from pc.Prdr, so it depends on the pc join being present.
            query += "    pc.Prdr as procurement_type,                            " + Environment.NewLine;
            if (Core.Base.Param.PackageManagement)
            {
                query += "    ass.dwh_id_number as Nr,                                " + Environment.NewLine;
                // numberflow_list is the last select column in both arms, so neither arm has a
                // trailing comma before the FROM text.
                query += "    pp.plan_numberflow_list as numberflow_list              " + Environment.NewLine;
            }
            else
            {
                query += "    (select top (1) name  from numberflow where numberflow.id = ass.numberflow_id) as Nr,                                " + Environment.NewLine;
                query += "    (select top (1) name as return_item_nr from dwh_d_return_item as dri where dri.id = css_elem_der2) as numberflow_list              " + Environment.NewLine;
            }

            int i;
            // The loop runs its body exactly once (i goes from 0 to 0), so it works as a plain
            // block for the assembly path.
            if (assemblyPartIdSet) for (i = 0; i < 1; ++i)
            {
                // Each mode reads the assembly structure from a different source.
                query += (Core.Base.Param.PackageManagement ? "from cnx_assembly_structure_part as cnx" : "from cnx_assembly_structure_part_view_24112011 as cnx") + Environment.NewLine;
                // top_assembly is joined on the assembly side of each structure row. Its id and
                // deleted columns are tested in the WHERE clause below.
                query += (Core.Base.Param.PackageManagement ? "left outer join dwh_piece_currentstatus_timerange_withparts as top_assembly on top_assembly.dwh_piece = cnx.dwh_assembly" : 
                    "left outer join piece_currentstatus_timerange_withparts as top_assembly on top_assembly.piece_id = cnx.assembly") + Environment.NewLine;
                if (Core.Base.Param.PackageManagement) query += "  left outer join dwh_piece_currentstatus_timerange_withparts as parts on parts.dwh_piece = cnx.dwh_piece" + Environment.NewLine;
                query += "left outer join            piece as pce 	on pce.id = " + (Core.Base.Param.PackageManagement ? "cnx.dwh_piece" : "cnx.related_part_id") + Environment.NewLine;
                query += "left outer join           ident as idprt   on idprt.id = pce.ident" + Environment.NewLine;
                query += "left outer join           ident as idas   on idas.id = top_assembly.ident" + Environment.NewLine;
                if (!Core.Base.Param.PackageManagement) query += "left outer join      piececurrentstatetimerange as pcs	on pcs.piece_id = cnx.related_part_id" + Environment.NewLine;
                // pp is joined to the assembly and ppp to the part of each structure row. Most
                // select columns read pp, so its timing data is the assembly's.
                query += "left outer join piececurrentstatetimerangex as pp on " + (Core.Base.Param.PackageManagement ? "pp.dwh_piece" : "pp.piece_id") + " = cnx.assembly" + Environment.NewLine;
                query += "left outer join piececurrentstatetimerangex as ppp on " + (Core.Base.Param.PackageManagement ? "ppp.dwh_piece" : "ppp.piece_id") + " = cnx." + (Core.Base.Param.PackageManagement ? "dwh_piece" : "related_part_id") + Environment.NewLine;
                if (!Core.Base.Param.PackageManagement)
                {
                    query += "left outer join device as dv                         on dv.id = pce.device" + Environment.NewLine;
                    query += "left outer join piececurrentstatetimerangewithparts as top_assembly_parts on top_assembly_parts.piece_id = cnx.assembly" + Environment.NewLine;
                    query += "left outer join  assembly as ass on ass.piece_id = top_assembly.piece_id" + Environment.NewLine;
                    query += "    left outer join numberflow as numberflow_list    on pp.numberflow_list_id = numberflow_list.id       " + Environment.NewLine;
                    query += "    left outer join drawassembly as ds	on cnx.unique_detail_drawing_id = ds.dwg" + Environment.NewLine;
                    query += " left outer join production_clim as prd  on cnx.related_part_id = prd.piece_id                         " + Environment.NewLine;

                    query += "left outer join  dwh_piece_currentstatetimerange as dpcstr" + Environment.NewLine;
                    query += "      on dpcstr.dwh_piece = cnx.dwh_assembly" + Environment.NewLine;

                    query += "left outer join  dwh_piececurrentstatetimerangewithparts as zdpcstr" + Environment.NewLine;
                    query += "      on zdpcstr.dwh_piece = dpcstr.dwh_piece" + Environment.NewLine;

                    query += "left outer join            piece as pce_rel  on pce_rel.id = cnx.related_part_id" + Environment.NewLine;
                    query += "left outer join            piececrossesproduction as pc on pc.piece_id = pce.id" + Environment.NewLine;
                    query += "left outer join            draw on draw.id = pc.drawing" + Environment.NewLine;

                    query += "left outer join            ident as idprt_rel   on idprt_rel.id = pce.Ident                                       " + Environment.NewLine;
                    query += "left outer join            ident as idas_rel   on idas_rel.id = top_assembly.ident" + Environment.NewLine;
                    query += "left outer join            device as dv_rel  on dv_rel.id = pce.device" + Environment.NewLine;
                    query += " left outer join porder_plan as plan on plan.id = pp.porder_plan_id " + Environment.NewLine;
                }
                else
                {
                    query += "left outer join            dwh_device as dv                        on dv.id = pce.device" + Environment.NewLine;

                    query += "left outer join                 dwh_numberflow as numberflow_list    on pp.dwh_plan_numberflow_list = numberflow_list.id       " + Environment.NewLine;
                    query += "left outer join                 dwh_drawassembly as ds	on cnx.unique_detail_drawing_id = ds.dwg" + Environment.NewLine;
                    query += "    left outer join production_clim as prd on cnx.dwh_piece = prd.piece_id                       " + Environment.NewLine;
                    // Under PackageManagement on this path, dwgId decides the join. A positive
                    // value joins the drawing tables through prd, and zero or less joins the pc
                    // cross-production table instead.
                    if (dwgId > 0)
                    {
                        query += "  left outer join dwh_piece_drawing top on top.dwh_piece = prd.piece_id" + Environment.NewLine;
                        query += "    left outer join prod_illustration draw2 on draw2.id = top.prod_illustration" + Environment.NewLine;
                    }
                    else query += "left outer join                 dwh_piececrossesproduction as pc on pc.dwh_piece = pce.id" + Environment.NewLine;
                    query += "left outer join                dwh_device as dv_rel on dv_rel.id = pce.device" + Environment.NewLine;
                    query += "left outer join dwh_porder_plan as plan on plan.id = pp.dwh_porder_plan " + Environment.NewLine;
                }


                // This condition matches the one that set dwgIdJoin, so the text appended here is
                // never empty.
                if (dwgId > 0) query += "left outer join " + dwgIdJoin + Environment.NewLine;
                // 1=1 lets every later filter start with AND, whatever follows.
                query += "where      1=1                                                " + Environment.NewLine;
                query += "      AND  top_assembly.id is not NULL                          " + Environment.NewLine;
                if (Core.Base.Param.PackageManagement) query += "      AND  top_assembly.deleted < 2                             " + Environment.NewLine;
                else query += "      AND  top_assembly.deleted = 0 ";
                query += Environment.NewLine;
            }
            else for (i = 0; i < 1; ++i)
            {
            // This is the part path, again a single-pass block. It starts from the assembly table
            // and reaches parts through the parts join.
            query += (Core.Base.Param.PackageManagement ? "from dwh_assembly as ass" : "from assembly ass") + Environment.NewLine;
            if (Core.Base.Param.PackageManagement) query += "left outer join dwh_dassembly as parts on parts.dwh_assembly = ass.dwh_assembly" + Environment.NewLine;
            else    {
                query += "  left outer join pce_ass_join as parts    on parts.ass_id = ass.id" + Environment.NewLine;
                query += "left outer join            piececrossesproduction as pc on pc.piece_id = ass.piece_id" + Environment.NewLine;
                query += "left outer join            draw on draw.id = pc.drawing" + Environment.NewLine;
            }
            query += "left outer join " + (Core.Base.Param.PackageManagement ? "dwh_piece" : "piece") + " as pce  on pce.id =" + (Core.Base.Param.PackageManagement ? "ass.dwh_piece" : " ass.piece_id") + Environment.NewLine;
            query += (Core.Base.Param.PackageManagement ? "  left outer join dwh_piece_currentstatus_timerange_withparts as top_assembly on top_assembly.dwh_piece = ass.dwh_piece" : "left outer join piece_currentstatus_timerange_withparts as top_assembly on top_assembly.piece_id = ass.piece_id") + Environment.NewLine;
            // Without PackageManagement this appends only a blank line.
            query += (Core.Base.Param.PackageManagement ? "  left outer join dwh_piece_currentstatus_timerange_withparts as zparts on zparts.dwh_piece = parts.dwh_piece" : "") + Environment.NewLine;
			query += (Core.Base.Param.PackageManagement ? "left outer join            dwh_ident as idprt on idprt.id = pce.Ident" : "left outer join ident as idprt   on idprt.id = pce.Ident") + Environment.NewLine;
            query += (Core.Base.Param.PackageManagement ? "left outer join            dwh_device as dv  on dv.id = pce.device" : "left outer join            device as dv   on dv.id = pce.device") + Environment.NewLine;

            // dwgId defaults to 1, so these drawing joins are added unless the caller passes zero
            // or less.
            if (dwgId > 0)
            {
                    query += "left outer join " + (Core.Base.Param.PackageManagement ? "dwh_piece" : "piece ") + " as pce_part  on pce_part.id = parts." + (Core.Base.Param.PackageManagement ? "dwh_piece" : "parts_id") + Environment.NewLine;
                    query += "   left outer join production_clim as prd on parts." + (Core.Base.Param.PackageManagement ? "dwh_piece" : "parts_id") + " = prd.piece_id" + Environment.NewLine;
                        query += "  left outer join dwh_piece_drawing top on top.dwh_piece = prd.piece_id" + Environment.NewLine;
                        query += "    left outer join prod_illustration draw2 on draw2.id = top.prod_illustration" + Environment.NewLine;
                        // On the part path dwgIdJoin is still empty, because it is only set in the
                        // assembly branch above, so no join is added from it here.
                        if (dwgIdJoin.Length > 0) query += "left outer join " + dwgIdJoin + Environment.NewLine;
            }

            // Inside the non-PackageManagement arm, the inner PackageManagement checks are always
            // false. The join reads parts.parts_id = pp.piece_id.
            query += (Core.Base.Param.PackageManagement ? "left outer join dwh_pcs as pp on pp.dwh_piece = parts.dwh_piece" : "left outer join pcs as pp on parts." + (Core.Base.Param.PackageManagement ? "dwh_piece" : "parts_id") + " = pp." + (Core.Base.Param.PackageManagement ? "dwh_piece" : "piece_id")) + Environment.NewLine;
            query += (Core.Base.Param.PackageManagement ? "    left outer join porder_machine_route_keyword as mck on pp.machine_route_keyword_id = mck.id " : "") + Environment.NewLine;
            // Under PackageManagement this line is a SQL comment. The idass join is added by the
            // next statement instead.
            query += (Core.Base.Param.PackageManagement ? "     --left outer join  dwh_ident as idass on idass.id = top_assembly.ident" : "left outer join ident as idas   on idas.id = top_assembly.ident") + Environment.NewLine;

            // This verbatim text ends without a newline, so the next append continues on the same
            // SQL line. Its leading spaces keep the tokens apart.
            query += (Core.Base.Param.PackageManagement ? @"
                    left outer join            dwh_ident as idass  on idass.id = top_assembly.Ident 

                    left outer join            rl_cdo_total_dwh as pddescasdsa  on pddescasdsa." : @"
                    left outer join             rl_cdo_total as pddescasdsa  on ") + (Core.Base.Param.PackageManagement ? @"cnx.dwh_assembly" : @"ass.id") + @" = pddescasdsa." + (Core.Base.Param.PackageManagement ? @"dwh_assembly" : @"ass.id") + @"
                    left outer join porder_plan as plan on plan.id=pp.porder_plan_id      ";

            query += (Core.Base.Param.PackageManagement ? "    left outer join            dwh_numberflow as numberflow_list    on pp.dwh_plan_numberflow_list = numberflow_list.id" : "left outer join numberflow as numberflow_list    on pp.numberflow_list_id = numberflow_list.id      ") + " " + Environment.NewLine;
            if (!Core.Base.Param.PackageManagement)
            {
                query += "    left outer join drawassembly as dw	on dr.unique_detail_drawing_id = dw.dwg" + Environment.NewLine;
            }

            // Only PackageManagement gets a WHERE clause on this path, with a status and deleted
            // filter. Without it, one more join (parts1) is appended and there is no filter.
            query += (Core.Base.Param.PackageManagement ? 

@"where      1=1 AND top_assembly.id is not NULL and cnx.is_a_status =1 and top_assembly.deleted < 2
" : (@"
	left outer join piececurrentstatetimerangewithparts as parts1 on parts1.piece_id = cnx.related_part_id") + Environment.NewLine);
            }

            // Under PackageManagement this adds a SQL comment line. Otherwise it adds a blank
            // line.
            query += (Core.Base.Param.PackageManagement ? "--            123" : "") + Environment.NewLine;
            // The ptl join is appended after either branch, and then a second SELECT from
            // plm_piece_ventilation follows. The command text therefore holds two statements.
            query += @"left outer join porderplan_type as ptl on ptl."+(Core.Base.Param.PackageManagement ? "dwh_porder_plan" : "porder_plan_id") + @"= pp." + (Core.Base.Param.PackageManagement ? "dwh_porder_plan" : "porder_plan_id") +@"
select * from plm_piece_ventilation";
            DbCommand comm;
            ConnectionMsSql conn;

            // Only ConnectionMsSql is supported. Any other flavor, including a non-MS SQL default,
            // goes to the throw with conn null.
            if ((conn = connectionFlavorBase as ConnectionMsSql) != null)
            {
                comm = conn.GetCommand(query);
                // Parameter names come from nameof, so they are "pceIds", "assIds" and "dwgId".
                // assIds is added whenever it is non-null, even when empty or when the part path
                // is taken.
                if(pceIds != null)conn.AddIdListParameter(comm, pceIds, nameof(pceIds));
                if (assIds != null) conn.AddIdListParameter(comm, assIds, nameof(assIds));
                // The drawing id is only sent as a parameter on the assembly-path condition, that
                // is, pceIds null and dwgId positive.
                if (pceIds == null && dwgId > 0) conn.AddIntParameter(comm, nameof(dwgId), dwgId);
                // The adapter comes from ConnexionManager.Default, not from conn, even though the
                // command was created by conn. The adapter is kept in the shared _da member, and
                // tbl receives the rows.
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(comm, ref tbl);
            }
            else throw new ArgumentException(lm.ErrDesc_WhenExpecting_WasButIs(lm.VarOrDesc(nameof(connectionFlavorBase), !(connectionFlavorBase == null), lm.DescOf_AutoDefault), lm.TypeEqlEtc(lm.TypeOf(conn)), ""));

            // tbl is returned as whatever the adapter call left in it.
            return tbl;
        }
    }
}
