/*
 * Builds SQL text for nesting bars, their parent and child packs, part data and nesting-comment
 * ranges. Each method binds its parameters through ConnexionManager.PlmMain and fills an
 * SP_DataTable with GetSPTableEtDataAdapter; several wrap the result in a NestBar_Table. Most
 * methods store the returned adapter in the shared static dataAdapter, so each such call replaces
 * the one before it. GetBars and GetBarPaths discard the adapter and leave dataAdapter as it was.
 */
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.NestBar
{
	public static partial class NestBar_Factory
	{
		/// <summary>
		/// Returns rows for one drawing, assembly and piece whose delta is non-zero, with the
		/// highest OPERATION_ID first. Delta holds the negated delta and MtProd holds it unchanged.
		/// TaRes and CapRes are constant columns (0.0 and '0') in every row.
		/// </summary>
		public static SP_DataTable GetNestbarVentilation(int dwgId,int assId,int pceId,int? mefId)
		{
			DbCommand command = null;
			SP_DataTable spTable = null;
			// When mefId is set, its value is appended to the view name, so 42 gives
			// VW_MATERIAU_ID42; null gives plain VW_MATERIAU. The same suffix is built again for
			// the join, so both parts of the query name the same view.
			string sqlString = "select CLASSIFICATION_MATERIAU as MEF_CLASSIFICATION_STOCK  from VW_MATERIAU" +
							   (mefId != null ? "_ID" + mefId.ToString() : "") + " ,  (SELECT  MAT_CODE  From MATIERE  WHERE MAT_ID=MAT_ID) AS NBR_MATERIAU_CAO , GROUP_CODE AS GRP_CODE, OPERATION_ID as OPE_ID, OPERATION_CODE as OPE_CODE ,  QTE_RESTANTE, TAUX, - delta as Delta ,0.0 as TaRes, '0' as CapRes, FACE, Portee, delta as MtProd, SensFil,  NONE_RDM FROM VW STKRDM2 " +
							   "INNER JOIN VW_MATERIAU" + (mefId != null ? "_ID" + mefId.ToString() : "") + " ON STKRDM2.NBR_MECAID = VW_MATERIAU.MEF_ID" +
							   " WHERE DWG_ID=:DWG_ID AND  ASS_ID=:ASS_ID AND PCE_ID=:PCE_ID AND delta <> 0  ORDER by  OPERATION_ID desc";
			command = ConnexionManager.PlmMain.GetCommand(sqlString);
			ConnexionManager.PlmMain.AddIntParameter(command, "DWG_ID", dwgId);
			ConnexionManager.PlmMain.AddIntParameter(command, "ASS_ID", assId);
			ConnexionManager.PlmMain.AddIntParameter(command, "PCE_ID", pceId);
			// The adapter returned here overwrites dataAdapter for the whole class.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
				command, out spTable);
			
			return spTable;
			
		}
		/// <summary>
		/// Seeds NESTED_TABLE_1 with the requested pack ids at level 0. It then selects packs whose
		/// PAK_PAKID is one of those ids, giving those children LV + 1. UNION drops duplicate rows.
		/// </summary>
		public static NestBar_Table GetBarAndSubbarsByIds(IEnumerable<int> barIds)
		{
			DbCommand command = null;
			NestBar_Table nBars = null;

			SP_DataTable spTable = null;
			try
			{
				string sqlString = string.Empty;

				sqlString += "WITH NESTED_TABLE_1 AS(" + Environment.NewLine;
				sqlString += "SELECT PAK_ID , PAK_PAKID, 0 AS LV FROM PLM_PACK" + Environment.NewLine;
				sqlString += "WHERE PAK_ID in(:PAK_IDS))" + Environment.NewLine;
				sqlString += "SELECT * FROM PLM_PACK" + Environment.NewLine;
				sqlString += " INNER JOIN NESTED_TABLE_1 ON PAK_PAKID = NESTED_TABLE_1.PAK_ID " + Environment.NewLine;
				sqlString += " UNION" + Environment.NewLine;
				sqlString += "SELECT a.PAK_ID, a.PAK_PAKID, LV +1 AS LV FROM PLM_PACK a" + Environment.NewLine;
				sqlString += "INNER JOIN  NESTED_TABLE_1 ON a.PAK_PAKID =NESTED_TABLE_1 .PAK_ID" + Environment.NewLine;
				command = ConnexionManager.PlmMain.GetCommand(sqlString);

				// The id list is bound as a single named parameter and used inside the IN clause.
				ConnexionManager.PlmMain.AddIntListParameter(command, "PAK_IDS", barIds);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
					command, out spTable);
				nBars = new NestBar_Table(spTable);
			}
			catch
			{
				// The catch only rethrows, so any exception from building or running the query
				// reaches the caller unchanged.
				throw;
			}
			return nBars;
		}
		/// <summary>
		/// Seeds the CTE with the pack that has the given PAK_GUID. Every row is tagged with that
		/// pack's id as REFBAR_ID, so callers can relate each row back to the requested bar. The
		/// second branch finds the seed's parent by matching a.PAK_ID to the seed's PAK_PAKID.
		/// </summary>
		public static NestBar_Table GetRelevantNestings(string barGuid)
		{
			string sqlString;
			DbCommand command = null;
			SP_DataTable spTable = null;
			sqlString = "WITH NESTED_TABLE_1 AS(" +
						"SELECT PAK_ID , PAK_PAKID, 0 AS LV FROM PLM_PACK " +
						"WHERE PAK_GUID=:PAK_GUID)" +
						"SELECT DISTINCT" + " " + "PAK_ID , PAK_PAKID,  NESTED_TABLE_1.PAK_ID AS REFBAR_ID  FROM PLM_PACK"+ " " + 
						"INNER JOIN NESTED_TABLE_1 ON PAK_ID = NESTED_TABLE_1.PAK_ID " + 
						"UNION " + 
						"SELECT a.PAK_ID, a.PAK_PAKID , NESTED_TABLE_1.PAK_ID  AS REFBAR_ID FROM PLM_PACK a " + 
						"INNER JOIN NESTED_TABLE_1 ON a.PAK_ID = NESTED_TABLE_1.PAK_PAKID " +
						"UNION " + 
						"SELECT PLM_PACK.PAK_ID , PLM_PACK.PAK_PAKID, NESTED_TABLE_1.PAK_ID";
			command = ConnexionManager.PlmMain.GetCommand(sqlString);

			ConnexionManager.PlmMain.AddStringParameter(command, "PAK_GUID", barGuid);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
				command, out spTable);
			return new NestBar_Table(spTable);
		}
		/// <summary>
		/// With no connection given, this falls back to ConnexionManager.Default. It returns an
		/// empty table with the schema of NestBarConstants.NAM_TABLE, and the adapter for that
		/// table goes into dataAdapter.
		/// </summary>
		public static NestBar_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;
			return new NestBar_Table(cnxObject.GetEmptyDataTable(NestBarConstants.NAM_TABLE, out dataAdapter));
		}

        /// <summary>
        /// The inner union collects root packs of the nesting (PAK_PAKID null) and the packs whose
        /// parent is one of those roots. DISTINCT removes repeats.
        /// </summary>
        public static DataTable GetBars(int nesid)
        {
			SP_DataTable dt;
            string sqlString = "";
			sqlString += "SELECT DISTINCT" + Environment.NewLine;
			sqlString += "	PAK_ID,PAK_PAKID" + Environment.NewLine;
			sqlString += "FROM " + Environment.NewLine;
		    sqlString += "( Select PAK_ID from PLM_PACK where pak_nesid= :NES_ID and PAK_PAKID is null" + Environment.NewLine;
			sqlString += "Union " + Environment.NewLine;
		    sqlString += "Select PAK_ID from PLM_PACK where pak_pakid in " + Environment.NewLine;
		    sqlString += "(Select PAK_ID from PLM_PACK where pak_nesid= :NES_ID and PAK_PAKID is null))";


		    // The out argument below assigns dt, so this instance is replaced by the one the call
		    // creates.
		    dt = new SP_DataTable();
		    DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlString);
		    // One binding serves :NES_ID, although the name appears twice in the query text.
		    ConnexionManager.PlmMain.AddParameter(command, "NES_ID", DbType.Int32, nesid);
		    // This call's return value is discarded, unlike the other queries that store it in
		    // dataAdapter.
		    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt, false,false);
			return dt;
        }

        /// <summary>
        /// Joins each pack to its part supports, the profile view and the material view. It keeps
        /// rows for one company and one nesting, with the highest PAK_NESID first.
        /// </summary>
        public static DataTable GetBarPartInfos(int cpyId, int nesBon)
        {
            string sqlString = "";

			sqlString += "SELECT" + Environment.NewLine; 
			sqlString+= " DISTINCT PSS_ID,PAK_ID, PAK_PAKID, PAK_GUID, PSS_GUID, NBR_PROFIL,NBR_MATERIAU, " + Environment.NewLine;
			// Width is scaled by 100 in the query, so a stored 0.25 comes back as 25.
			sqlString += "NBR_LONGUEUR, NBR_LARGEUR * 100 AS NBR_LARGEUR, " + Environment.NewLine;
			sqlString += "NBR_EPAISSEUR,NBR_MATERIAU_CAO,REF_POUTRE , PAK_NESID AS NES_ID" + Environment.NewLine;
            sqlString += "FROM" + Environment.NewLine;
            sqlString += "PLM_PACK" + Environment.NewLine; 
			sqlString += "INNER JOIN" + Environment.NewLine; 
			sqlString += "PLM_PART_SUPPORT" + Environment.NewLine; 
			sqlString += "ON" + Environment.NewLine;
            sqlString += "PAK_ID=PSS_PAKID" + Environment.NewLine; 
			sqlString += "INNER JOIN" + Environment.NewLine;
			sqlString += "VW_PROFIL_ID" + Environment.NewLine;
			sqlString += "ON" + Environment.NewLine;
            sqlString += "PRF_ID = NBR_PROFIL" + Environment.NewLine;
			sqlString += "INNER JOIN" + Environment.NewLine;
			sqlString += "VW_MATERIAU" + Environment.NewLine;
			sqlString += "ON" + Environment.NewLine;
            sqlString += "MEF_ID = NBR_MATERIAU" + Environment.NewLine;
            sqlString += "WHERE" + Environment.NewLine;
            sqlString += "NBR_CPYID = :CPY_ID" + Environment.NewLine;
            sqlString += "AND NBR_NESID = :NESBON" + Environment.NewLine;
			sqlString += "ORDER BY PAK_NESID DESC";
			
			DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlString);
			
			ConnexionManager.PlmMain.AddParameter(command, "CPY_ID", DbType.Int32, cpyId);
			
			ConnexionManager.PlmMain.AddParameter(command, "NESBON", DbType.Int32, nesBon);

			SP_DataTable spTable;
			
			 dataAdapter =ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out spTable,false);
			return spTable;

        }

        /// <summary>
        /// NESTED_TABLE1 holds the start and stop nesting ids of comments for the given material
        /// whose start nesting appears in PLM_NESTBAR_VIRGIN. The union adds other comments for
        /// that material, but only if no CTE start or stop falls inside their range. Example: with
        /// a CTE range of 10 to 20, a comment spanning 5 to 12 is excluded because 10 lies within
        /// it, while one spanning 15 to 18 passes both NOT EXISTS tests. TAUX and QTY are returned
        /// as 0.0 in every row.
        /// </summary>
        public static DataTable GetBarPaths(int mefId)
        {
            string sqlString = "";
			sqlString += " WITH NESTED_TABLE1 AS(" + Environment.NewLine;
			sqlString += "  SELECT " + Environment.NewLine;
			sqlString += " NEC_NESIDSTART AS PR_START," + Environment.NewLine;
            sqlString += " NEC_NESIDSTOP AS PR_STOP, " +Environment.NewLine;
            sqlString += " NEC_MEFID , " +Environment.NewLine;
            sqlString += " NEC_TAUX AS NECTAUX FROM  PLM_NESTING_COMMENT, PLM_NESTBAR_VIRGIN" +Environment.NewLine;
            sqlString += " WHERE NES_ID = NEC_NESIDSTART AND PLM_NESTING_COMMENT.NEC_MEFID = :MAT_ID )" +Environment.NewLine;
			sqlString += " SELECT  PR_START  AS NESTSTART, PR_STOP AS NESTSTOP, NEC_MEFID AS MEFID, NECTAUX,0.0 AS TAUX,0.0 AS QTY FROM  NESTED_TABLE1 " +Environment.NewLine;
			sqlString += " Union" + Environment.NewLine;
			sqlString += " SELECT NEC_NESIDSTART  AS NESTSTART, NEC_NESIDSTOP AS NESTSTOP, NEC_MEFID AS MEFID, NEC_TAUX AS NECTAUX,  0.0 AS TAUX , 0.0 AS QTY" +Environment.NewLine;
			sqlString += " FROM  PLM_NESTING_COMMENT" +Environment.NewLine;
            sqlString += " WHERE NEC_NESSTART NOT IN (SELECT PR_START FROM NESTED_TABLE1)" +Environment.NewLine;
			sqlString += " AND NEC_NESSTOP NOT IN  (SELECT PR_STOP FROM NESTED_TABLE1)" +Environment.NewLine;
            sqlString += " AND NEC_MEFID =MAT_ID " +Environment.NewLine;
            sqlString += " AND NOT EXISTS (SELECT 1 FROM NESTED_TABLE1 T WHERE T.PR_START " +Environment.NewLine;
            sqlString += " BETWEEN PLM_NESTING_COMMENT.NEC_NESIDSTART AND PLM_NESTING_COMMENT.NEC_NESIDSTOP)" +Environment.NewLine;
            sqlString += " AND NOT EXISTS (SELECT 1 FROM NESTED_TABLE1 T WHERE T.PR_STOP " +Environment.NewLine;
            sqlString += " BETWEEN PLM_NESTING_COMMENT.NEC_NESIDSTART AND PLM_NESTING_COMMENT.NEC_NESIDSTOP)" +Environment.NewLine;
			DbCommand command;

			SP_DataTable spTable;
		    spTable = new SP_DataTable();
		    command = ConnexionManager.PlmMain.GetCommand(sqlString);
		    ConnexionManager.PlmMain.AddParameter(command, "MAT_ID", DbType.Int32, mefId);
		    // The adapter is discarded here, so dataAdapter keeps whatever an earlier call stored
		    // in it.
		    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out spTable, false, false);
			return spTable;
        }
    }
}
