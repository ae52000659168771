/*
 * Builds the SQL fragments and data tables for a CAM build limited to a given set of piece ids, by
 * overriding the hooks of the CamBuilder base. The constructor stores the id list and then queries
 * the database once to set the Sousbar flag. GetNestingBarre and GetRequestDistinctPart read that
 * flag to choose which SQL they emit. Nearly every override writes pcsIdList into its SQL as a
 * comma-separated list, so that list is state shared by all of them. GetDataExportPart can replace
 * and extend the list when a bar id is forced, which changes what every later call produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NormeLin.Plm.Production;
using System.Data.Common;
using NormeLin.Plm.Handling;
using NormeLin.Base.Nesting;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Processing variant of CamBuilder. The constructor always turns on CNC and bar mode and turns
    /// off handling.
    /// </summary>
    public class CamBuilderProcessing : CamBuilder
    {
        /// <summary>
        /// cs.id des pièces dont on demande les machines
        /// </summary>
        private List<int> pcsIdList;
        /// <summary>
        /// Quantité de bar à produire
        /// </summary>
        private int barQuantity = 1;
        /// <summary>
        /// forcer un id de bar dans la requête
        /// </summary>
        private int barPcsId;
        private int wsId;

        /// <summary>
        /// Always true, whatever value the Sousbar flag received in the constructor.
        /// </summary>
        public override bool SousbarAsPart { get { return true; } }

        /// <summary>
        /// pcsIdList should hold at least one id, because the SQL built from it uses IN (...) lists
        /// and several methods read element 0. qty becomes the quantity that GetBarQuantity writes
        /// into every row, and a barPcsId above zero forces the id list to be rebuilt from that
        /// bar.
        /// </summary>
        public CamBuilderProcessing(List<int> pcsIdList, int qty, int barPcsId, bool plateOffcuts = false, int wsId = 0) : base(true)
        {
            this.pcsIdList = pcsIdList;
            this.barQuantity = qty;
            this.plateOffcuts = plateOffcuts;
            this.wsId = wsId;
            this.cnc = true;
            // IsSousbar reads pcsIdList, so this call must stay after the list is assigned. It
            // runs a database query while the object is being constructed.
            this.Sousbar = IsSousbar();
            this.bar = true;
            // With handling false, a positive barPcsId makes GetDataExportPart rebuild the id
            // list.
            handling = false;
            this.barPcsId = barPcsId;
        }

        /// <summary>
        /// Returns the column list for the part export. When a bar id is forced, it also rewrites
        /// pcsIdList, and the later conditions built from the list use the new ids.
        /// </summary>
        protected override string GetDataExportPart()
        {
            if (!this.handling && barPcsId > 0)
            {
                // Replaces the ids given to the constructor with the ids returned for the bar, so
                // the original list is discarded.
                pcsIdList = Handling_Factory.GetPcsIdFromBar(barPcsId);
            }
            string str;
            // Only the select columns are written here. The aliases h, t, tr, th, td, ppu, n, d9,
            // d10 and prev must be supplied by the joins of the query that embeds this text.
            // posible_rotation is turned into a strict 1/0 flag.
            str = @"h.stock_width AS [width], h.stock_length AS [length], h.stock_thickness AS [thickness], h.reference AS [reference], 
h.mcgt_material_mcgt_id AS [matk_externalid], h.material_mpr_id AS [matk_id], 
t.mpr_txl_designation AS [h_name],  h.lot AS [lotno],h.nestbar_id AS [irow], h.mcgt_material_mcgt_id AS [material_mcgt_id],
h.repere as [repere],h.nestbar_id as [nestbar_id], Case When ( h.posible_rotation = 1 ) Then 1 Else 0 End as bprocrotationReserve," + Environment.NewLine;

            str += @"tr.xml AS [tcxml], tr.txl_machine_transfert_list_id AS [tooling_id],th.data AS [tool_min1], ppu.sta_name AS [mpr_name], ppu.mpr_id AS [mpr_id], 
n.max_thickness AS [sheet_thickness], th.machining_time,th.bprocCuttingLateral,th.bprocSubPartbar,th.bprocCutRotation,th.bprocDebordement,th.bprocRehaussement," + Environment.NewLine;
            str += @"th.createdate as [tooling_createdate],th.creator as [user_tool_id],th.version as [tooling_version],th.txl_block_handling_id as [id_tcblock],td.txl_toollingarg as [TOOLLING_ARG],
th.bprocmortise as [bprocmortise],d9.itm as [fab_process],d10.itm as [nest_process],td.bproclateral as [bproclateral],h.tooling_reference as [tooling_reference],prev.scanvalue as [preview],
tr.sumtimeprev as [timetl], tr.sumpreptimeprev as [timetlprep], tr.version as version
" + Environment.NewLine;
            if (!this.handling && barPcsId > 0)
            {
                pcsIdList.Add(barPcsId);
            }
            return str;
        }
        /// <summary>
        /// Adds two joins. mef maps each cutting-structure id to its handling id and is matched on
        /// h.nestbar_id. mef2 gathers the cutting structures owned by a listed id, directly or
        /// through a t_link_sousbar link, and matches them on h.tool_id. UNION ALL can yield
        /// duplicates, and the GROUP BY removes them. Because mef2 is a LEFT JOIN, rows of h are
        /// kept when no structure matches.
        /// </summary>
        protected override string GetMefIdTable()
        {
            return @"JOIN (SELECT cs.id AS element_id,cs.fk_handling_id AS hId FROM handling.t_cutting_structure cs) mef ON mef.element_id = h.nestbar_id " +
    @"Left Join (SELECT l.element_id, l.hId from (select cs.id AS element_id,cs.fk_handling_id AS hId from handling.t_cutting_structure AS cs 
                    where cs.fk_handling_id IN (" + String.Join(",", pcsIdList) + @")
    union all select l.element_id, l.hId from 
                           (SELECT cs.id AS element_id,cs.fk_handling_id AS hId FROM handling.t_cutting_structure AS cs JOIN handling.t_link_sousbar AS lk ON lk.fk_cutting_structure_id=cs.id WHERE lk.fk_handling_id IN (" + String.Join(",", pcsIdList) + @") 
) l) l GROUP BY l.element_id, l.hId) mef2 ON mef2.hId = h.tool_id" + Environment.NewLine;
        }
        /// <summary>
        /// Keeps rows whose element_id is listed, that are not disabled, and whose tooling_id
        /// matches the tr transfer list. The CutElem test sits inside an SQL comment and is not
        /// applied.
        /// </summary>
        protected override string GetConditionPart()
        {
            return string.Format(@"Where h.element_id IN ({0}) AND h.disabled IS NULL And h.tooling_id=tr.txl_machine_transfert_list_id /*And th.data like('%CutElem%')*/", String.Join(",", pcsIdList)) + Environment.NewLine;
        }

        /// <summary>
        /// Returns the handling ids to process. When plateOffcuts is set, it returns an empty table
        /// without running a query.
        /// </summary>
        protected override DataTable GetInfosHandling()
        {
            if (plateOffcuts)
            {
                return new SP_DataTable();
            }
            string req;
            DbCommand cmd;
            SP_DataTable dt = new SP_DataTable();
            req = @"SELECT 
    h.handling_id AS [el_id]
 FROM handling.h_handling AS h ";
            // With a forced bar, it returns the non-disabled handling rows whose fk_stock_id
            // equals the nestbar_id of a listed row, that is, the rows that hang under the same
            // bar.
            if (barPcsId > 0)
            {
                req += string.Format(@"JOIN h_handling hf on hf.nestbar_id = h.fk_stock_id
 WHERE hf.handling_id IN ({0})", string.Join(",", pcsIdList));
                req += @" AND h.disabled IS NULL";
            }
            else
            {
                // Without a forced bar, it returns the listed rows themselves, with no disabled
                // filter.
                req += @"WHERE h.handling_id IN (" + String.Join(",", pcsIdList) + ")";
            }
            cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return dt;
        }

        /// <summary>
        /// The leading space and trailing comma let this fragment be spliced into the middle of a
        /// select list.
        /// </summary>
        protected override string GetConditionPartFiels()
        {
            return @" Element_id AS ID_CSTRUCT,";
        }

        /// <summary>
        /// qte is emitted as a quoted literal, so qty 3 gives '3' AS qte and SQL receives text, not
        /// a number.
        /// </summary>
        protected override string GetBarQuantity()
        {
            return string.Format(@" 'ROW_NEW' AS [Etat], '{0}' AS qte,", barQuantity);
        }

        protected override string GetConditionBarre()
        {
            return string.Format(@"WHERE h.handling_id IN ({0}) AND h.disabled IS NULL", string.Join(",", pcsIdList)) + Environment.NewLine;
        }

        /// <summary>
        /// Sub-bar tooling is filtered exactly like bar rows.
        /// </summary>
        protected override string GetConditionSousBarreTooling()
        {
            return GetConditionBarre();
        }

        /// <summary>
        /// Lists every tolerance correction reachable from each listed handling row. A correction
        /// can come through the cycle's tolerance list, the ccs correction, or one of the four side
        /// corrections. Because the joins are LEFT joins, a piece with no correction still yields
        /// one row with NULL values, and a piece with several corrections yields one row per
        /// correction.
        /// </summary>
        protected override DataTable GetTolCorForPart()
        {
            string req = string.Format(@"SELECT
    h.handling_id, tc.value AS [tol_value], tc.nominal AS [tol_nominal], 
    th.txl_block_handling_id, tc.is_max AS [tol_max], tc.txl_arg_code_id
    FROM handling.h_handling AS h
    LEFT JOIN t_cyc_handling AS th ON (h.fk_cyc_handling_id = th.txl_cyc_handling_id)
    LEFT JOIN t_cyc_handling_tolarances AS th_tol ON (th.txl_cyc_handling_id = th_tol.fk_txl_cyc_handling_id)
    LEFT JOIN handling.t_tolerancecorrection AS tc ON (th_tol.fk_txl_tolerance_correction_id = tc.txl_tolerancecorrection_id 
        OR
        (h.fk_ccs_tolerance_correction_id IS NOT NULL AND h.fk_ccs_tolerance_correction_id = tc.txl_tolerancecorrection_id )
        OR 
        (h.handling_tolerance_correction_top_id = tc.txl_tolerancecorrection_id )
        OR
        (h.handling_tolerance_correction_bottom_id = tc.txl_tolerancecorrection_id )
        OR
        (h.handling_tolerance_correction_left_id = tc.txl_tolerancecorrection_id )
        OR
        (h.handling_tolerance_correction_right_id = tc.txl_tolerancecorrection_id ))
    WHERE 
    h.handling_id IN ({0}) ;", string.Join(",", pcsIdList));

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            // CommandTimeout is counted in seconds, so this query may run for up to five minutes.
            cmd.CommandTimeout = 300;
            // ToHashSet collapses duplicate ids before they are added as the @pcsIdList parameter.
            ConnexionManager.PlmMain.AddIdListParameter(cmd, pcsIdList.ToHashSet(), "@pcsIdList");
            SP_DataTable dt = new SP_DataTable();
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// For each listed row, it follows nestbar_id to the parent row fp and reports the result
        /// under fp.nestbar_id as handling_id. The tolerances come from the parent's cycle or from
        /// the child's ccs correction. The WHERE tests tc.is_max = 0, so a row with no matching
        /// correction is dropped (GetTolCorForPart keeps such rows), and only non-max corrections
        /// are returned.
        /// </summary>
        protected override DataTable GetTolCorForBar()
        {
            string req = string.Format(@"SELECT 
  fp.nestbar_id AS [handling_id], tc.value AS [tol_value], tc.nominal AS [tol_nominal], 
  th.txl_block_handling_id, tc.is_max AS [tol_max],tc.txl_arg_code_id 
  FROM handling.h_handling AS h
LEFT JOIN handling.h_handling AS fp ON fp.handling_id = h.nestbar_id
LEFT JOIN t_cyc_handling AS th ON (fp.fk_cyc_handling_id = th.txl_cyc_handling_id)
  LEFT JOIN t_cyc_handling_tolarances AS th_tol ON (th.txl_cyc_handling_id = th_tol.fk_txl_cyc_handling_id)
  LEFT JOIN handling.t_tolerancecorrection AS tc ON (th_tol.fk_txl_tolerance_correction_id = tc.txl_tolerancecorrection_id 
      OR
      (h.fk_ccs_tolerance_correction_id IS NOT NULL AND h.fk_ccs_tolerance_correction_id = tc.txl_tolerancecorrection_id ))
  WHERE 
  h.handling_id IN ({0}) AND tc.is_max = 0 ;", string.Join(",", pcsIdList));
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            cmd.CommandTimeout = 300;
            SP_DataTable dt = new SP_DataTable();
            ConnexionManager.PlmMain.AddIdListParameter(cmd, pcsIdList.ToHashSet(), "@pcsIdList");
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// Returns the stock CTEs for nesting. In both branches the text ends in a CTE named stock,
        /// which is the name GetQueryToGroupDetail selects from.
        /// </summary>
        protected override string GetNestingBarre()
        {
            // Sub-bar branch. The @id table is filled by one of two inserts: parent rows when
            // GetRequestDistinctPart yields 1, or handling rows linked through t_link_sousbar when
            // it yields 0. That expression only returns 0 or 1, so at most one insert adds rows.
            // If @id ends up with several rows, @idsrc keeps only one of them; if @id is empty,
            // @idsrc stays NULL. thick is the primary key of @stock, so each thickness can appear
            // only once.
            if (Sousbar)
            {
                // If a type-3 row with reference SOUSBAR-PRODUIT-SANS-BARRE shares the stock of
                // @idsrc, the stock comes from the Bar structures of those rows, and @max_qty is
                // the sum of their barquantity. Otherwise the stock comes from the valid,
                // non-disabled rows in @id, and @max_qty stays NULL. In the @Qty insert, if
                // nbbarre is nonzero and the length holds @max_qty cuts, the quantity is @max_qty;
                // otherwise it is length divided by cut_width as integers. For example, length
                // 6000 with cut_width 500 gives 10 when @max_qty is 10, and 12 when @max_qty is 20
                // or NULL. The density adds 0.0049 and then rounds to 2 decimals, so 7.841 becomes
                // 7.85.
                return string.Empty +
@"DECLARE @stock AS TABLE(
	thick float PRIMARY KEY,
	length float,
	width float,
	VALUEUNIT varchar(5),
	MaterialId int,
	Material nvarchar(30),
    IdStock int,
	mm2 float
);
DECLARE @min_thick float;
DECLARE @max_qty int;
DECLARE @idsrc int;
DECLARE @id TABLE(id int)

INSERT INTO @id (id)
SELECT t.handling_id FROM (
SELECT  fp.repere as [repere], fp.handling_id, fp.fk_stock_id, fp.lot FROM handling.h_handling AS h
LEFT JOIN handling.h_handling AS fp ON fp.handling_id = h.nestbar_id " +
string.Format(@"WHERE h.handling_id IN ({0}))
 AS t WHERE  ({1}) = 1 ;", string.Join(",", pcsIdList), GetRequestDistinctPart()) + Environment.NewLine +
string.Format(@"INSERT INTO @id (id)
SELECT t.handling_id  FROM (SELECT  cs.fk_handling_id AS handling_id FROM handling.t_link_sousbar AS lk JOIN handling.t_cutting_structure AS cs ON cs.id=lk.fk_cutting_structure_id WHERE  lk.fk_handling_id IN ({0}) GROUP BY  cs.fk_handling_id) AS t WHERE  ({1}) =  0 ;", string.Join(",", pcsIdList), GetRequestDistinctPart()) + Environment.NewLine +
@"
SELECT @idsrc = t.id FROM @id AS t ;

IF EXISTS( SELECT hd.handling_id FROM h_handling AS hw LEFT JOIN h_handling AS hd ON hd.fk_stock_id = hw.fk_stock_id LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = hd.handling_id WHERE hw.handling_id = @idsrc AND hd.handling_type_code = 3  AND hd.reference = 'SOUSBAR-PRODUIT-SANS-BARRE' )" +
    @"

BEGIN
     SELECT @min_thick=cs.element_thickness, @max_qty = SUM(hd.barquantity) FROM  handling.h_handling AS hw LEFT JOIN handling.h_handling AS hd ON hd.fk_stock_id = hw.fk_stock_id LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = hd.handling_id and cs.element_description ='Bar' WHERE hw.handling_id = @idsrc AND hd.handling_type_code = 3  AND hd.reference = 'SOUSBAR-PRODUIT-SANS-BARRE';

     INSERT INTO @stock(
     thick ,
	length ,
	width ,
	VALUEUNIT,
	MaterialId,
	Material,
    IdStock,
	mm2
	)
	SELECT cs.element_thickness, sk.stock_length, sk.stock_width, 'mm', s.mcgt_material_id, mcgt.mcgt_caption, s.handling_id , cs.element_thickness * sk.stock_length * sk.stock_width
	 FROM  handling.h_handling AS hw LEFT JOIN handling.h_handling AS hd ON hd.fk_stock_id = hw.fk_stock_id LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = hd.handling_id and cs.element_description ='Bar' LEFT JOIN handling.h_handling AS s ON s.handling_id = hd.fk_stock_id LEFT JOIN Private.t_mcgt_material AS mcgt ON mcgt.mcgt_material_id = s.mcgt_material_id LEFT JOIN handling.h_handling AS sk ON sk.handling_id = hd.fk_stock_id WHERE hw.handling_id = @idsrc AND hd.handling_type_code = 3  AND hd.reference = 'SOUSBAR-PRODUIT-SANS-BARRE'
END
ELSE
BEGIN
     SELECT @min_thick =  Min(cs.element_thickness)FROM @id AS t JOIN handling.h_handling AS s ON s.handling_id = t.id AND s.valide  != 0 AND s.disabled IS NULL LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = t.id WHERE (cs.m_nest_type = 1 AND  cs.disabled IS NULL) OR cs.m_nest_type = 0

    INSERT INTO @stock(
     thick ,
	length ,
	width ,
	VALUEUNIT,
	MaterialId,
	Material,
    IdStock,
	mm2
	)
  SELECT 
  cs.element_thickness,
  s.stock_length,
  s.stock_width,
  COALESCE(stm.text, 'mm'),
  s.mcgt_material_id,
  mcgt.mcgt_caption,
  s.handling_id,
  cs.element_thickness * s.stock_length * s.stock_width  FROM @id AS t JOIN handling.h_handling AS s ON s.handling_id = t.id AND s.valide  != 0 AND s.disabled IS NULL JOIN private.t_mcgt_material AS mcgt ON mcgt.mcgt_material_id = s.mcgt_material_id LEFT JOIN Handling.t_stockmeasurement AS stm ON stm.txl_stockmeasurement_id = s.fk_stockmeasurement_id LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = t.id WHERE (cs.m_nest_type = 1 AND  cs.disabled IS NULL) OR cs.m_nest_type = 0
END

DECLARE @Qty TABLE(
	Ids int,
	subbarid int,
	qty int
);
INSERT INTO @Qty (Ids, subbarid, qty)
SELECT   @idsrc, s.handling_id, CASE WHEN lb.nbbarre != 0 AND s.stock_length >= @max_qty * lb.cut_width THEN @max_qty WHEN lb.nbbarre != 0 THEN cast(s.stock_length as int) / cast (lb.cut_width as int) END AS Qty FROM handling.h_handling AS s LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = s.handling_id LEFT JOIN handling.t_link_sousbar AS lb ON lb.fk_cutting_structure_id = cs.id WHERE s.handling_id in (" + String.Join(",", pcsIdList) + ")" + Environment.NewLine +
@"
;with cte
as (
				 SELECT  

  st.stock_length 'length',
  st.stock_width 'width',
  cs.element_thickness 'thick',
  0 AS 'Side'
    , st.mcgt_material_id 'MaterialId'
    , mcgt.mcgt_caption 'Material'
    , st.stock_quantity 'Qty_unit'
   ,round((st.stock_weight * 1000000 / (cs.element_thickness * st.stock_length * st.stock_width) + 0.0049),2) 'density',
   st.stock_length as [virtual_stock_length],
   st.stock_width as [virtual_stock_width],
   st.handling_id 'stockid'
    , st.handling_id 'sheetid'
    	,(st.stock_length * st.stock_width * cs.element_thickness) mm2
    , cast(cs.element_thickness AS nvarchar(255)) + ' ' + mcgt.mcgt_caption as [uprint],
 @min_thick as ladjustmin1,
 @max_qty as nbmax1,
              (SELECT qty FROM @Qty WHERE subbarid = r.handling_id AND Ids = @idsrc ) as Qty,
 b.statuscode,
    b.countnest,
@idsrc AS parentid
  FROM handling.h_handling AS r LEFT JOIN handling.h_handling AS st ON st.handling_id=r.fk_stock_id LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id = st.handling_id LEFT JOIN handling.t_link_sousbar AS lb ON lb.fk_cutting_structure_id = cs.id LEFT JOIN private.t_mcgt_material AS mcgt ON mcgt.mcgt_material_id = st.mcgt_material_id WHERE r.handling_id in (" + string.Join(",", pcsIdList) + @") GROUP BY length,width,thick,st.mcgt_material_id,Material,st.stock_quantity,  density, virtual_stock_length, virtual_stock_width, stockid, sheetid,mm2,statuscode,countnest,uprint    OPTION(RECOMPILE)),
 
stock
     as (SELECT 'STOCK' AS filetype,
     cte.length, cte.width, cte.thick, 0 AS 'Side'
    , cte.MaterialId, cte.Material
    , cte.Qty_unit
   ,cte.density,
   cte.virtual_stock_length,
   cte.virtual_stock_width,
   cte.stockid
    , 0 AS 'sheetid'
    ,cte.mm2, cte.uprint,
 cte.ladjustmin1,
 cte.nbmax1,
 cte.Qty,
 cte.statuscode,
 cte.countnest,
 cte.parentid,
@min_thick AS 'ladjustmin'
  FROM cte cte

)";
            }
            // Plain bar branch: a single stock CTE built from the stock of each listed row. Here
            // the density is not rounded, and VALUEUNIT can be NULL because, unlike the sub-bar
            // branch, no 'mm' default is applied.
            return string.Empty +
@"
WITH stock AS (SELECT 'STOCK' AS filetype,
   st.stock_length AS [length],
   st.stock_width AS [width],
   cs.element_thickness AS [thick],
   0 AS 'Side',
   s.mcgt_material_id AS [MaterialId],
   mcgt.mcgt_caption AS [Material],
   st.stock_quantity AS [Qty_unit],
   (st.stock_weight*1000000/(cs.element_thickness*st.stock_length*st.stock_width) + 0.0049) AS [density],   st.stock_length as [virtual_stock_length],
   st.stock_width as [virtual_stock_width],
   st.handling_id as [stockid],
0 AS [sheetid], cs.element_thickness*st.stock_length*st.stock_width AS mm2, cast(cs.element_thickness as varchar(50)) + ' ' + mcgt.mcgt_caption AS [uprint], stm.text AS [VALUEUNIT]" + Environment.NewLine +
string.Format(@"
FROM handling.h_handling AS s
  LEFT JOIN handling.h_handling AS st ON st.handling_id=s.fk_stock_id
  LEFT JOIN handling.t_cutting_structure AS cs ON cs.fk_handling_id=st.handling_id
  LEFT JOIN private.t_mcgt_material AS mcgt ON mcgt.mcgt_material_id = st.mcgt_material_id
  LEFT JOIN handling.t_stockmeasurement AS stm ON (stm.txl_stockmeasurement_id = st.fk_stockmeasurement_id)
WHERE s.handling_id IN ({0}) ) ", string.Join(",", pcsIdList)) + Environment.NewLine;
        }

        /// <summary>
        /// Reads the stock CTE that GetNestingBarre defines, so this query is only valid when
        /// placed after that text.
        /// </summary>
        protected override string GetQueryToGroupDetail()
        {
            return "Select * from stock";
        }

        /// <summary>
        /// Yields 1 when exactly one row has a parent repere different from its own, and 0
        /// otherwise. GetNestingBarre compares this value with 1 to choose the parent-bar insert,
        /// and with 0 to choose the sub-bar link insert.
        /// </summary>
        protected override string GetRequestDistinctPart()
        {
            string req = string.Empty;
            req += @"SELECT  
   CASE WHEN COUNT(CASE WHEN  fp.repere <> s.repere THEN 1 ELSE NULL END) = 1 THEN 1 ELSE 0 END" + Environment.NewLine;
            req += @"FROM handling.h_handling AS s 
LEFT JOIN handling.h_handling AS fp ON fp.handling_id = s.nestbar_id" + Environment.NewLine;
            // In sub-bar mode, the count is kept only if some stock among the listed ids has more
            // than one row whose parent repere equals its own. Otherwise the WHERE removes every
            // row, COUNT over no rows is 0, and the result is 0. Outside sub-bar mode no id filter
            // is added, so the count runs over every h_handling row.
            if (Sousbar)
            {
                req += @"WHERE EXISTS (
 SELECT comp FROM(
SELECT COUNT(CASE WHEN  fp.repere = s.repere THEN 1 ELSE NULL END) AS comp  
 , s.fk_stock_id FROM handling.h_handling AS s 
LEFT JOIN handling.h_handling AS fp ON fp.handling_id = s.nestbar_id   ";
                req += string.Format("WHERE s.handling_id IN({0}) GROUP BY s.fk_stock_id) as t WHERE comp > 1)" + Environment.NewLine, string.Join(",", pcsIdList));

            }
            return req;
        }
        /// <summary>
        /// True as soon as any listed id owns a non-disabled cutting structure. Only the existence
        /// of such a row is tested, and the value of m_nest_type is never read.
        /// </summary>
        private bool IsSousbar()
        {
            using (DbDataReader dr = ConnexionManager.PlmMain.GetReader(@"Select TOP 1 m_nest_type from handling.t_cutting_structure
    WHERE fk_handling_id IN (" + string.Join(",", pcsIdList) + @") And disabled IS NULL"))
            {
                return dr.HasRows;
            }
        }

        /// <summary>
        /// Joins into one function_pe column the results of HX on pex.bted for five equipment keys.
        /// pex must be joined by the query that embeds this text.
        /// </summary>
        protected override string GetFunctionPE()
        {
            return @"CONCAT(HX(pex.bted,'EquipmentPE_4000-700'),HX(pex.bted,'EquipmentPE_5000-1500'),HX(pex.bted,'EquipmentPE_300')
	,HX(pex.bted,'EquipmentPE_3000'),HX(pex.bted,'EquipmentPE_5000')) AS function_pe";
        }

        /// <summary>
        /// Returns text that starts in the middle of a select list and ends with its own FROM,
        /// WHERE and semicolon, so the caller must put the SELECT keyword and any earlier columns
        /// in front of it. One id gives " = 4", and [4, 9] gives " IN (4, 9)". The query keeps only
        /// structures that are not disabled and not nested, and whose program is not virtual.
        /// drawingbarfile removes the program name and a backslash from the file name.
        /// </summary>
        protected override string GetAddInfoSupWs()
        {
            string ids = string.Empty;
            string req = string.Empty + @"pex.ndl_name AS datadxf," + Environment.NewLine;
            if (pcsIdList.Count == 1)
            {
                ids += " = " + pcsIdList[0].ToString();
            }
            else
            {
                ids += " IN (" + pcsIdList[0].ToString();
                for (int i = 1; i < pcsIdList.Count; i++)
                {
                    ids += ", " + pcsIdList[i].ToString();
                }
                ids += ")" + Environment.NewLine;
            }
            req += @"NULL AS [labelpiece],
NULL AS [labelwaste]" + Environment.NewLine;
            req += @",(SELECT
			  dfu.filename
		    FROM private.t_documentfile AS dfu
		    WHERE dfu.documentfile_id = ppu.documentfile_id) AS [subprog],
(SELECT
            replace(df.filename,concat(ppu.mpr_name, '\'),'') 
        FROM document.t_document AS dff
        RIGHT JOIN document.t_documentfile AS df ON df.documentfile_id = dff.documentfile_id
        WHERE dff.document_id = tcpara.document_id) AS [drawingbarfile]
            ,ppu.mpr_name AS [programname]
FROM handling.t_cutting_structure AS s
LEFT JOIN h_handling AS h ON s.fk_handling_id=h.handling_id
LEFT JOIN vue_programmankque AS ppu ON s.fk_tooling_id=ppu.machine_transfert_list_id
LEFT JOIN private.t_editprog AS pex ON pex.mpr_id=ppu.mpr_id
LEFT JOIN t_toolingpara AS tcpara ON tcpara.txl_tooling_id=ppu.machine_transfert_list_id
WHERE s.fk_handling_id" + ids + @"               -- selection des débits fournis
AND   s.disabled IS NULL        -- non supprimé
AND   s.m_nest_type = 0           -- pas des débits imbriqués
AND   ppu.virtualMachineID IS NULL                  ; -- pas un programme simulé pour la découpe sous barre" + Environment.NewLine;
            return req;
        }

        /// <summary>
        /// Puts the GetAddInfoSupWs statement first, then a second statement that reads t_nestdet
        /// joined to its child nestdet rows and to fabdet. This builder adds no WHERE to that
        /// second statement.
        /// </summary>
        protected override string RequestNestdetFabdet()
        {
            string str = GetAddInfoSupWs();
            str += @"SELECT TRIM(t.fabdetname) AS [fabdetname], t.fabdetid AS [fabdet_id], t.programid AS [mpr_id], t.nbpart AS [nb_piece_parent], t.nbpartsup" + Environment.NewLine;
            str += @"FROM t_nestdet AS t" + Environment.NewLine;
            str += @"LEFT JOIN Private.t_editprog AS pex ON pex.mpr_id=t.programid" + Environment.NewLine;
            str += @"LEFT JOIN t_nestdet AS ndet ON ndet.fk_parentid=t.nestdetid AND ndet.disabled IS NULL" + Environment.NewLine;
            str += @"LEFT JOIN t_fabdet AS fdet ON " + JoinCondition.GetJoinFabdetNestdet(true) + @" AND fdet.disabled IS NULL" + Environment.NewLine;
            return str;
        }

        /// <summary>
        /// One id gives "Mef.element_id = 4". Several ids give "(Mef.element_id = 4 OR
        /// Mef.element_id = 9 Or Lk.sousbareid = 0)", so the Lk alias must be joined in that case
        /// only. Both forms then require a non-null tcxml.
        /// </summary>
        protected override string GetConditionMef()
        {
            string req = string.Empty;
            int i = 0;
            if (pcsIdList.Count == 1)
            {
                req += string.Format(@"Mef.element_id = {0}", pcsIdList[0]);
            }
            else
            {
                req += "(";
                while (i < pcsIdList.Count)
                {
                    if (i > 0)
                    {
                        req += " OR ";
                    }
                    req += string.Format(@"  Mef.element_id = {0}", pcsIdList[i]);
                    i++;
                }
                req += " Or Lk.sousbareid = 0)" + Environment.NewLine;
            }
            req += @" AND Mef.tcxml is NOT NULL" + Environment.NewLine;
            return req;
        }

        /// <summary>
        /// Accepts the way quantity when at least one listed piece id appears in BradavanInt. Otherwise
        /// the result is false, including when the list is empty.
        /// </summary>
        protected override bool CncWayQuantityOK(WayQuantity wayQuantity)
        {
            bool ok = false;
            foreach (int pcsId in pcsIdList)
            {
                // Stops at the first listed id that BradavanInt contains.
                if (wayQuantity.BradavanInt.IndexOf(pcsId) > -1)
                {
                    return true;
                }
            }
            return ok;
        }

        /// <summary>
        /// One id gives "WHERE (Mef.m_nest_type = 1 AND Mef.element_id = 4)". Several ids list each
        /// element_id joined by OR and then append "Or Mef.m_nest_type = 0". Both forms end with
        /// the parenttooling_id IS NOT NULL test.
        /// </summary>
        protected override string GetConditionMefNesting()
        {
            int i = 0;
            string req = @"WHERE (Mef.m_nest_type = 1 AND " + Environment.NewLine;
            if (pcsIdList.Count == 1)
            {
                req += string.Format(@"Mef.element_id = {0})", pcsIdList[0]);
            }
            else
            {
                while (i < pcsIdList.Count)
                {
                    if (i > 0)
                    {
                        req += " OR ";
                    }
                    req += string.Format(@"  Mef.element_id = {0}", pcsIdList[i]);
                    i++;
                }
                req += " ) Or Mef.m_nest_type = 0" + Environment.NewLine;
            }
            req += @"
 AND Mef.parenttooling_id is NOT NULL" + Environment.NewLine;
            return req;
        }
        /// <summary>
        /// Returns the GetConditionMef text, so tooling rows are filtered on the same ids and the
        /// same tcxml rule.
        /// </summary>
        protected override string GetConditionWsTooling(bool disableNestDetFilter)
        {
            return GetConditionMef();
        }
    }
}
