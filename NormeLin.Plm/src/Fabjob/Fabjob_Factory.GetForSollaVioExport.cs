/*
 * Builds export and tooling tables for one manufacturing order (mef_id) by running SQL queries
 * over part rows (PLM_Mais) joined to their barcode rows (PLM_Mais_Ware), machines and cutting
 * material types. Each method composes its SQL text, binds @MEFID and any filter parameters, and
 * fills an SP_DataTable through ConnexionManager. The four export builders log any exception and
 * return null. The two tooling readers catch nothing, so their errors reach the caller. The
 * methods share no state, so they can be called in any order.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        /// <summary>
        /// Builds the SollaVio table with one row per part barcode of order mefId, each with a
        /// fixed Qty of 1. Returns null on any error.
        /// </summary>
        public static SP_DataTable GetForSollaVioExport(int mefId, List<Int32> nestingIdList)
        {
            // Starting at null means a failure before the fill step still returns null, so callers
            // must tell null (error) apart from an empty table (no matching parts).
            SP_DataTable result = null;
            try
            {
                // Every fragment ends with a space or a newline so that keywords from consecutive
                // fragments do not run together.
                var sql = "";
                sql += "select " + Environment.NewLine;
                sql += "        PLM_Mais.workshop,CUTTING_MACHINE.MachineName,PLM_Mais_Ware.z_ii_barcode PieceNr, " + Environment.NewLine;
                sql += "        1 as Qty,PLM_Mais.part_name, " + Environment.NewLine;
                sql += "        lenght_net_part Length, width_net_part as Width, " + Environment.NewLine;
                // Falls back to the raw material_id when no CUTTING_MATERIAL_TYPE row matches on
                // all three of material, thickness (dimension) and layer.
                sql += "        ISNULL(CUTTING_MATERIAL_TYPE.Type, PLM_Mais.material_id) as MaterialType, " + Environment.NewLine;
                sql += "        dimension as Thikness, PLM_Mais.layer_id as Layer, " + Environment.NewLine;
                sql += "        code AS ArtId, x_QTY AS Quantity, " + Environment.NewLine;
                sql += "        PLM_Mais_Ware.x_x_items as PartPosition " + Environment.NewLine;
                sql += "from PLM_Mais " + Environment.NewLine;
                sql += "inner join PLM_Mais_Ware on PLM_Mais.id_part=PLM_Mais_Ware.id_part " + Environment.NewLine;
                sql += "left join CUTTING_MACHINE on CUTTING_MACHINE.Machine=PLM_Mais.machine_id " + Environment.NewLine;
                sql += "left join CUTTING_MATERIAL_TYPE on " + Environment.NewLine;
                sql += "               CUTTING_MATERIAL_TYPE.Mat=PLM_Mais.material_id " + Environment.NewLine;
                sql += "               and CUTTING_MATERIAL_TYPE.Thickness=PLM_Mais.dimension " + Environment.NewLine;
                sql += "              and CUTTING_MATERIAL_TYPE.Direction=PLM_Mais.layer_id " + Environment.NewLine;
                sql += "where PLM_Mais.mef_id=@MEFID  " + Environment.NewLine;
                // A null or empty list adds no nest filter, so every nest of the order is
                // exported.
                if (nestingIdList != null)
                {
                    if (nestingIdList.Count > 0)
                    {
                        // The IN list reads from the table-valued @nestingIdList parameter bound
                        // below, not from literal ids in the SQL text.
                        sql += " and PLM_Mais.mais_id in (select val from @nestingIdList)" + Environment.NewLine;
                    }
                }
                sql += Environment.NewLine;
                DbCommand cmd = ConnexionManager.Default.GetCommand(sql);
                {
                    ConnexionManager.Default.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);
                    // The list parameter is bound even when the IN clause was not appended. It
                    // goes through the PlmMain connection helper while the command comes from
                    // Default.
                    ConnexionManager.PlmMain.AddIntListParameter(cmd, "@nestingIdList", nestingIdList);
                    // DbCommand.CommandTimeout is in seconds, so a large order may run for up to
                    // 1000 seconds before the command is aborted.
                    cmd.CommandTimeout = 1000;

                    ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged and not rethrown, and a partly filled table is
                // discarded by the next line.
                Log.WriteLog(ex, "");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Builds the Garvevan table for order mefId, limited to one nest when nesId &gt; 0, sorted by
        /// barcode. Returns null on any error.
        /// </summary>
        public static SP_DataTable GetForGarvevanExport(int mefId, int nesId)
        {
            SP_DataTable result = null;
            try
            {

                // The DISTINCT keyword collapses rows that are identical across all selected
                // columns, so two barcode rows with equal values appear once.
                string sql = "select distinct " + Environment.NewLine;
                sql += "        PLM_Mais_Ware.z_ii_barcode DPBARCODE,PLM_Mais_Ware.x_QTY QTEPACK, " + Environment.NewLine;
                // The constant 5 is an unnamed column of the result.
                sql += "        PLM_Mais.thickness as Thikness,PLM_Mais.layer_id as Layer, 5, PLM_Mais.part_ref, " + Environment.NewLine;
                sql += "            ISNULL(CUTTING_MATERIAL_TYPE.Type, PLM_Mais.material_id) as MaterialType, " + Environment.NewLine;
                sql += "        lenght_net_part Length, width_net_part as Width  " + Environment.NewLine;
                sql += "        from PLM_Mais " + Environment.NewLine;
                sql += "        inner join PLM_Mais_Ware on PLM_Mais.id_part=PLM_Mais_Ware.id_part " + Environment.NewLine;
                sql += "        left join CUTTING_MACHINE on CUTTING_MACHINE.Machine=PLM_Mais.machine_id " + Environment.NewLine;
                sql += "        left join CUTTING_MATERIAL_TYPE on " + Environment.NewLine;
                sql += "                   CUTTING_MATERIAL_TYPE.Mat=PLM_Mais.material_id " + Environment.NewLine;
                sql += "                   and CUTTING_MATERIAL_TYPE.Thickness=PLM_Mais.dimension " + Environment.NewLine;
                sql += "                  and CUTTING_MATERIAL_TYPE.Direction=PLM_Mais.layer_id " + Environment.NewLine;
                sql += "        where PLM_Mais.mef_id = @MEFID " + Environment.NewLine;
                // A nesId of zero or less means all nests of the order are included.
                if (nesId > 0)
                {
                    sql += "and PLM_Mais.mais_id=@nesid" + Environment.NewLine;
                }
                sql += "        order by PLM_Mais_Ware.z_ii_barcode" + Environment.NewLine;


                DbCommand cmd = ConnexionManager.Default.GetCommand(sql);
                {
                    ConnexionManager.Default.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);

                    // Binds @nesid only when the filter that uses it was appended, so the
                    // parameter list always matches the SQL text.
                    if (nesId > 0)
                    {
                        ConnexionManager.Default.AddParameter(cmd, "@nesid", System.Data.DbType.Int32, nesId);
                    }


                    cmd.CommandTimeout = 1000;

                    ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Builds the Velrevia table for order mefId, sorted by barcode. barcodePrefix is placed at
        /// the start of every BARCODE value. Returns null on any error.
        /// </summary>
        public static SP_DataTable GetForVelreviaExport(int mefId, List<Int32> nestingIdList, string barcodePrefix)
        {
            SP_DataTable result = null;
            try
            {
                // Unlike the SollaVio query, this filter is written into the SQL as literal ids.
                // For example, the list [3, 7] gives " and PLM_Mais.mais_id in (3, 7)".
                var nestingFilter = "";
                if (nestingIdList != null)
                {
                    if (nestingIdList.Count > 0)
                    {
                        nestingFilter = $" and PLM_Mais.mais_id in ({string.Join(", ", nestingIdList)})";
                    }
                }
                string sql = "";
                sql += "select x_QTY as QUANTITY,CUTTING_MACHINE.MachineName as CUTTINGMACHINE,PLM_Mef.mef_id AS MEFID,PLM_Mais.mais_id as NESTNO," + Environment.NewLine;
                sql += "PLM_Mais.length as MEASURE,lenght_net_part as LENGTH,width_net_part as WIDTH,thickness as THICKNESS,PLM_Mais.part_ref as PARTREF," + Environment.NewLine;
                sql += "ISNULL(CUTTING_MATERIAL_TYPE.Type, PLM_Mais.material_id) as MATERIALTYPE,sheets.ProfileName as PROGRAMNAME,sheets.name as CUSTOMNAME," + Environment.NewLine;
                // BARCODE is @FIPEnum followed by a 12-character value, left-padded with zeros by
                // replicate and right. The value is derived from the text after the last hyphen of
                // z_ii_barcode together with the position of its first hyphen. BARCODEBIS keeps
                // the unaltered barcode.
                sql += "PLM_Mais.workshop as WORKSHOP,PLM_Mais_Ware.x_x_items as ACTIVITY, @FIPEnum+right(replicate('0', 12) + ltrim(right (PLM_Mais_Ware.z_ii_barcode, " + Environment.NewLine;
                sql += "CHARINDEX('-', REVERSE(PLM_Mais_Ware.z_ii_barcode)) - 1) - CHARINDEX ('-', PLM_Mais_Ware.z_ii_barcode)), 12)" + Environment.NewLine;
                sql += "AS BARCODE,project_name as PROJECT,code AS PARTNO, PLM_Mais_Ware.z_ii_barcode as BARCODEBIS,iteration AS VERSION," + Environment.NewLine;
                sql += "client_name AS PROJECTCODE " + Environment.NewLine;
                sql += "from PLM_Mais " + Environment.NewLine;
                // Both the WHERE clause and the order/project columns come through PLM_Mef. Rows
                // whose mef_id has no PLM_Mef row are therefore dropped by the filter despite the
                // left join.
                sql += "left join PLM_Mef on PLM_Mef.mef_id = PLM_Mais.mef_id " + Environment.NewLine;
                sql += "left join Arc_Ns on Arc_Ns.id_ns = PLM_Mef.arc_ns " + Environment.NewLine;
                sql += "left join proj on proj.id_proj = Arc_Ns.x_proj " + Environment.NewLine;
                // This fragment and those after it end without a trailing space, so the newline is
                // what separates them from the next keyword.
                sql += "inner join PLM_Mais_Ware on PLM_Mais.id_part = PLM_Mais_Ware.id_part" + Environment.NewLine;
                sql += "left join CUTTING_MACHINE on CUTTING_MACHINE.Machine = PLM_Mais.machine_id" + Environment.NewLine;
                sql += "left join sheets on sheets.id_mais = PLM_Mais.id_mais" + Environment.NewLine;
                sql += "left join CUTTING_MATERIAL_TYPE on" + Environment.NewLine;
                sql += "CUTTING_MATERIAL_TYPE.Mat = PLM_Mais.material_id" + Environment.NewLine;
                sql += "and CUTTING_MATERIAL_TYPE.Thickness = PLM_Mais.dimension" + Environment.NewLine;
                sql += "and CUTTING_MATERIAL_TYPE.Direction = PLM_Mais.layer_id" + Environment.NewLine;
                sql += "where PLM_Mef.mef_id = @MEFID" + Environment.NewLine;
                // The filter is appended directly after the WHERE condition and is empty when no
                // nest ids were given.
                sql += nestingFilter + "" + Environment.NewLine;
                sql += "order by PLM_Mais_Ware.z_ii_barcode" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.Default.GetCommand(sql);
                {
                    ConnexionManager.Default.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);
                    // Binds the prefix consumed by the BARCODE expression above.
                    ConnexionManager.PlmMain.AddStringParameter(cmd, "@FIPEnum", barcodePrefix);
                    cmd.CommandTimeout = 1000;

                    ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Builds the VelleTor table for order mefId, with dates formatted as dd/MM/yyyy and
        /// rows sorted by barcode. Returns null on any error.
        /// </summary>
        public static SP_DataTable GetForVelleTorExport(int mefId, List<Int32> nestingIdList)
        {
            SP_DataTable result = null;
            try
            {
                var nestingFilter = "";
                if (nestingIdList != null)
                {
                    if (nestingIdList.Count > 0)
                    {
                        // Builds the same literal-id IN filter as the Velrevia export.
                        nestingFilter = $" and PLM_Mais.mais_id in ({string.Join(", ", nestingIdList)})";
                    }
                }
                string sql = "";
                // Starts from PLM_Mef, but the inner join on PLM_Mais_Ware keeps only orders that
                // have barcode rows. MaterialType maps material_type 1, 2 and 3 to fixed names and
                // anything else to an empty string. ProgramPath and FabdataPath are the same
                // expression: empty when machine_source_file is null or empty, otherwise a fixed
                // share folder plus the file name and ".AIM". Many columns are constant
                // placeholders.
                sql += @"select CUTTING_MACHINE.MachineName as CutterNo,FORMAT(PLM_Mais.arc_date,'dd/MM/yyyy') as DateCreate,PLM_Mef.po_code as WorkingOrder,PLM_Mef.product_id as ProductionNo,
PLM_Mef.arc_description as ProductionName,project_name as Remark,PLM_Mais.machine_source_file as ProgramName,PLM_Mais.mais_id as SheetNo,
PLM_Mais.length as FormatLength,PLM_Mais.width as FormatWidth,
--ISNULL(CUTTING_MATERIAL_TYPE.Type, PLM_Mais.material_id) as MaterialType,
case when PLM_Mais.material_type = 1 then 'OAK USERESO' when PLM_Mais.material_type = 2 then 'OAK DIAMANT' when PLM_Mais.material_type=3 then 'PINE' else '' end AS MaterialType,
PLM_Mais.thickness as Thickness,
layer_id as FrontColour,'' as BackColour,'' as MaterialReceipt,PLM_Mais_Ware.x_x_items as PartID,lenght_net_part as Length,width_net_part Width,
PLM_Mais.place_number as PlacementNumber,material_id as Material,'' as StolleNo,'' as RackNo,'' as PositionNo,0 as ReportProductionTime,selli_name as Customname,
selli_name as BriefDescription,0 as Angle,1 as NumberOfProducedParts,0 as Priority,
CASE WHEN ISNULL(PLM_Mais.machine_source_file,'')='' THEN '' ELSE CONCAT('\\cam-server.example\cam_share\AIC\Jobs\',PLM_Mais.machine_source_file,'.AIM') END as ProgramPath,'' as Drawing,
PLM_Mais_Ware.z_ii_barcode as Barcode,[is_tilling] as EndPiece,isnull(edit_existing_text,'false') AS PanelPrint
,nesting_name as OptimisationName,
CASE WHEN ISNULL(PLM_Mais.machine_source_file,'')='' THEN '' ELSE CONCAT('\\cam-server.example\cam_share\AIC\Jobs\',PLM_Mais.machine_source_file,'.AIM') END as FabdataPath,
PLM_Mais.mef_id as FabdataID,opti_number as PostNumber,link_service as ActivityName from PLM_Mef
left join PLM_Mais on PLM_Mais.mef_id = PLM_Mef.mef_id
inner join PLM_Mais_Ware on PLM_Mais.id_part = PLM_Mais_Ware.id_part
left join CUTTING_MACHINE on CUTTING_MACHINE.Machine = PLM_Mais.machine_id
left join CUTTING_MATERIAL_TYPE on
CUTTING_MATERIAL_TYPE.Mat = PLM_Mais.material_id
and CUTTING_MATERIAL_TYPE.Thickness = PLM_Mais.dimension
and CUTTING_MATERIAL_TYPE.Direction = PLM_Mais.layer_id where PLM_Mef.mef_id=@MEFID" + Environment.NewLine;
                sql += nestingFilter + "" + Environment.NewLine;
                sql += "order by PLM_Mais_Ware.z_ii_barcode" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.Default.GetCommand(sql);
                {
                    // Only @MEFID is bound, because the nest filter is inlined as literal ids.
                    ConnexionManager.Default.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);
                    cmd.CommandTimeout = 1000;

                    ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "");
                result = null;
            }
            return result;
        }
		
		/// <summary>
		/// Reads tooling rows for the order from the PLM_View_Amo view through the PlmMain
		/// connection. The join to the distinct mef_ids of PLM_Mais, together with the WHERE
		/// equality, returns rows only when the order has at least one PLM_Mais row. There is no
		/// try/catch, so database errors propagate to the caller. The CUTTING_MACHINE join
		/// contributes no selected column. A non-null result is renamed "partToolingAmo".
		/// </summary>
		public static SP_DataTable GetViewToolingForMEF(int mefId)
		{
			SP_DataTable result = null;

			string sql = "";
			sql += " select PLM_View_Amo.mef_id, PLM_View_Amo.nest_name,part_name,id_part,is_doublepart,width_net_part,lenght_net_part,material_id,layer_id ,edged_margin as hasClips," + Environment.NewLine;
			sql += " arc_date,PLM_View_Amo.x_x_items  as part_reference_Amo,PLM_View_Amo.x_x_items," + Environment.NewLine; 
			sql += " CUTTING_MATERIAL_TYPE.Type as CuttingMatType " + Environment.NewLine;
			sql += " from PLM_View_Amo " + Environment.NewLine;
			sql += " left join (select distinct mef_id from PLM_Mais) PLM_Mais ON PLM_View_Amo.mef_id = PLM_Mais.mef_id " +Environment.NewLine;
			sql += " left join CUTTING_MACHINE on CUTTING_MACHINE.Machine = PLM_View_Amo.machine_id " +Environment.NewLine;
			sql += " left join CUTTING_MATERIAL_TYPE on " + Environment.NewLine;
			sql += " CUTTING_MATERIAL_TYPE.Mat = PLM_View_Amo.material_id" + Environment.NewLine;
			sql += " and CUTTING_MATERIAL_TYPE.Thickness = PLM_View_Amo.dimension " + Environment.NewLine;
			sql += " and CUTTING_MATERIAL_TYPE.Direction = PLM_View_Amo.layer_id where PLM_View_Amo.mef_id = PLM_Mais.mef_id and PLM_View_Amo.mef_id =@MEFID " + Environment.NewLine;
    

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);

                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref result);
            }

			// The guard skips the renaming when the fill left result null.
			if (result != null)
			{
				result.TableName = "partToolingAmo";
			}

			return result;
		}
		
		
		/// <summary>
		/// Reads one row per part barcode of the order for sheet tooling. It throws
		/// ArgumentOutOfRangeException for mefId of zero or less before any SQL is built, and like
		/// the previous method it lets database errors propagate. A non-null result is named from
		/// the order id, for example 42 becomes "SheetTool_42", so tables for different orders can
		/// coexist under distinct names.
		/// </summary>
		public static SP_DataTable GetToolingForMef(int mefId)
        {
            SP_DataTable result = null;


            if (mefId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(mefId), "Can't find sheets because MefId is <=0");
            }



            string sql = "";
            sql += "        select " + Environment.NewLine;
            sql += "        PLM_Mais.mais_id,PLM_Mais.id_mais,PLM_Mais_Ware.id_mw,CUTTING_MACHINE.MachineName AS machine_name,PLM_Mef.product_id as nestsetName," + Environment.NewLine;
            sql += "        arc_description,nesting_name,PLM_Mais_Ware.z_ii_barcode,PLM_Mais.part_ref,part_name,client_name,CUTTING_MATERIAL_TYPE.Type as material," + Environment.NewLine;
            sql += "        PLM_Mais.material_id,PLM_Mais.arc_date,PLM_Mais.edged_margin as hasClips,PLM_Mais.workshop,PLM_Mais.plm_status,PLM_Mais_Ware.x_x_items as part_reference," + Environment.NewLine;
            sql += "        PLM_Mais_Ware.x_x_items,width_net_part,lenght_net_part,PLM_Mais.length as lengthNested,isnull(edit_existing_text,'false') AS PanelPrint" + Environment.NewLine;
            sql += "from  PLM_Mais " + Environment.NewLine;
            sql += "left join PLM_Mef on PLM_Mef.mef_id = PLM_Mais.mef_id " + Environment.NewLine;
            // PLM_Arc_Product is matched by product name (selli_name) rather than by an id, and
            // this join can repeat a barcode row when several products share that name.
            sql += "left join PLM_Arc_Product on PLM_Mef.product_id = PLM_Arc_Product.selli_name " + Environment.NewLine;
            sql += "inner join PLM_Mais_Ware on PLM_Mais.id_part = PLM_Mais_Ware.id_part " + Environment.NewLine;
            sql += "left join CUTTING_MACHINE on CUTTING_MACHINE.Machine = PLM_Mais.machine_id " + Environment.NewLine;
            sql += "left join CUTTING_MATERIAL_TYPE on " + Environment.NewLine;
            sql += "CUTTING_MATERIAL_TYPE.Mat = PLM_Mais.material_id " + Environment.NewLine;
            sql += "and CUTTING_MATERIAL_TYPE.Thickness = PLM_Mais.dimension " + Environment.NewLine;
            sql += "and CUTTING_MATERIAL_TYPE.Direction = PLM_Mais.layer_id " + Environment.NewLine;
            sql += "where PLM_Mef.mef_id = @MEFID " + Environment.NewLine;

            DbCommand cmd = ConnexionManager.Default.GetCommand(sql);
            {
                ConnexionManager.Default.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);

                // Unlike the other methods, this call passes two extra true flags to the fill
                // helper.
                ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref result, true, true);
            }

            // The table is named only when the fill produced one, so a null result is returned as
            // is.
            if (result != null)
            {
                result.TableName = "SheetTool_" + mefId.ToString();
            }

            return result;
        }
    }
}
