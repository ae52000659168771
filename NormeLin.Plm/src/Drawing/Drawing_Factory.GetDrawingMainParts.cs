/*
 * Reads and prepares SQL against the PLM database for drawings: single drawing rows by id or by
 * project and name, equipment rows linked to a drawing's models, status counts and status bounds
 * per project, and commands for contract listings, document flag updates and project drawing
 * lists. Every method takes a connection object from ConnexionManager, builds a command from a SQL
 * string and adds its parameters. It then either fills an SP_DataTable, storing the adapter in the
 * shared dataAdapter field, returns an open DbDataReader, or hands the command back for the caller
 * to run. Row lookups give null unless exactly one row matches, and only some methods catch, log
 * and turn errors into null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Base;
namespace NormeLin.Plm.Drawing
{
	/// <summary>
	/// Classe de type factory pour les dessins
	/// </summary>
	public static partial class Drawing_Factory
	{
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Retourne tout les assemblages pour un dessin dont on donne l'ID retourne null si erreur 
		/// Ajout au projet Plm_Debit_Tole car la fonction n'existe que dans la V8.
		/// </summary>
		/// <returns></returns>

		public static System.Data.DataTable GetDrawingMainParts(int dwgId)
		{
			DbCommand cmd = null;
			System.Data.DataTable dt_Res = null;

			string sRequete = string.Empty;
			// The outer query returns distinct equipment rows, with their model name from
			// PLM_MODELSTUDY, whose MDS_ID is among the EQP_MDS_ID values of the equipment placed
			// on the given drawing.
			sRequete += "select distinct  eqp.COST_KEY,mds.MDS_NAM,eqp.EQP_EQP_ID,eqp.EQP_MDS_ID,eqp.COM_COM_ID,eqp.EQP_COM_ID" + System.Environment.NewLine;
			sRequete += "from PLM_EQUIPMENT eqp" + System.Environment.NewLine;
			sRequete += "inner join PLM_MODELSTUDY mds on mds.MDS_ID=eqp.EQP_MDS_ID" + System.Environment.NewLine;
			sRequete += "where eqp.MDS_ID in (" + System.Environment.NewLine;
			sRequete += "select distinct " + System.Environment.NewLine;
			sRequete += "    eqp2.EQP_MDS_ID" + System.Environment.NewLine;
			sRequete += "from PLM_EQUIPMENT eqp2" + System.Environment.NewLine;
			sRequete += "where eqp2.EQP_DWG_ID = @idDwg" + System.Environment.NewLine;
			sRequete += ")";

			try
			{
				cmd = ConnexionManager.PlmMain.GetCommand(sRequete);

				// Paramètres
				ConnexionManager.PlmMain.AddParameter(cmd, "@idDwg", System.Data.DbType.Int32, dwgId);

				SP_DataTable dt = null;
				// The adapter goes into the class-level dataAdapter field, so every table-filling
				// call in this class replaces the value left there by the previous one.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false);
				dt_Res = dt;

			}
			catch (Exception ex_err)
			{
				// Any exception during the read is logged and gives null.
				Log.WriteLog(ex_err);
				dt_Res = null;
			}

			return dt_Res;
		}
		//----------------------------------------------------------------------------------------------------------------------

		//------------------------------ GetDataRowForProjectViewByDwgId -------------------------------------------
		/// <summary>
		/// Récupère la ligne etude pour l"affichage de la vue projet grâce à l'ID de l'étude
		/// </summary>
		/// <param name="DWG_ID"></param>
		/// <returns></returns>
		public static System.Data.DataRow GetDataRowForProjectViewByDwgId(int DWG_ID, bool WithPhaseQuantity)
		{
			DbCommand cmd = null;
			//objet qui va contenir les données résultats de la commande
			SP_DataTable dt = null;

			// The SQL text comes from sRequeteGetByDrawingIdForProjectView with the id and the
			// phase-quantity flag, and no parameter is added to the command here.
			cmd = ConnexionManager.PlmMain.GetCommand(sRequeteGetByDrawingIdForProjectView(DWG_ID, WithPhaseQuantity));
			// No try block surrounds this call, so any database error propagates to the caller
			// instead of being logged.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

			if (dt != null)
			{
				// Exactly one row is required: zero rows or several rows both give null, so the
				// caller cannot tell a missing drawing from a duplicated one.
				if (dt.Rows.Count == 1)
				{
					return dt.Rows[0];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		//-------------------------------------------------------------------------------
		/// <summary>
		/// Récupère la ligne etude grâce à l'ID de l'étude
		/// </summary>
		/// <param name="DWG_ID"></param>
		/// <returns></returns>
		public static System.Data.DataRow GetDataRowByDwgId(int DWG_ID)
		{
			DbCommand cmd = null;
			//objet qui va contenir les données résultats de la commande
			SP_DataTable dt = null;
			// Errors inside the block, including a null table reaching dt.Rows, are logged and
			// turned into a null result.
			try
			{
				cmd = ConnexionManager.PlmMain.GetCommand("select * FROM PLM_DRAWING where DWG_ID=@DWG_ID");
				ConnexionManager.PlmMain.AddParameter(cmd, "@DWG_ID", System.Data.DbType.Int32, DWG_ID);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
				// DWG_ID is expected to be unique, so more than one row is treated like no row at
				// all.
				if (dt.Rows.Count == 1)
				{
					return dt.Rows[0];
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex_err)
			{
				Log.WriteLog(ex_err);
				return null;
			}
		}
		//------------------------------ GetData -------------------------------------------
		/// <summary>
		/// Récupère la ligne dwg grace à ces identifiants projet (client) et son nom
		/// </summary>
		/// <param name="COM_ID"></param>
		/// <param name="DWG_NAM"></param>
		/// <returns></returns>
		public static Drawing_Row GetByProjectIdAndNam(int COM_ID, string DWG_NAM)
		{
			DbCommand cmd = null;

			SP_DataTable dt = null;
			try
			{
				// Both the project id and the exact drawing name must match; the two parameters
				// are bound by name.
				cmd = ConnexionManager.PlmMain.GetCommand("select * FROM PLM_DRAWING where COM_ID= @COM_ID AND DWG_NAM = @DWG_NAM");

				// Paramètres
				ConnexionManager.PlmMain.AddParameter(cmd, "@DWG_NAM", System.Data.DbType.String, DWG_NAM);
				ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", System.Data.DbType.Int32, COM_ID);

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
				if (dt.Rows.Count == 1)
				{
					// The single matching row is wrapped in a Drawing_Row. Two drawings sharing
					// the same name in one project give null.
					return new Drawing.Drawing_Row(dt.Rows[0]);
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex_err)
			{
				Log.WriteLog(ex_err);
				return null;
			}
		}

		//----------------------------------------------------------------------------------------------------------------------

		/// <summary>
		/// Renvoie les statuts des dossiers d'un projet (Client).
		/// </summary>
		/// <returns></returns>
		public static DbDataReader GetStatutDrawingForProject(int comId)
		{
			System.Data.Common.DbCommand cmd = null;
			// Counts the project's drawings per status name. The inner join only yields statuses
			// that at least one of the project's drawings has, so unused statuses never appear.
			var sf = "SELECT PDS.DWS_NAM, COUNT(*) AS Total\n";
			sf += "FROM PLM_DRAWING PD\n";
			sf += "INNER JOIN PLM_DWGSTATUS PDS ON PD.DWS_ID = PDS.DWS_ID\n";
			sf += "WHERE PD.COM_ID = @comId\n";
			sf += "GROUP BY PDS.DWS_NAM";

			cmd = ConnexionManager.PlmMain.GetCommand(sf);

			ConnexionManager.PlmMain.AddParameter(cmd, "comId", System.Data.DbType.Int32, comId);

			// The open reader is handed to the caller, which reads the rows and is left to close
			// it; no error handling happens here.
			return ConnexionManager.PlmMain.GetReader(cmd);
		}
		/// <summary>
		/// Renvoi datereader correspondant au plus grand et au plus petit statut attribués aux dessins d'un projet donné.
		/// </summary>
		/// <param name="comId"></param>
		/// <returns></returns>
		public static DbDataReader GetMinMaxStatus(int comId)
		{
			System.Data.Common.DbCommand cmd = null;
			// Without GROUP BY the aggregate always yields one row; for a project with no drawings
			// both maxi and mini are NULL.
			var sf = "SELECT MAX(DWS_ID) AS maxi, MIN(DWS_ID) AS mini FROM PLM_DRAWING WHERE COM_ID = @comId";

			cmd = ConnexionManager.PlmMain.GetCommand(sf);

			ConnexionManager.PlmMain.AddParameter(cmd, "comId", System.Data.DbType.Int32, comId);

			return ConnexionManager.PlmMain.GetReader(cmd);
		}
		/// <summary>
		/// Renvoie les statuts des dossiers et la valeur MUR des éléments associés.
		/// </summary>
		/// <returns></returns>
		public static DbDataReader GetVerifyDrawingSubBar()
		{
			System.Data.Common.DbCommand cmd = null;
			// One row per equipment item, not per drawing: each item with MUR above zero is paired
			// with its drawing's status, leaving out drawings whose status id is 80, 20 or 0.
			string sf = "SELECT PD.DWS_ID, EQP.MUR\n";
			sf += "FROM PLM_EQUIPMENT EQP, ";
			sf += "PLM_DRAWING PD\n";
			sf += "WHERE PD.DWG_ID = EQP.EQP_DWG_ID\n";
			sf += "AND PD.DWS_ID NOT IN (80,20,0)\n";
			sf += "AND EQP.MUR > 0;\n";

			cmd = ConnexionManager.PlmMain.GetCommand(sf);

			// The query takes no parameters and covers every drawing in the database.
			return ConnexionManager.PlmMain.GetReader(cmd);
		}

		/// <summary>
		/// Builds, without running it, a command listing the drawings of any of the given
		/// contracts, with part, model, height and status columns.
		/// </summary>
		public static DbCommand GetCommandDrawingForContract(
			int[] comId,
			// If not set, will use the default cnx
			ConnectionMsSql cnxObject = null)
		{
			// Without an explicit connection the main PLM connection is used, both to build the
			// command and to add its parameter.
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			var f = "SELECT DWG_ID, COM_NUM,FAS.FAS_NAM AS NOM_DOSSIER, DWG_NAM AS COM_NAM,PRT_DSG AS PRT_DSG0_COM,EMK.EMK_NAM, PRT_PAS AS COM_PAS,\n";
			f += " PRT_THI AS COM_THI,PRT_MAT AS COM_MAT,PRT_TO1 AS COM_TO1,PDH.HEIGHT AS COM_HEIGHT,PDH.THICKNESS AS COM_THICKNESS,DWS_NAM,DWG_UDF_01,DWG_UDF_02,DWG_UDF_03\n";
			f += "FROM PLM_DRAWING\n";
			// The inner joins repeat a drawing once per equipment row and drop drawings that have
			// no equipment or no embedded model, while height and status are optional left joins.
			f += "INNER JOIN PLM_EQUIPMENT ON PLM_DRAWING.DWG_ID = PLM_EQUIPMENT.EQP_DWG_ID\n";
			f += "LEFT JOIN PLM_DRAWING_HEIGHT PDH ON PDH.ID = PLM_DRAWING.DWH_ID\n";
			f += "LEFT JOIN PLM_DWGSTATUS ON PLM_DRAWING.DWS_ID = PLM_DWGSTATUS.DWS_ID\n";
			f += "INNER JOIN PLM_EMBDMODEL EMK ON PLM_DRAWING.EMK_ID = EMK.EMK_ID\n";
			// When Param.DrawingStatus is on, only drawings with status 20 or 60 are listed.
			if (ValvoNia.Base.Param.DrawingStatus)
			{
				f += " WHERE PLM_DRAWING.DWS_ID IN ( " + 20.ToString() + ", " + 60.ToString() + ")\n";
			}
			// The keyword depends on whether the status clause was written: with the flag off the
			// text reads "WHERE PLM_DRAWING.COM_ID IN (...)", with it on "... IN (20, 60) AND
			// PLM_DRAWING.COM_ID IN (...)".
			f += (ValvoNia.Base.Param.DrawingStatus ? " AND" : " WHERE") + " PLM_DRAWING.COM_ID IN (SELECT * FROM @comId)\n";
			var cmd = cnxObject.GetCommand(f);
			// The id array goes in as a list parameter that the SQL reads as a table through
			// SELECT * FROM @comId.
			cnxObject.AddIntListParameter(cmd, "@comId", comId);
			return cmd;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Met à jour les flag des dessins document\
		/// </summary>
		/// <param name="idList">id des dessins concernés</param>
		/// <returns></returns>
		public static System.Data.Common.DbCommand GetCommandToUpdateDocFlag(List<int> idList /*total reload plm par equ. Ne doit être appeler que de BuildProjectList*/)
		{
			System.Data.Common.DbCommand cmd = null;
			var s = "";
			s += "UPDATE DWG_DOCUMENT" + System.Environment.NewLine;
			// Each HAS_ column is set to 'TRUE' or 'FALSE' from the summed EQU_QTY of the rows in
			// its linked table whose reference id equals the document's DWG_REF_ID, a sum of zero
			// or less giving 'FALSE'. The inner select evaluates this for every document and then
			// picks the row with the same DWG_ID.
			s += "SET HAS_DWC = (SELECT HAS_DWC FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_DWC_EQU where DWC_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_DWC  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_NST = (SELECT HAS_NST FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_NESTINGSTUDY_EQU where NST_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_NST  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_NSR = (SELECT HAS_NSR FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_NESTINGRESULT_EQU where NSR_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_NSR  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_CNC = (SELECT HAS_CNC FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_CNCINSTRUCTION_EQU where CNC_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_CNC  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_RPS = (SELECT HAS_RPS FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_REPORTSHEET_EQU where RPS_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_RPS  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_VPN = (SELECT HAS_VPN FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_PRESS_FOLD_EQU where VPN_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_VPN  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_MP = (SELECT HAS_MP FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_ACCOUNTINGITEM_EQU where ACC_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_MP  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)," + System.Environment.NewLine;
			s += "HAS_MP1 = (SELECT HAS_MP1 FROM (SELECT DWG_ID, CASE WHEN ((select sum(EQU_QTY) from PLM_MP_NOINSTRUCTION_EQU where MPN_DWG_REF_ID =DWG_REF_ID)<=0) THEN 'FALSE' ELSE 'TRUE' END AS HAS_MP1  FROM DWG_DOCUMENT) AS NEW_MODEL WHERE NEW_MODEL.DWG_ID = DWG_DOCUMENT.DWG_ID)" + System.Environment.NewLine;
			// Only documents whose DWG_ID is in the supplied id list are updated.
			s += "WHERE DWG_DOCUMENT.DWG_ID IN (SELECT * FROM @EQPREFIDTABLE)" + System.Environment.NewLine;
			try
			{
				var sqlFinal = ConnexionManager.Default.GetCommand(s);
				// A null idList makes ToArray throw, which is caught below, logged and turned into
				// null.
				ConnexionManager.PlmMain.AddIntListParameter(sqlFinal, "@EQPREFIDTABLE", idList.ToArray());
				return sqlFinal;
			}
			catch (Exception ex_err)
			{
				// On any error the failure is logged under the name GetSqlToUpdateDocFlag and null
				// is returned, so callers must check the command before running it.
				Log.WriteLog(ex_err, "GetSqlToUpdateDocFlag", "", false);
				return null;
			}
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Retourne la requette Sql pour récupérer la Table de toutes les étudesdessins modèles(Plm_Equipement . EQP_ID) pour un client (Plm_Company) donné
		/// </summary>
		/// <param name="comId"></param>
		/// <param name="emptyListIfNoComId"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static System.Data.Common.DbCommand GetCommandByProjectId(int cpyId, int comId, bool emptyListIfNoComId = false, int fasId = -1, int jobId = -1/*total reload plm par equ. Ne doit être appelée que de  SudlerListPlm*/, ConnectionFlavorBase cnxObject = null)
		{
			// Without an explicit connection the main PLM connection builds the command;
			// parameters are always added through ConnexionManager.PlmMain.
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			string s = "";
			// With a positive cpyId the whole query is wrapped once more as EQP and joined to
			// PLM_COMPANY, and that wrapper is closed further down.
			if (cpyId > 0)
			{
				s += "select * from (" + System.Environment.NewLine;
			}
			// The inner select becomes the derived table named dummy, which the later date filter
			// applies to.
			s += "   select * from (" + System.Environment.NewLine;
			// The job columns come before the first drawing column. That drawing column starts
			// with a comma when they are present, so this branch must stay in front of it.
			if (jobId > 0)
			{
				s += "      select max(pjb.JOB_NUM) as JOB_NUM,max(pjb.JOB_NAM) as JOB_NAM,max(pjb.JOB_ID) as JOB_ID,max(pmm.COM_JOB_ID) as PRT_PRJ_ID,max(pmm2.COM_NAM) as PRJ_NAM" + System.Environment.NewLine;
			}
			s += (jobId > 0 ? "		     ," : "      select ") + "max(pdr.DWG_ID) as EQP_DWG_ID" + System.Environment.NewLine;
			s += "		     ,max(pdr.PASSE_TO_USER) as PRT_CLIENT" + System.Environment.NewLine;
			s += "		     ,max(pdr.TYPE_OF_DANGER) as TYPE_OF_DANGER" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_STD) as DWG_STD" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_NAM) as EQP_NAM" + System.Environment.NewLine;
			s += "		     ,max(pdr_row.DWR_NAM) as DWR_NAM" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_TRI_CODE) as DWG_TRI_CODE" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_DSG) as EQP_DSG" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_THI) as EQP_THI" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_PRF) as EQP_PRF" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWS_ID) as PDS_ID" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_MAT) as EQP_MAT" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_ANG) as EQP_ANG" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_INC) as EQP_INC" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_COS) as EQP_COS_NAM" + System.Environment.NewLine;
			s += "		     ,max(pdr.COL) as EQP_COL" + System.Environment.NewLine;
			s += "		     ,max(pdr.GAL) as EQP_GAL" + System.Environment.NewLine;
			s += "		     ,max(pdr.ZON) as EQP_ZNE" + System.Environment.NewLine;
			s += "		     ,max(pdr.UDF_01) as EQP_UDF_01" + System.Environment.NewLine;
			s += "		     ,max(pdr.PRT_QTY) as EQP_QTE" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_DWD_ID) as EQP_DWD_ID" + System.Environment.NewLine;
			s += "		     ,max(pmm.COM_ID) as EQP_COM_ID" + System.Environment.NewLine;
			s += "		     ,max(pmm.COM_NAM) as COM_NAME" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_PRODUCTION_DATE) as PRTDATE" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWS_DELIVERY_DATE) as DWS_DELIVERY_DATE" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_DATECREATION) as DWG_DATECREATION" + System.Environment.NewLine;
			s += "		     ,max(pmm.COM_NUM) as COM_NUM" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_COS_CFG) as COS_CFG" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_PLN) as PRT_POS" + System.Environment.NewLine;
			s += "		     ,max(pdr.UDF_02) as EQP_UDF_02" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_NB_SHEET) as EQP_NBR_TLE" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_TLE) as PRT_REP" + System.Environment.NewLine;
			// MAX does not accept a bit column in SQL Server, so the flag is widened to int for
			// the aggregate and turned back into bit.
			s += "           ,convert(bit,max(CONVERT(INT, pdr.DWG_PRODUCTION_START))) AS DWG_PRODUCTION_START" + System.Environment.NewLine;
			s += "           ,max(pdr.DWG_FAS_NUM) as EQP_FAB_NUM" + System.Environment.NewLine;
			// AND binds tighter than OR here: the file label is built from the path when
			// PRT_FAS_DES is NULL, or when it is empty and a path exists. For C:\a\b\file.dwg the
			// length is 15 and the last backslash is 9th from the end; 15 - 9 = 6 is above 5, so
			// the text from position 8 gives "...file.dwg".
			s += "		     ,max(case when pdr.PRT_FAS_DES IS NULL OR pdr.PRT_FAS_DES = '' AND pdr.DWG_SRC_PATH is not null then " + System.Environment.NewLine;
			s += "				case when LEN(pdr.DWG_SRC_PATH) - charindex('\\',REVERSE(pdr.DWG_SRC_PATH))>5" + System.Environment.NewLine;
			s += "				then '...' + SUBSTRING( pdr.DWG_SRC_PATH, CHARINDEX('\\',REVERSE(pdr.DWG_SRC_PATH))-1, LEN(pdr.DWG_SRC_PATH))" + System.Environment.NewLine;
			s += "				else '...' + pdr.DWG_SRC_PATH end" + System.Environment.NewLine;
			s += "                else pdr.PRT_FAS_DES" + System.Environment.NewLine;
			s += "			 end) as EQP_NST_FIL" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_FAS_DSG) as EQP_DSG_FIL" + System.Environment.NewLine;
			s += "		     ,max(pdr.UDF_03) as EQP_UDF_03" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWG_QTY) as EQP_QTY_DWG" + System.Environment.NewLine;
			s += "		     ,max(pdr.DWH_ID) as EQP_HEIGHT" + System.Environment.NewLine;
			// HEIGHT is taken without an aggregate, which is why it also appears in the GROUP BY.
			s += "         ,phe.HEIGHT as EQP_HEIGHTS" + System.Environment.NewLine;
			s += "         ,max(pdr.DWG_DSG_FIL) as EQP_DSG_FIL0" + System.Environment.NewLine;
			s += "         ,max(pdr.REV) as EQP_REV" + System.Environment.NewLine;
			s += "         ,max(pdr.EMK_ID) as EMK_ID" + System.Environment.NewLine;
			s += "         ,max(pdr.DWS_DELIVERY_NET_DATE) as DWS_DELIVERY_NET_DATE" + System.Environment.NewLine;
			s += "         ,max(pdr.DWS_DELIVERY_DXF_DATE) as DWS_DELIVERY_DXF_DATE" + System.Environment.NewLine;
			s += "         ,max(pdr.DWS_DELIVERY_PDF_DATE) as DWS_DELIVERY_PDF_DATE" + System.Environment.NewLine;
			s += "         ,max(pdr.DWS2_ID) as DWS2_ID" + System.Environment.NewLine;
			s += "         ,max(pdr.PPR_NAM) as STAMP_NAME" + System.Environment.NewLine;
			s += "         ,max(pdr.PRT_TPL_ID) as TPL_ID" + System.Environment.NewLine;
			s += "         ,max(pdr.DWR_ID) as DWR_ID" + System.Environment.NewLine;
			s += "         ,max(pdr.DWG_ENG_DATE) as EQP_ENG_DATE" + System.Environment.NewLine;
			s += "         ,max(pdr.DWG_DATE_HOUR) as DWG_DATE_HOUR" + System.Environment.NewLine;
			// DWG_PATH is the drawing's PDF_FILE when it is set; otherwise it joins, with commas,
			// the distinct post-treatment names of the drawing whose Status is not 'OB', and STUFF
			// strips the leading comma of that list.
			s += "         , (SELECT CASE WHEN drw.PDF_FILE is null or drw.PDF_FILE = '' THEN STUFF((SELECT DISTINCT ', '  + reg.OST_NAM "
					+ "FROM POST_TREATMENT pst2 "
					+ "INNER JOIN POST_TREATMENTREGISTER reg ON pst2.OST_ID = reg.OST_ID "
					+ "WHERE pst2.DWG_ID = pdr.DWG_ID " +
					"AND Status <> 'OB' FOR XML PATH('')), 1, 1, '') ELSE drw.PDF_FILE END " +
					"FROM PLM_DRAWING drw " +
					"where drw.DWG_ID = pdr.DWG_ID ) as DWG_PATH" + System.Environment.NewLine;
			s += "		     from PLM_DRAWING pdr" + System.Environment.NewLine;
			s += "		     left join PLM_JOB pjb on pjb.JOB_ID = pdr.JOB_ID" + System.Environment.NewLine;
			s += "             left JOIN PLM_DRAWING_ROW pdr_row ON pdr_row.DWR_ID = pdr.DWR_ID " + System.Environment.NewLine;
			// The company join is inner, so drawings whose COM_ID has no company row are dropped,
			// while the job, row, parent company and height joins are optional.
			s += "		     inner join PLM_COMPANY pmm on pmm.COM_ID = pdr.COM_ID" + System.Environment.NewLine;
			s += "		     left join PLM_COMPANY pmm2 on pmm2.COM_ID = pmm.COM_JOB_ID" + System.Environment.NewLine;
			s += "		     left join PLM_DRAWING_HEIGHT phe on phe.ID = pdr.DWH_ID" + System.Environment.NewLine;
			// The fabrication-assembly join is only written when fasId is positive, because only
			// that case filters on pfd.FAB_ID.
			if (fasId > 0)
			{
				s += "  left join PLM_FABRICATIONASSEMBLY_DRAWING pfd on pfd.DWG_ID = pdr.DWG_ID" + System.Environment.NewLine;
			}
			// Drawings whose danger type has the label 'Simple (Externe)' are always left out.
			s += "   where TYPE_OF_DANGER not in (" + System.Environment.NewLine;
			s += "		select TYD_ID" + System.Environment.NewLine;
			s += "		from PLM_TYPE_OF_DANGER" + System.Environment.NewLine;
			s += "		where TYD_LBL in ('Simple (Externe)')" + System.Environment.NewLine;
			s += "	)" + System.Environment.NewLine;
			// The project filter matches drawings of the company itself or of any company whose
			// COM_JOB_ID points to it.
			if (fasId <= 0)
			{
				s = s + "and (pmm.COM_ID = @comId  or pmm.COM_JOB_ID = @comId #NFASID#)" + System.Environment.NewLine;
			}
			else
			{
				var t = "";
				s = s + t + "and pfd.FAB_ID = @fasId and (pmm.COM_ID = @comId  or pmm.COM_JOB_ID = @comId )" + System.Environment.NewLine;
			}
			// A positive jobId further restricts the list to drawings of that job, and the job
			// columns were added to the select for the same case.
			if (jobId > 0)
			{
				s = s + "and pdr.JOB_ID = @jobId " + System.Environment.NewLine;
			}
			// Grouping by drawing and height gives one row per drawing, which is why every other
			// column goes through max().
			s += "		     group by pdr.DWG_ID, phe.HEIGHT" + System.Environment.NewLine;
			// The constant 1=1 lets the date condition below always start with "and" when the
			// query is not wrapped.
			s += "		) dummy where 1=1" + System.Environment.NewLine;
			if (cpyId > 0)
			{
				s += "		) EQP " + System.Environment.NewLine;
				s += "        inner join PLM_COMPANY CPY on (CPY.COM_ID = EQP.EQP_COM_ID)" + System.Environment.NewLine;
				s += "   where (" + System.Environment.NewLine;
			}
			// With the company wrapper the delivery-date test opens the bracketed OR group;
			// otherwise it is added to the dummy filter with "and".
			s += (cpyId > 0 ? "		" : "		and ") + "DWS_DELIVERY_DATE between @startDt and @endDt " + System.Environment.NewLine;
			if (cpyId > 0)
			{
				//'Add the taken into the company or job company (the father)
				s += "   or ( @cpyId in (CPY.COM_ID, CPY.COM_JOB_ID) )" + System.Environment.NewLine;
				s += "   )" + System.Environment.NewLine;
			}
			bool dr;
			// dr is false only when comId is not positive and emptyListIfNoComId is set, for
			// example comId 0 with the flag on.
			if (comId <= 0 & emptyListIfNoComId)
			{
				dr = false;
			}
			else
			{
				dr = true;
			}
			if (!dr)
			{
				// The always-false "1 = -1" keeps the columns of the query but returns no rows.
				s = s + " and 1 = -1 " + System.Environment.NewLine;
			}
			//Return the Sql command
			var cmd = cnxObject.GetCommand(s);
			// @cpyId is added on every call, whatever the value of cpyId, while the parameters
			// below are added only when their value is positive.
			ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
			// @comId is added when comId is positive or when emptyListIfNoComId is set.
			if (comId > 0 | emptyListIfNoComId)
			{
				ConnexionManager.PlmMain.AddIntParameter(cmd, "@comId", comId);
			}
			if (fasId > 0)
			{
				// @fasId is bound only when the fabrication-assembly filter was written into the
				// text, so the text and the parameters agree.
				ConnexionManager.PlmMain.AddIntParameter(cmd, "@fasId", fasId);
			}
			if (jobId > 0)
			{
				ConnexionManager.PlmMain.AddIntParameter(cmd, "@jobId", jobId);
			}
			// The command is returned without being run; the caller executes it and supplies
			// anything else it needs.
			return cmd;
		}
	}

	//---------------------------------------------------------------------------------------------------------------
}
