/*
 * Builds T-SQL text that reads per-part cutting data for a list of integer ids, runs it on the
 * main PLM connection and wraps the filled SP_DataTable in a CamCutting_Table. Each public method
 * writes its own statement containing a {0} slot for the id set. GetFullCommand then appends a
 * second statement keyed on part ids, and GetIntParam turns the id array into an inline SELECT of
 * [ITEM] rows that string.Format writes into every {0}. The drawing and assembly lookups add a
 * further statement that does not go through nesting links when Param.bPreAssemblage is false. The
 * statements select largely the same column list, so their rows line up.
 */
using System;
using ValvoNia.Base;

namespace NormeLin.Plm.CamCutting
{
	/// <summary>
	/// Holds no fields; each call builds a new string and reads only ConnexionManager.PlmMain and
	/// Param.bPreAssemblage from outside.
	/// </summary>
	public static class CamCutting_Factory
	{
		/// <summary>
		/// Matches the given ids against pce_id of the nesting link rows. A part appears only if it
		/// has a nesting link, a cam cutting row for that nesting and a row in the ordering view.
		/// </summary>
		public static CamCutting_Table GetByComIdList(params int[] comIdList)
		{
			string sqlCommand = string.Empty;
			// Starts as null because GetSPTableEtDataAdapter receives it by ref and is the one
			// that assigns it.
			SP_DataTable sp_DataTable = null;
			// The dash lines are SQL comments that only label the text; they do not change the
			// result.
			sqlCommand += "---------- NormeLin.Plm.CamCutting" + Environment.NewLine;
			sqlCommand += Environment.NewLine;
			// This fragment has no line break of its own; the next line supplies it, and without
			// it the WITH below would fall inside this SQL comment.
			sqlCommand += "-- $42F6$ ---------- getByComIdList ---------------------------";
			sqlCommand += Environment.NewLine;
			sqlCommand += "WITH" + Environment.NewLine;
			// GetIntParam's SELECT lands here and exposes a single int column named ITEM. An empty
			// id list gives zero rows here, so the whole statement returns nothing.
			sqlCommand += "    p AS ( {0} )" + Environment.NewLine;
			// One row for each nesting link of a listed part, so a part nested more than once
			// yields several rows in c.
			sqlCommand += "  , c AS ( SELECT lnk.* FROM plm.tb_Piece_nesting AS lnk WITH(NOLOCK) INNER JOIN p ON p.[ITEM] = lnk.pce_id )" + Environment.NewLine;
			// Cam cutting rows are found through the nesting id of each link, not through the part
			// id.
			sqlCommand += "  , ca AS ( SELECT * FROM plm.tb_CamCutting AS t WITH(NOLOCK) INNER JOIN c ON t.nst_id = c.nst_id )" + Environment.NewLine;
			// The outer join to tb_MatUsing keeps parts that have no material row, with mat_sellme
			// then NULL.
			sqlCommand += "  , cod	 AS ( SELECT t.*, mat_sellme = mat.mat_sellme FROM plm.v_PieceGen_ordering AS t WITH(NOLOCK) INNER JOIN p ON p.[ITEM] = t.pce_id LEFT OUTER JOIN plm.tb_MatUsing AS mat WITH(NOLOCK) ON mat.mat_id = t.mat_id )" + Environment.NewLine;
			// Several fragments of this column list end without a line break, so the leading tabs
			// of the next fragment are the only separator between a comma and the next column;
			// removing them would glue names together.
			sqlCommand += "  , res AS ( SELECT cod.nst_mad_id, cod.nst_id, cod.com_planindex, cod.pce_num, cod.pce_bar_num, cod.mch_id, cod.pce_id, cod.pce_ref, cod.pce_code, cod.pce_categoryname, cod.pce_thick, cod.pce_tlrp, cod.pce_tlrm,";
			sqlCommand += "							cod.pce_lngR AS pce_lng, cod.pce_widR AS pce_wid , cod.pce_surfGrossUnit, cod.pce_surfNetUnit, cod.pce_volGrossUnit, cod.pce_volNetUnit, cod.pce_volFinUnit,";
			sqlCommand += "							cod.pce_weightGrossUnit, cod.pce_weightNetUnit, cod.pce_weightFinUnit, cod.pce_NiceUnit, cod.pce_MgnLngMoinsUnit, cod.pce_MgnLngPlusUnit,";
			sqlCommand += "							cod.pce_MgnWidMoinsUnit, cod.pce_MgnWidPlusUnit, cod.mgn_NiceUnit, cod.pce_ArrondiLngUnit, cod.pce_ArrondiWidUnit, cod.pce_lngRUnit, cod.pce_widRUnit, cod.pce_diaRUnit," + Environment.NewLine;
			sqlCommand += "							cod.pce_J1tUnit, cod.pce_J2rUnit, cod.pce_J1rUnit, cod.pce_J2tUnit, cod.pce_J1yUnit, cod.pce_J4yUnit, cod.pce_J3yUnit, cod.pce_J2yUnit, cod.pce_J3rUnit, cod.pce_J3tUnit, cod.pce_J4rUnit, cod.pce_J4tUnit, cod.pce_sapUnit," + Environment.NewLine;
			sqlCommand += "							cod.pce_chtUnit, cod.pce_cawUnit, cod.pce_nbrBossMOtUnit, cod.pce_nbrBossMOwUnit, cod.pce_nbrBossMOcUnit, cod.pce_nbrBossMOsUnit, cod.pce_nbrBossFOtUnit, cod.pce_nbrBossFOwUnit, cod.pce_nbrBossFOcUnit, cod.pce_nbrBossFOsUnit, cod.pce_matAtwoodSw," + Environment.NewLine;
			sqlCommand += "							cod.lyts_cutmin_x_Unit, cod.lyts_cutmax_x_Unit, cod.lyts_cutmin_y_Unit, cod.lyts_cutmax_y_Unit,";
			// ntx_data is fixed at 0 in nesting-based rows. PceAge keeps the first four characters
			// of each trimmed range value and joins them with a hyphen, so values 12 and 123456
			// give 12-1234.
			sqlCommand += "							CAST( 0 AS int ) AS ntx_data, cod.ptr_number AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
			sqlCommand += "							cod.PceConsigne, cod.PceVooting, cod.PceNestingWorkshopPath, CONVERT(float, cod.pce_PlanIndex) AS com_planindex, cod.PceNumberPerUnitOfQuantity, cod.PceThickness, cod.PceIsPefc, cod.PceIsHideFace, cod.PceNumberPerPackage, cod.PceProductionCreaCheckSum," + Environment.NewLine;
			sqlCommand += "							cod.PceProductionTest, cod.pce_extPropUnitLength, cod.PceExtPropOffsetPlus, cod.PceExtPropOffsetMinus, cod.PceExtPropWidthUnitHale, cod.PceLaminate, cod.PceLaminateface, cod.PceIsBackUp, cod.PceMatSellME" + Environment.NewLine;
			// The inner join drops cam cutting rows whose part has no row in the ordering view.
			sqlCommand += "							FROM ca".AddRow();
			sqlCommand += "							INNER JOIN cod ON cod.pce_id = ca.pce_id".AddRow();
			// Both range lookups are outer joins; when either is missing, PceAge comes out NULL
			// under the default rule that concatenating NULL yields NULL.
			sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin WITH(NOLOCK) ON lawmin.id = cod.lyts_limconsomin_fk".AddRow();
			sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax WITH(NOLOCK) ON lawMax.id = cod.lyts_limconsomax_fk )" + Environment.NewLine;
			sqlCommand += "	SELECT*FROM res" + Environment.NewLine;
			// The plan hint names no variable, because the ids are inlined rather than passed as
			// parameters.
			sqlCommand += "  OPTION ( OPTIMIZE FOR UNKNOWN )" + Environment.NewLine;
			// Every method runs its text on this same PlmMain connection.
			ConnectionFlavorBase plmMain = ConnexionManager.PlmMain;
			// The shared part-level batch is appended first, and the ids are then formatted into
			// the whole text. The whole text is then run as one command.
			string queryText = string.Format(GetFullCommand(sqlCommand), GetIntParam(comIdList));
			// The complete text, which holds more than one SELECT, is sent as a single call that
			// fills sp_DataTable through the ref argument.
			plmMain.GetSPTableEtDataAdapter(queryText, ref sp_DataTable);
			return new CamCutting_Table(sp_DataTable);
		}

		/// <summary>
		/// Matches the ids against dwg_id of the nesting links. When Param.bPreAssemblage is false,
		/// a second statement also returns every part of those drawings from V_Piece, with or
		/// without nesting.
		/// </summary>
		public static CamCutting_Table GetByDwgIdList(params int[] dwgIdList)
		{
			string sqlCommand = string.Empty;
			SP_DataTable sp_DataTable = null;
			sqlCommand += "---------- NormeLin.Plm.CamCutting ---------------->>>" + Environment.NewLine;
			sqlCommand += Environment.NewLine;
			sqlCommand += "-- $42F7$ ---------- getByDwgIdList ---------------------------" + Environment.NewLine;
			sqlCommand += "WITH" + Environment.NewLine;
			sqlCommand += "	 dwg AS ( {0} )" + Environment.NewLine;
			// A drawing with several nested parts yields one link row per part and nesting.
			sqlCommand += "  , c AS ( SELECT lnk.* FROM plm.tb_Piece_nesting AS lnk WITH(NOLOCK) INNER JOIN dwg ON dwg.[ITEM] = lnk.dwg_id )" + Environment.NewLine;
			// Here cod is filtered through the link rows in c rather than straight from the id
			// list.
			sqlCommand += "  , cod	 AS ( SELECT t.*, mat_sellme = mat.mat_sellme FROM plm.v_PieceGen_ordering AS t WITH(NOLOCK) INNER JOIN c ON c.pce_id = t.pce_id LEFT OUTER JOIN plm.tb_MatUsing AS mat WITH(NOLOCK) ON mat.mat_id = t.mat_id )" + Environment.NewLine;
			sqlCommand += "  , ca AS ( SELECT * FROM plm.tb_CamCutting AS t WITH(NOLOCK) INNER JOIN c ON t.nst_id = c.nst_id )" + Environment.NewLine;
			sqlCommand += "  , res AS ( SELECT cod.nst_mad_id, cod.nst_id, cod.com_planindex, cod.pce_num, cod.pce_bar_num, cod.mch_id, cod.pce_id, cod.pce_ref, cod.pce_code, cod.pce_categoryname, cod.pce_thick, cod.pce_tlrp, cod.pce_tlrm,";
			sqlCommand += "							cod.pce_lngR AS pce_lng, cod.pce_widR AS pce_wid , cod.pce_surfGrossUnit, cod.pce_surfNetUnit, cod.pce_volGrossUnit, cod.pce_volNetUnit, cod.pce_volFinUnit,";
			sqlCommand += "							cod.pce_weightGrossUnit, cod.pce_weightNetUnit, cod.pce_weightFinUnit, cod.pce_NiceUnit, cod.pce_MgnLngMoinsUnit, cod.pce_MgnLngPlusUnit,";
			sqlCommand += "							cod.pce_MgnWidMoinsUnit, cod.pce_MgnWidPlusUnit, cod.mgn_NiceUnit, cod.pce_ArrondiLngUnit, cod.pce_ArrondiWidUnit, cod.pce_lngRUnit, cod.pce_widRUnit, cod.pce_diaRUnit," + Environment.NewLine;
			sqlCommand += "							cod.pce_J1tUnit, cod.pce_J2rUnit, cod.pce_J1rUnit, cod.pce_J2tUnit, cod.pce_J1yUnit, cod.pce_J4yUnit, cod.pce_J3yUnit, cod.pce_J2yUnit, cod.pce_J3rUnit, cod.pce_J3tUnit, cod.pce_J4rUnit, cod.pce_J4tUnit, cod.pce_sapUnit," + Environment.NewLine;
			sqlCommand += "							cod.pce_chtUnit, cod.pce_cawUnit, cod.pce_nbrBossMOtUnit, cod.pce_nbrBossMOwUnit, cod.pce_nbrBossMOcUnit, cod.pce_nbrBossMOsUnit, cod.pce_nbrBossFOtUnit, cod.pce_nbrBossFOwUnit, cod.pce_nbrBossFOcUnit, cod.pce_nbrBossFOsUnit, cod.pce_matAtwoodSw," + Environment.NewLine;
			sqlCommand += "							cod.lyts_cutmin_x_Unit, cod.lyts_cutmax_x_Unit, cod.lyts_cutmin_y_Unit, cod.lyts_cutmax_y_Unit,";
			sqlCommand += "							CAST( 0 AS int ) AS ntx_data, cod.ptr_number AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
			sqlCommand += "							cod.PceConsigne, cod.PceVooting, cod.PceNestingWorkshopPath, CONVERT(float, cod.pce_PlanIndex) AS com_planindex, cod.PceNumberPerUnitOfQuantity, cod.PceThickness, cod.PceIsPefc, cod.PceIsHideFace, cod.PceNumberPerPackage, cod.PceProductionCreaCheckSum," + Environment.NewLine;
			sqlCommand += "							cod.PceProductionTest, cod.pce_extPropUnitLength, cod.PceExtPropOffsetPlus, cod.PceExtPropOffsetMinus, cod.PceExtPropWidthUnitHale, cod.PceLaminate, cod.PceLaminateface, cod.PceIsBackUp, cod.PceMatSellME" + Environment.NewLine;
			sqlCommand += "							FROM ca".AddRow();
			sqlCommand += "							INNER JOIN cod WITH(NOLOCK) ON cod.pce_id = ca.pce_id".AddRow();
			sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin WITH(NOLOCK) ON lawmin.id = cod.lyts_limconsomin_fk".AddRow();
			sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax WITH(NOLOCK) ON lawMax.id = cod.lyts_limconsomax_fk )" + Environment.NewLine;
			sqlCommand += "	SELECT*FROM res" + Environment.NewLine;
			sqlCommand += "  OPTION ( OPTIMIZE FOR UNKNOWN )" + Environment.NewLine;
			// The flag is read on each call, so changing it between calls changes which statements
			// are sent.
			if (!Param.bPreAssemblage)
			{
				sqlCommand += "---------------------------" + Environment.NewLine;
				sqlCommand += "-- $46b$ ---------- not PAS" + Environment.NewLine;
				// The leading semicolon ends the previous statement, which T-SQL requires before a
				// WITH that starts a common table expression.
				sqlCommand += "  ; WITH" + Environment.NewLine;
				// This second {0} receives the same id SELECT as the first, so parts are picked
				// here by the drawing id on V_Piece.
				sqlCommand += "  pce_id AS ( SELECT pce_id FROM plm.V_Piece WITH(NOLOCK) INNER JOIN ( {0} ) AS t ON t.[ITEM] = plm.V_Piece.dwg_id )" + Environment.NewLine;
				sqlCommand += "  , pc AS ( SELECT plm.V_Piece.pce_id, pc_cadcode AS pce_code, pc_categoryname AS pce_categoryname FROM plm.V_Piece WITH(NOLOCK) INNER JOIN pce_id ON pce_id.pce_id = plm.V_Piece.pce_id )" + Environment.NewLine;
				// CONVERT to int raises an error for any pce_code text that is not a whole number,
				// and that stops the statement.
				sqlCommand += "  , code AS ( SELECT CONVERT( int, pce.pce_code ) AS pce_code,pce.* FROM plm.v_PieceGen_ordering AS pce WITH(NOLOCK) INNER JOIN pce_id ON pce_id.pce_id = pce.pce_id )" + Environment.NewLine;
				// value repeats the ordering-view columns for the same parts so they can be
				// selected with value.* below.
				sqlCommand += "  , value AS ( SELECT lyts_cutmin_x_Unit, lyts_cutmax_x_Unit, lyts_cutmin_y_Unit, lyts_cutmax_y_Unit, pce.pce_id, PceConsigne, PceVooting, PceNestingWorkshopPath, CONVERT(float, pce_PlanIndex) AS pce_PlanIndex, PceNumberPerUnitOfQuantity, PceThickness, PceIsPefc, PceIsHideFace, PceNumberPerPackage, PceProductionCreaCheckSum," + Environment.NewLine;
				sqlCommand += "							  PceProductionTest, pce_extPropUnitLength, PceExtPropOffsetPlus, PceExtPropOffsetMinus, PceExtPropWidthUnitHale, PceLaminate, PceLaminateface, PceIsBackUp, PceMatSellME FROM plm.v_PieceGen_ordering AS pce WITH(NOLOCK) INNER JOIN pce_id ON pce_id.pce_id = pce.pce_id  )" + Environment.NewLine;
				sqlCommand += "  , res AS ( SELECT" + Environment.NewLine;
				// Without nesting data, the nesting columns get fixed values: nst_mad_id 0, nst_id
				// NULL, pce_num and pce_bar_num 1. The NULL mch_id is cast to varchar(50) because
				// a bare NULL column would be typed int.
				sqlCommand += "              0 AS nst_mad_id, NULL AS nst_id, pce_PlanIndex AS com_planindex, 1 AS pce_num, 1 AS pce_bar_num, CAST(NULL AS varchar(50) ) AS mch_id," + Environment.NewLine;
				sqlCommand += "							 pce.pce_id, pce_ref, pc_code AS pce_code, pce_categoryname, pce_thick, pce_tlrp, pce_tlrm, pce_lngR AS pce_lng, pce_widR AS pce_wid , pce_surfGrossUnit, pce_surfNetUnit, pce_volGrossUnit, pce_volNetUnit, pce_volFinUnit," + Environment.NewLine;
				sqlCommand += "							 pce_weightGrossUnit, pce_weightNetUnit, pce_weightFinUnit, /*pce_weightGrossCurWd, pce_weightNetCurWd, pce_weightFinCurWd,*/ pce_NiceUnit," + Environment.NewLine;
				sqlCommand += "							 pce.pce_MgnLngMoinsUnit, pce.pce_MgnLngPlusUnit, pce.pce_MgnWidMoinsUnit, pce.pce_MgnWidPlusUnit, mgn_NiceUnit, pce_ArrondiLngUnit, pce_ArrondiWidUnit, pce_lngRUnit, pce_widRUnit, pce_diaRUnit, " + Environment.NewLine;
				sqlCommand += "							 pce_J1tUnit, pce_J2rUnit, pce_J1rUnit, pce_J2tUnit, pce_J1yUnit, pce_J4yUnit, pce_J3yUnit, pce_J2yUnit, pce_J3rUnit, pce_J3tUnit, pce_J4rUnit, pce_J4tUnit, pce_sapUnit, pce_chtUnit, pce_cawUnit, pce_nbrBossMOtUnit, pce_nbrBossMOwUnit, pce_nbrBossMOcUnit, pce_nbrBossMOsUnit, pce_nbrBossFOtUnit, pce_nbrBossFOwUnit, pce_nbrBossFOcUnit, pce_nbrBossFOsUnit, pce_matAtwoodSw," + Environment.NewLine;
				// Here ntx_data carries the plan index as an int, so a part with no plan index
				// gets 0 instead of NULL.
				sqlCommand += "							 value.*, COALESCE(CONVERT(int, pce.pce_PlanIndex), 0) AS ntx_data, pce.ptr_number AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
				sqlCommand += "                            value.PceConsigne, value.PceVooting, value.PceNestingWorkshopPath, CONVERT(float,value.pce_PlanIndex) AS com_planindex, value.PceNumberPerUnitOfQuantity, value.PceThickness, value.PceIsPefc, value.PceIsHideFace, value.PceNumberPerPackage, value.PceProductionCreaCheckSum," + Environment.NewLine;
				sqlCommand += "								value.PceProductionTest, value.pce_extPropUnitLength, value.PceExtPropOffsetPlus, value.PceExtPropOffsetMinus, value.PceExtPropWidthUnitHale, value.PceLaminate, value.PceLaminateface, value.PceIsBackUp, value.PceMatSellME" + Environment.NewLine;
				sqlCommand += "							 FROM code AS pce".AddRow();
				// Each part is joined to its own pc row through pce_id. Because the join is outer,
				// parts are still returned when pc has no row for them.
				sqlCommand += "								  LEFT OUTER JOIN pc ON pc.pce_id = pce.pce_id".AddRow();
				sqlCommand += "								  LEFT OUTER JOIN plm.tb_MatUsing AS m ON m.mat_id = pce.mat_id".AddRow();
				// The inner join keeps only parts that have a matching value row.
				sqlCommand += "								  INNER JOIN value ON value.pce_id = pce.pce_id".AddRow();
				sqlCommand += "								  LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin ON lawmin.id = pce.lyts_limconsomin_fk".AddRow();
				sqlCommand += "								  LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax ON lawMax.id = pce.lyts_limconsomax_fk)" + Environment.NewLine;
				sqlCommand += " SELECT*FROM res" + Environment.NewLine;
			}
			// The closing marker is appended whether or not the fallback statement was added.
			sqlCommand += "---------------<<<< NormeLin.Plm.CamCutting" + Environment.NewLine;
			ConnectionFlavorBase plmMain = ConnexionManager.PlmMain;
			// string.Format fills every {0} with the same drawing-id SELECT: the dwg CTE, the
			// fallback pce_id CTE when present, and the p CTE of the appended part statement.
			string queryText = string.Format(GetFullCommand(sqlCommand), GetIntParam(dwgIdList));
			plmMain.GetSPTableEtDataAdapter(queryText, ref sp_DataTable);
			return new CamCutting_Table(sp_DataTable);
		}

		/// <summary>
		/// Matches the ids against ass_id of the nesting links. When Param.bPreAssemblage is false,
		/// a second statement adds the parts listed in the bill of materials of those assemblies.
		/// </summary>
		public static CamCutting_Table GetByAssIdList(params int[] assIdList)
		{
			string sqlCommand = string.Empty;
			SP_DataTable sp_DataTable = null;
			sqlCommand += "-- $42F8$ ---------- getByAssIdList ---------------------------" + Environment.NewLine;
			sqlCommand += "WITH" + Environment.NewLine;
			sqlCommand += "	 ass AS ( {0} )" + Environment.NewLine;
			// Only nesting links that carry one of the listed assembly ids are kept.
			sqlCommand += "  , c AS ( SELECT lnk.* FROM plm.tb_Piece_nesting AS lnk WITH(NOLOCK) INNER JOIN ass ON ass.[ITEM] = lnk.ass_id )" + Environment.NewLine;
			if (!Param.bPreAssemblage)
				sqlCommand += "  , cod AS ( SELECT t.*, mat_sellme = mat.mat_sellme FROM plm.v_PieceGen_ordering AS t WITH(NOLOCK) INNER JOIN c ON c.pce_id = t.pce_id LEFT OUTER JOIN plm.tb_MatUsing AS mat WITH(NOLOCK) ON mat.mat_id = t.mat_id )" + Environment.NewLine;
			else
				sqlCommand += "  , cod AS ( SELECT t.*, mat_sellme = mat.mat_sellme FROM plm.v_PieceGen_ordering AS t WITH(NOLOCK) INNER JOIN c ON c.pce_id = t.pce_id LEFT OUTER JOIN plm.tb_MatUsing AS mat WITH(NOLOCK) ON mat.mat_id = t.mat_id )" + Environment.NewLine;
			// As in the other lookups, cam cutting rows are reached through the nesting id of each
			// link.
			sqlCommand += "  , ca AS ( SELECT * FROM plm.tb_CamCutting AS t WITH(NOLOCK) INNER JOIN c ON t.nst_id = c.nst_id )" + Environment.NewLine;
			sqlCommand += "  , res AS ( SELECT cod.nst_mad_id, cod.nst_id, cod.com_planindex, cod.pce_num, cod.pce_bar_num, cod.mch_id, cod.pce_id, cod.pce_ref, cod.pce_code, cod.pce_categoryname, cod.pce_thick, cod.pce_tlrp, cod.pce_tlrm,";
			sqlCommand += "							cod.pce_lngR AS pce_lng, cod.pce_widR AS pce_wid , cod.pce_surfGrossUnit, cod.pce_surfNetUnit, cod.pce_volGrossUnit, cod.pce_volNetUnit, cod.pce_volFinUnit,";
			sqlCommand += "							cod.pce_weightGrossUnit, cod.pce_weightNetUnit, cod.pce_weightFinUnit, cod.pce_NiceUnit, cod.pce_MgnLngMoinsUnit, cod.pce_MgnLngPlusUnit,";
			sqlCommand += "							cod.pce_MgnWidMoinsUnit, cod.pce_MgnWidPlusUnit, cod.mgn_NiceUnit, cod.pce_ArrondiLngUnit, cod.pce_ArrondiWidUnit, cod.pce_lngRUnit, cod.pce_widRUnit, cod.pce_diaRUnit," + Environment.NewLine;
			sqlCommand += "							cod.pce_J1tUnit, cod.pce_J2rUnit, cod.pce_J1rUnit, cod.pce_J2tUnit, cod.pce_J1yUnit, cod.pce_J4yUnit, cod.pce_J3yUnit, cod.pce_J2yUnit, cod.pce_J3rUnit, cod.pce_J3tUnit, cod.pce_J4rUnit, cod.pce_J4tUnit, cod.pce_sapUnit," + Environment.NewLine;
			sqlCommand += "							cod.pce_chtUnit, cod.pce_cawUnit, cod.pce_nbrBossMOtUnit, cod.pce_nbrBossMOwUnit, cod.pce_nbrBossMOcUnit, cod.pce_nbrBossMOsUnit, cod.pce_nbrBossFOtUnit, cod.pce_nbrBossFOwUnit, cod.pce_nbrBossFOcUnit, cod.pce_nbrBossFOsUnit, cod.pce_matAtwoodSw," + Environment.NewLine;
			sqlCommand += "							cod.lyts_cutmin_x_Unit, cod.lyts_cutmax_x_Unit, cod.lyts_cutmin_y_Unit, cod.lyts_cutmax_y_Unit," + Environment.NewLine;
			sqlCommand += "							CAST( 0 AS int ) AS ntx_data, cod.ptr_number AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
			sqlCommand += "							cod.PceConsigne, cod.PceVooting, cod.PceNestingWorkshopPath, CONVERT(float, cod.pce_PlanIndex) AS com_planindex, cod.PceNumberPerUnitOfQuantity, cod.PceThickness, cod.PceIsPefc, cod.PceIsHideFace, cod.PceNumberPerPackage, cod.PceProductionCreaCheckSum," + Environment.NewLine;
			sqlCommand += "							cod.PceProductionTest, cod.pce_extPropUnitLength, cod.PceExtPropOffsetPlus, cod.PceExtPropOffsetMinus, cod.PceExtPropWidthUnitHale, cod.PceLaminate, cod.PceLaminateface, cod.PceIsBackUp, cod.PceMatSellME" + Environment.NewLine;
			sqlCommand += "							FROM ca".AddRow();
			sqlCommand += "							INNER JOIN cod WITH(NOLOCK) ON cod.pce_id = ca.pce_id".AddRow();
			sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin WITH(NOLOCK) ON lawmin.id = cod.lyts_limconsomin_fk".AddRow();
			sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax WITH(NOLOCK) ON lawMax.id = cod.lyts_limconsomax_fk )" + Environment.NewLine;
			sqlCommand += "	SELECT*FROM res" + Environment.NewLine;
			sqlCommand += "  OPTION ( OPTIMIZE FOR UNKNOWN )" + Environment.NewLine;
			// The same flag as above decides whether the bill-of-materials statement is added.
			if (!Param.bPreAssemblage)
			{
				sqlCommand += "---------------------------" + Environment.NewLine;
				sqlCommand += "-- $46b$ ---------- not PAS" + Environment.NewLine;
				sqlCommand += "  ; WITH" + Environment.NewLine;
				// DISTINCT keeps each part once even when it sits on several BOM lines or in
				// several listed assemblies, so the fallback rows are not repeated.
				sqlCommand += "      bom AS ( SELECT DISTINCT pce_id FROM plm.tb_AssemblageBOM WITH(NOLOCK) INNER JOIN ( {0} ) AS t ON t.[ITEM] = plm.tb_AssemblageBOM.ass_id )" + Environment.NewLine;
				// The same int conversion of pce_code applies here, so a non-numeric code stops
				// the statement.
				sqlCommand += "      , code AS ( SELECT CONVERT( int, pce.pce_code ) AS pce_code,pce.* FROM plm.v_PieceGen_ordering AS pce WITH(NOLOCK) INNER JOIN bom ON bom.pce_id = pce.pce_id )" + Environment.NewLine;
				// pc renames the V_Piece code and category columns to the pce_ names used in the
				// result.
				sqlCommand += "      , pc AS ( SELECT bom.pce_id, pc_code AS pce_code, pc_categoryname AS pce_categoryname FROM plm.V_Piece WITH(NOLOCK) INNER JOIN bom ON bom.pce_id = plm.V_Piece.pce_id )" + Environment.NewLine;
				sqlCommand += "      , value AS ( SELECT lyts_cutmin_x_Unit, lyts_cutmax_x_Unit, lyts_cutmin_y_Unit, lyts_cutmax_y_Unit, pce_id, PceConsigne, PceVooting, PceNestingWorkshopPath, CONVERT(float, pce_PlanIndex) AS pce_PlanIndex, PceNumberPerUnitOfQuantity, PceThickness, PceIsPefc, PceIsHideFace, PceNumberPerPackage, PceProductionCreaCheckSum, PceProductionTest, pce_extPropUnitLength, PceExtPropOffsetPlus, PceExtPropOffsetMinus, PceExtPropWidthUnitHale, PceLaminate, PceLaminateface, PceIsBackUp, PceMatSellME FROM plm.v_PieceGen_ordering AS pce WITH(NOLOCK) INNER JOIN bom ON bom.pce_id = pce.pce_id  )" + Environment.NewLine;
				sqlCommand += "      , res AS ( SELECT" + Environment.NewLine;
				// These nesting columns get the same fixed values as in the drawing fallback, so
				// rows from both sources share one shape.
				sqlCommand += "              0 AS nst_mad_id, NULL AS nst_id, pce_PlanIndex AS com_planindex, 1 AS pce_num, 1 AS pce_bar_num, CAST(NULL AS varchar(50) ) AS mch_id," + Environment.NewLine;
				sqlCommand += "							 pce.pce_id, pce_ref, pc_code AS pce_code, pce_categoryname, pce_thick, pce_tlrp, pce_tlrm, pce_lngR AS pce_lng, pce_widR AS pce_wid , pce_surfGrossUnit, pce_surfNetUnit, pce_volGrossUnit, pce_volNetUnit, pce_volFinUnit," + Environment.NewLine;
				sqlCommand += "							 pce_weightGrossUnit, pce_weightNetUnit, pce_weightFinUnit, /*pce_weightGrossCurWd, pce_weightNetCurWd, pce_weightFinCurWd,*/ pce_NiceUnit, pce.pce_MgnLngMoinsUnit, pce.pce_MgnLngPlusUnit,pce.pce_MgnWidMoinsUnit, pce.pce_MgnWidPlusUnit, mgn_NiceUnit, pce_ArrondiLngUnit, pce_ArrondiWidUnit, pce_lngRUnit, pce_widRUnit, pce_diaRUnit," + Environment.NewLine;
				sqlCommand += "							 pce_J1tUnit, pce_J2rUnit, pce_J1rUnit, pce_J2tUnit, pce_J1yUnit, pce_J4yUnit, pce_J3yUnit, pce_J2yUnit, pce_J3rUnit, pce_J3tUnit, pce_J4rUnit, pce_J4tUnit, pce_sapUnit, pce_chtUnit, pce_cawUnit, pce_nbrBossMOtUnit, pce_nbrBossMOwUnit, pce_nbrBossMOcUnit, pce_nbrBossMOsUnit, pce_nbrBossFOtUnit, pce_nbrBossFOwUnit, pce_nbrBossFOcUnit, pce_nbrBossFOsUnit, pce_matAtwoodSw," + Environment.NewLine;
				sqlCommand += "							 value.*," + Environment.NewLine;
				// ntx_data takes the plan index as an int, or 0 when the plan index is NULL.
				sqlCommand += "							 COALESCE(CONVERT(int, pce.pce_PlanIndex),0) AS ntx_data, pce.ptr_number AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
				sqlCommand += "                            value.PceConsigne, value.PceVooting, value.PceNestingWorkshopPath, CONVERT(float,value.pce_PlanIndex) AS com_planindex, value.PceNumberPerUnitOfQuantity, value.PceThickness, value.PceIsPefc, value.PceIsHideFace, value.PceNumberPerPackage, value.PceProductionCreaCheckSum," + Environment.NewLine;
				sqlCommand += "								value.PceProductionTest, value.pce_extPropUnitLength, value.PceExtPropOffsetPlus, value.PceExtPropOffsetMinus, value.PceExtPropWidthUnitHale, value.PceLaminate, value.PceLaminateface, value.PceIsBackUp, value.PceMatSellME" + Environment.NewLine;
				sqlCommand += "							 FROM code AS pce".AddRow();
				// As in the drawing query, each part is joined to its own pc row, and parts are
				// kept when pc has no row for them.
				sqlCommand += "							 LEFT OUTER JOIN pc ON pc.pce_id = pce.pce_id".AddRow();
				sqlCommand += "							 LEFT OUTER JOIN plm.tb_MatUsing AS m ON m.mat_id = pce.mat_id".AddRow();
				sqlCommand += "							 INNER JOIN value ON value.pce_id = pce.pce_id".AddRow();
				sqlCommand += "							 LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin ON lawmin.id = pce.lyts_limconsomin_fk".AddRow();
				sqlCommand += "							 LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax ON lawMax.id = pce.lyts_limconsomax_fk)" + Environment.NewLine;
				sqlCommand += " SELECT*FROM res" + Environment.NewLine;
				// Unlike the drawing query, the closing marker is written only when the fallback
				// statement is added.
				sqlCommand += "---------------<<<< NormeLin.Plm.CamCutting" + Environment.NewLine;
			}
			ConnectionFlavorBase plmMain = ConnexionManager.PlmMain;
			// Every {0} receives the assembly-id SELECT, including the p CTE of the appended part
			// statement.
			string queryText = string.Format(GetFullCommand(sqlCommand), GetIntParam(assIdList));
			plmMain.GetSPTableEtDataAdapter(queryText, ref sp_DataTable);
			return new CamCutting_Table(sp_DataTable);
		}

		/// <summary>
		/// Its own statement reads the listed parts straight from the ordering view without
		/// nesting; nesting-based rows for the same part ids come from the statement GetFullCommand
		/// appends.
		/// </summary>
		public static CamCutting_Table GetByPceIdList(params int[] pceIdList)
		{
			string sqlCommand = string.Empty;
			SP_DataTable sp_DataTable = null;
			sqlCommand += "-- $3C04$ ---------- getByPceIdList ---------------------------" + Environment.NewLine;
			sqlCommand += "WITH" + Environment.NewLine;
			// Unlike the other lookups, the ids here are matched directly to pce_id in the
			// ordering view.
			sqlCommand += "  pce_id AS ( {0} )" + Environment.NewLine;
			// code holds every ordering-view column of the listed parts; res selects from it
			// below.
			sqlCommand += "  , code AS ( SELECT pcegen.* FROM plm.v_PieceGen_ordering AS pcegen WITH(NOLOCK) INNER JOIN pce_id ON pce_id.[ITEM] = pcegen.pce_id )" + Environment.NewLine;
			sqlCommand += "  , value AS ( SELECT lyts_cutmin_x_Unit, lyts_cutmax_x_Unit, lyts_cutmin_y_Unit, lyts_cutmax_y_Unit, PceConsigne, PceVooting, PceNestingWorkshopPath, CONVERT(float, pce_PlanIndex) AS pce_PlanIndex, PceNumberPerUnitOfQuantity, PceThickness, PceIsPefc, PceIsHideFace, PceNumberPerPackage, PceProductionCreaCheckSum," + Environment.NewLine;
			sqlCommand += "							  PceProductionTest, pce_extPropUnitLength, PceExtPropOffsetPlus, PceExtPropOffsetMinus, PceExtPropWidthUnitHale, PceLaminate, PceLaminateface, PceIsBackUp, PceMatSellME FROM plm.v_PieceGen_ordering AS pcegen WITH(NOLOCK) INNER JOIN pce_id ON pce_id.[ITEM] = pcegen.pce_id )" + Environment.NewLine;
			sqlCommand += "  , res AS ( SELECT" + Environment.NewLine;
			// The nesting columns get the same fixed values as in the fallback statements above.
			sqlCommand += "              0 AS nst_mad_id, NULL AS nst_id, pce_PlanIndex AS com_planindex, 1 AS pce_num, 1 AS pce_bar_num, CAST(NULL AS varchar(50) ) AS mch_id," + Environment.NewLine;
			sqlCommand += "              pce.pce_id, pce_ref, pce_code AS pce_code, code.pce_categoryname AS pce_categoryname, pce_thick, pce_tlrp, pce_tlrm, pce_lngR AS pce_lng, pce_widR AS pce_wid , pce_surfGrossUnit, pce_surfNetUnit, pce_volGrossUnit, pce_volNetUnit, pce_volFinUnit," + Environment.NewLine;
			sqlCommand += "              pce_weightGrossUnit, pce_weightNetUnit, pce_weightFinUnit, /*pce_weightGrossCurWd, pce_weightNetCurWd, pce_weightFinCurWd,*/ pce_NiceUnit," + Environment.NewLine;
			sqlCommand += "              code.pce_MgnLngMoinsUnit, code.pce_MgnLngPlusUnit, code.pce_MgnWidMoinsUnit, code.pce_MgnWidPlusUnit, mgn_NiceUnit, pce_ArrondiLngUnit, pce_ArrondiWidUnit, pce_lngRUnit, pce_widRUnit, pce_diaRUnit," + Environment.NewLine;
			sqlCommand += "              pce_J1tUnit, pce_J2rUnit, pce_J1rUnit, pce_J2tUnit, pce_J1yUnit, pce_J4yUnit, pce_J3yUnit, pce_J2yUnit, pce_J3rUnit, pce_J3tUnit, pce_J4rUnit, pce_J4tUnit, pce_sapUnit," + Environment.NewLine;
			sqlCommand += "              pce_chtUnit, pce_cawUnit, pce_nbrBossMOtUnit, pce_nbrBossMOwUnit, pce_nbrBossMOcUnit, pce_nbrBossMOsUnit, pce_nbrBossFOtUnit, pce_nbrBossFOwUnit, pce_nbrBossFOcUnit, pce_nbrBossFOsUnit, pce_matAtwoodSw," + Environment.NewLine;
			// PtrNest is a typed NULL here because no nesting row is read, and ntx_data is always
			// 0.
			sqlCommand += "              value.*, 0 AS ntx_data, CAST(NULL AS int) AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
			sqlCommand += "              value.PceConsigne, value.PceVooting, value.PceNestingWorkshopPath, CONVERT(float,code.pce_PlanIndex) AS com_planindex, value.PceNumberPerUnitOfQuantity, value.PceThickness, value.PceIsPefc, value.PceIsHideFace, value.PceNumberPerPackage, value.PceProductionCreaCheckSum," + Environment.NewLine;
			sqlCommand += "				value.PceProductionTest, value.pce_extPropUnitLength, value.PceExtPropOffsetPlus, value.PceExtPropOffsetMinus, value.PceExtPropWidthUnitHale, value.PceLaminate, value.PceLaminateface, value.PceIsBackUp, value.PceMatSellME" + Environment.NewLine;
			sqlCommand += "            FROM code AS pce".AddRow();
			// Rows of code and value come from the same view and the same ids; the inner join
			// keeps only the parts present in both.
			sqlCommand += "            INNER JOIN value ON value.pce_id = pce.pce_id".AddRow();
			// As in the other statements, a missing range row leaves PceAge NULL.
			sqlCommand += "            LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin WITH(NOLOCK) ON lawmin.id = pce.lyts_limconsomin_fk".AddRow();
			sqlCommand += "            LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax WITH(NOLOCK) ON lawMax.id = pce.lyts_limconsomax_fk )" + Environment.NewLine;
			sqlCommand += "	SELECT*FROM res" + Environment.NewLine;
			sqlCommand += "  OPTION ( OPTIMIZE FOR UNKNOWN )" + Environment.NewLine;
			ConnectionFlavorBase plmMain = ConnexionManager.PlmMain;
			// Here each {0} gets part ids, which is the kind of id the appended statement matches
			// against.
			string queryText = string.Format(GetFullCommand(sqlCommand), GetIntParam(pceIdList));
			plmMain.GetSPTableEtDataAdapter(queryText, ref sp_DataTable);
			return new CamCutting_Table(sp_DataTable);
		}

		/// <summary>
		/// Appends a part-level statement to the caller's text and returns it still unformatted.
		/// The caller must run string.Format with exactly one argument, and the combined text must
		/// contain no braces other than {0}, or Format throws a FormatException.
		/// </summary>
		private static string GetFullCommand(string sqlCommand)
		{
            // The added line break keeps the caller's last line, which can be a SQL comment, from
            // swallowing the first appended line.
            sqlCommand += Environment.NewLine;
            sqlCommand += "-- $42FA$ ---------------------------" + Environment.NewLine;
            sqlCommand += "-- NormeLin.Plm.CamCutting.GetPceIdListCommand ---------- getByNstIdList ---------------------------" + Environment.NewLine;
            // The semicolon ends the caller's statement, which T-SQL requires before this WITH.
            sqlCommand += "  ; WITH" + Environment.NewLine;
            // p takes the tb_Piece rows whose pce_id is in the id SELECT that later fills {0}.
            sqlCommand += "    p AS ( SELECT p.* FROM tb_Piece AS p WITH(NOLOCK) INNER JOIN ( {0} ) AS t ON t.[ITEM] = p.pce_id )" + Environment.NewLine;
            // Cam cutting rows are matched here by part id directly, while the callers' statements
            // reach them through nesting links.
            sqlCommand += "  , ca AS ( SELECT ca.* FROM plm.tb_CamCutting AS ca WITH(NOLOCK) INNER JOIN p ON p.pce_id = ca.pce_id )" + Environment.NewLine;
            // cod reads the ordering-view rows for the same parts, with an outer join so a missing
            // material row still leaves the part in.
            sqlCommand += "  , cod AS ( SELECT t.*, mat_sellme = mat.mat_sellme FROM plm.v_PieceGen_ordering AS t WITH(NOLOCK) INNER JOIN p ON p.pce_id = t.pce_id LEFT OUTER JOIN plm.tb_MatUsing AS mat WITH(NOLOCK) ON mat.mat_id = t.mat_id )" + Environment.NewLine;
            sqlCommand += "  , res AS ( SELECT cod.nst_mad_id, cod.nst_id, cod.com_planindex, cod.pce_num, cod.pce_bar_num, cod.mch_id, cod.pce_id, cod.pce_ref, cod.pce_code, cod.pce_categoryname, cod.pce_thick, cod.pce_tlrp, cod.pce_tlrm,";
            sqlCommand += "							cod.pce_lngR AS pce_lng, cod.pce_widR AS pce_wid , cod.pce_surfGrossUnit, cod.pce_surfNetUnit, cod.pce_volGrossUnit, cod.pce_volNetUnit, cod.pce_volFinUnit,";
            sqlCommand += "							cod.pce_weightGrossUnit, cod.pce_weightNetUnit, cod.pce_weightFinUnit, cod.pce_NiceUnit, cod.pce_MgnLngMoinsUnit, cod.pce_MgnLngPlusUnit,";
            sqlCommand += "							cod.pce_MgnWidMoinsUnit, cod.pce_MgnWidPlusUnit, cod.mgn_NiceUnit, cod.pce_ArrondiLngUnit, cod.pce_ArrondiWidUnit, cod.pce_lngRUnit, cod.pce_widRUnit, cod.pce_diaRUnit," + Environment.NewLine;
            sqlCommand += "							cod.pce_J1tUnit, cod.pce_J2rUnit, cod.pce_J1rUnit, cod.pce_J2tUnit, cod.pce_J1yUnit, cod.pce_J4yUnit, cod.pce_J3yUnit, cod.pce_J2yUnit, cod.pce_J3rUnit, cod.pce_J3tUnit, cod.pce_J4rUnit, cod.pce_J4tUnit, cod.pce_sapUnit," + Environment.NewLine;
            sqlCommand += "							cod.pce_chtUnit, cod.pce_cawUnit, cod.pce_nbrBossMOtUnit, cod.pce_nbrBossMOwUnit, cod.pce_nbrBossMOcUnit, cod.pce_nbrBossMOsUnit, cod.pce_nbrBossFOtUnit, cod.pce_nbrBossFOwUnit, cod.pce_nbrBossFOcUnit, cod.pce_nbrBossFOsUnit, cod.pce_matAtwoodSw," + Environment.NewLine;
            sqlCommand += "							cod.lyts_cutmin_x_Unit, cod.lyts_cutmax_x_Unit, cod.lyts_cutmin_y_Unit, cod.lyts_cutmax_y_Unit,";
            // ntx_data is 0 here too, and PceAge is built the same way as in the callers'
            // statements.
            sqlCommand += "							CAST( 0 AS int ) AS ntx_data, cod.ptr_number AS PtrNest, SUBSTRING(RTRIM(LTRIM(CAST(lawmin.value AS nvarchar(11)))), 1, 4) + '-' + SUBSTRING(RTRIM(LTRIM(CAST(lawMax.value AS nvarchar(11)))), 1, 4) AS PceAge," + Environment.NewLine;
            sqlCommand += "							cod.PceConsigne, cod.PceVooting, cod.PceNestingWorkshopPath, CONVERT(float, cod.pce_PlanIndex) AS com_planindex, cod.PceNumberPerUnitOfQuantity, cod.PceThickness, cod.PceIsPefc, cod.PceIsHideFace, cod.PceNumberPerPackage, cod.PceProductionCreaCheckSum," + Environment.NewLine;
            sqlCommand += "							cod.PceProductionTest, cod.pce_extPropUnitLength, cod.PceExtPropOffsetPlus, cod.PceExtPropOffsetMinus, cod.PceExtPropWidthUnitHale, cod.PceLaminate, cod.PceLaminateface, cod.PceIsBackUp, cod.PceMatSellME" + Environment.NewLine;
            sqlCommand += "							FROM ca".AddRow();
            // Only parts with both a cam cutting row and an ordering-view row are kept.
            sqlCommand += "							INNER JOIN cod WITH(NOLOCK) ON cod.pce_id = ca.pce_id".AddRow();
            sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawmin WITH(NOLOCK) ON lawmin.id = cod.lyts_limconsomin_fk".AddRow();
            sqlCommand += "							LEFT OUTER JOIN plm.tb_ArnageOfDays AS lawMax WITH(NOLOCK) ON lawMax.id = cod.lyts_limconsomax_fk )" + Environment.NewLine;
            sqlCommand += "	SELECT*FROM res" + Environment.NewLine;
            sqlCommand += "GO" + Environment.NewLine;
			return sqlCommand;
		}

		/// <summary>
		/// Returns SQL text, not parameters: each id is written into the text as its decimal form.
		/// A null array passed in place of the params list throws at the Length check.
		/// </summary>
		private static string GetIntParam(params int[] idList)
		{
			// An empty list still yields a valid SELECT with a typed int ITEM column, but WHERE 1
			// = 0 makes it return no rows, so every join on it returns nothing.
			if (idList.Length == 0)
				return "SELECT CAST(NULL AS int) AS [ITEM] WHERE 1 = 0";
			// A single id needs no VALUES list; 42 gives SELECT CAST(42 AS int) AS [ITEM].
			if (idList.Length == 1)
				return string.Format("SELECT CAST({0} AS int) AS [ITEM]", idList[0]);
			string values = string.Empty;
			// The separator goes before every id but the first. For 5, 7, 9 values grows 5, then
			// 5), (7, then 5), (7), (9, and the Format below wraps it into VALUES ((5), (7), (9)).
			foreach (int id in idList)
			{
				if (values != string.Empty)
					values += "), (";
				values += id.ToString();
			}
			// Duplicate ids are kept as separate rows, so passing 4 twice doubles every row that
			// joins on 4.
			return string.Format("SELECT [ITEM] FROM ( VALUES ({0}) ) AS v([ITEM])", values);
		}
	}
}
