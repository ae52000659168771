/*
 * Builds SQL text and database commands for fabrication groups, and loads them into GrpFab_Table
 * objects through ConnexionManager.PlmMain. Some methods return query strings or unexecuted
 * commands, so the caller runs them. The others fill a table and store the data adapter they used
 * in the static field dA. Save writes a table back through that stored adapter, so it depends on
 * which load method ran last. GetDataSetGrpFab joins a given fabrication-group table with its
 * detail, tool and prefix tables for one company.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using NormeLin.Base;

using NormeLin.Base.Tooling;
using NormeLin.Plm.GrpFabPrefix;
using NormeLin.Plm.GrpDet;
using NormeLin.Plm.GrpTool;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Plm.GrpFab
{
	/// <summary>
	/// Factory object
	/// </summary>
	public static class GrpFab_Factory
	{
		/// <summary>
		/// Adapter from the most recent GetAll, GetById, GetForCompany, GetForCompany_OrderByNam or
		/// GetByNam call. Save uses it, so a save targets whatever that last load selected. Because
		/// the field is static, every caller in the process shares and overwrites the same adapter.
		/// </summary>
		private static DbDataAdapter dA;

		/// <summary>Query to select the fabrication groups of a company</summary>
		public static string sRequeteGrpFabForCompany(int iIdCompany)
		{
			// The id is concatenated straight into the text; for example 7 gives "SELECT * FROM
			// GrpFab_View WHERE CPY_ID = 7".
			return "SELECT * FROM GrpFab_View WHERE CPY_ID = " + iIdCompany.ToString();
		}

		/// <summary>Query to select the fabrication groups of a company, flagged when used in a profile</summary>
		public static string sRequeteGrpFabForCompanyAndProfile(int cpyId, int prfId)
		{
			// Placeholder {0} receives prfId and {1} receives cpyId, the reverse of the parameter
			// order. With cpyId 5 and prfId 9 the text filters PRF_ID = 9 and CPY_ID = 5.
			// IsUsedInProfile is 1 when a checked GrpFabPrf_View row of that profile points at the
			// group.
			return string.Format(
				""
				+ "SELECT	*" + Environment.NewLine
				+ "	,	IIF	(" + Environment.NewLine
				+ "			EXISTS" + Environment.NewLine
				+ "				(" + Environment.NewLine
				+ "				SELECT" + Environment.NewLine
				+ "					*" + Environment.NewLine
				+ "				FROM" + Environment.NewLine
				+ "					GrpFabPrf_View" + Environment.NewLine
				+ "				WHERE" + Environment.NewLine
				+ "					PRF_ID	=	{0}" + Environment.NewLine
				+ "				AND" + Environment.NewLine
				+ "					GFP_IS_CHK		=		1" + Environment.NewLine
				+ "				AND	" + Environment.NewLine
				+ "					GFP_GRP_FAB_ID	=	GRP_FAB_ID" + Environment.NewLine
				+ "				)" + Environment.NewLine
				+ "			,1" + Environment.NewLine
				+ "			,0" + Environment.NewLine
				+ "			) AS IsUsedInProfile" + Environment.NewLine
				+ "FROM" + Environment.NewLine
				+ "	GrpFab_View" + Environment.NewLine
				+ "WHERE " + Environment.NewLine
				+ "	CPY_ID = {1}" + Environment.NewLine
				, prfId
				, cpyId
			);
		}

		/// <summary>Query to select the fabrication groups of a company, flagged when used by the given parts</summary>
		public static string sRequeteGrpFabForPartMultiModif(int iIdCompany, params int[] pceIds)
		{
			// Every {0} receives the part ids joined with ", ", so {12, 34} becomes "IN (12, 34)"
			// in each sub-query; at least one id is needed for a valid IN list. IsUsed flags
			// groups referenced by the parts' plates and IsUsed_PRO groups held as a profile
			// value. IsUsedBothMask is 1 when either of those is 1. Rows are limited to company
			// {1} and ordered by GRP_NAM.
			return string.Format(
				""
				+ "DECLARE @IsProf		AS BIT" + Environment.NewLine
				+ "	,	@IsPart		AS BIT" + Environment.NewLine
				+ "	,	@IsUndefine	AS BIT" + Environment.NewLine
				+ "" + Environment.NewLine
				+ "SELECT " + Environment.NewLine
				+ "	@IsProf		=	IsProfile" + Environment.NewLine
				+ "		," + Environment.NewLine
				+ "	@IsPart		=	IsPart" + Environment.NewLine
				+ "		," + Environment.NewLine
				+ "	@IsUndefine	=	IsUndefine" + Environment.NewLine
				+ "		" + Environment.NewLine
				+ "	FROM " + Environment.NewLine
				+ "	(" + Environment.NewLine
				+ "		SELECT" + Environment.NewLine
				+ "			CASE WHEN EXISTS (SELECT G.GRP_FNR_ID FROM GrpFab_View G WHERE G.GRP_FINITION = 1 AND G.GRP_FAB_ID = GRP_FAB_ID) THEN 1 ELSE 0 END AS IsProfile" + Environment.NewLine
				+ "			,CASE WHEN EXISTS (SELECT G.PLT_GRP_FAB_ID FROM Plate_View G WHERE G.PLT_GRP_FAB_ID = GRP_FAB_ID AND G.PLT_PCE_ID IN ({0})) THEN 1 ELSE 0 END AS IsPart" + Environment.NewLine
				+ "			,CASE WHEN EXISTS (SELECT PCE_ID FROM PieceAssembly_View G WHERE G.PCE_PCE_GRP_FAB_ID = GRP_FAB_ID AND G.PCE_ID IN ({0})) THEN 1 ELSE 0 END AS IsUndefine" + Environment.NewLine
				+ "		FROM" + Environment.NewLine
				+ "			GrpFab_View" + Environment.NewLine
				+ "	) AS CheckIfUsed" + Environment.NewLine
				+ "" + Environment.NewLine
				+ "" + Environment.NewLine
				+ "SELECT " + Environment.NewLine
				+ "*" + Environment.NewLine
				+ "	,CAST(IIF(SpIdVar.C = GRP_FAB_ID, 1, 0) AS BIT) AS IsUsed -- Masque plaque" + Environment.NewLine
				+ "	,CAST(IIF(ParamPce.PRO_DATA = GRP_FAB_ID, 1, 0) AS BIT) AS IsUsed_PRO -- parametre profile piece" + Environment.NewLine
				+ "	,IIF	(IIF(SpIdVar.C = GRP_FAB_ID, 1, 0) = 1 OR IIF(ParamPce.PRO_DATA = GRP_FAB_ID, 1, 0) = 1, 1, 0) AS IsUsedBothMask" + Environment.NewLine
				+ "	,IIF(ParamPceProf.PRO_DATA = '0', 1, 0) AS IsNotUsed_PRO -- parametre profile piece" + Environment.NewLine
				+ "	" + Environment.NewLine
				+ "	,IIF" + Environment.NewLine
				+ "		(" + Environment.NewLine
				+ "		EXISTS" + Environment.NewLine
				+ "			(" + Environment.NewLine
				+ "			SELECT G.CPY_ID FROM ObjectBindings E" + Environment.NewLine
				+ "					" + Environment.NewLine
				+ "			LEFT JOIN Piece_View G ON G.PCE_ID = E.OBI_OBJECTKEY " + Environment.NewLine
				+ "			WHERE G.CPY_ID = FI.CPY_ID AND E.OBI_OBJECTDEST = FI.FIN_ID AND E.OBI_OBJECTTYPE = 34" + Environment.NewLine
				+ "			GROUP BY G.CPY_ID" + Environment.NewLine
				+ "			)" + Environment.NewLine
				+ "			,1" + Environment.NewLine
				+ "			,0" + Environment.NewLine
				+ "			) AS IsUsedFinition" + Environment.NewLine
				+ "" + Environment.NewLine
				+ "FROM" + Environment.NewLine
			    + "GrpFab_View G" + Environment.NewLine
			    + "LEFT JOIN Finition_View FI ON FI.FIN_ID = G.GRP_FNR_ID" + Environment.NewLine
			    + "LEFT JOIN" + Environment.NewLine
				+ "(SELECT DISTINCT PLT2.PLT_GRP_FAB_ID FROM Plate_View PLT2 WHERE PLT2.PLT_PCE_ID IN ({0})) AS SpIdVar" + Environment.NewLine
				+ "ON GRP_FAB_ID = SpIdVar.PLT_GRP_FAB_ID" + Environment.NewLine
				+ "" + Environment.NewLine
				+ "LEFT JOIN"  + Environment.NewLine
				+ "	(SELECT DISTINCT PRO.PRO_DATA FROM Profil_View PRO WHERE PRO.PRO_PCE_ID IN ({0})) AS ParamPce" + Environment.NewLine
				+ "	ON GRP_FAB_ID = ParamPce.PRO_DATA" + Environment.NewLine
				+ "" + Environment.NewLine
				+ "LEFT JOIN" + Environment.NewLine
				+ "	(SELECT DISTINCT PRO2.PRO_NAM, PRO2.PRO_DATA FROM Profil_View PRO2 WHERE PRO2.PRO_PCE_ID IN ({0})) AS ParamPceProf" + Environment.NewLine
				+ "	ON  ParamPceProf.PRO_NAM LIKE PRO_PAR_NAME + '%' + PRO_SUFFIX " + Environment.NewLine
				+ "" + Environment.NewLine
				+ "		WHERE G.CPY_ID = {1} " + Environment.NewLine
				+ "ORDER BY" + Environment.NewLine
				+ "	GRP_NAM" + Environment.NewLine
				+ ""
				, string.Join(", ", pceIds)
				, iIdCompany
			);
		}

		/// <summary>Loads all Grp Fab.</summary>
		public static GrpFab_Table GetAll()
		{
			// The ref argument replaces dA with the adapter used for this load.
			SP_DataTable sp = ConnexionManager.PlmMain.GetSPAll(GrpFab_Const.TABLE_NAME, ref dA);
			return new GrpFab_Table(sp);
		}

		/// <summary>Loads a Grp Fab according with primary key.</summary>
		public static GrpFab_Table GetById(int iIdGrpFab)
		{
			// Selects through the view procedure constant, binding iIdGrpFab to the primary-key
			// parameter name.
			SP_DataTable sp = ConnexionManager.PlmMain.GetSPById(GrpFab_Const.SP_SELECT_VIEW, GrpFab_Const.PK_COLUMN_NAME, iIdGrpFab, ref dA);
			return new GrpFab_Table(sp);
		}
		/// <summary>Permet de récupérer tous les groupe de fabriaction d'une compagnie</summary>
		/// <returns>un tableau groupe de fabrication</returns>
		public static GrpFab_Table GetForCompany(int CPY_ID)
		{
			// Uses the company procedure with CPY_ID bound to the company parameter, and replaces
			// dA like the other loaders.
			SP_DataTable sp = ConnexionManager.PlmMain.GetSPById(GrpFab_Const.SP_SELECT_BYCPY, GrpFab_Const.SP_PRM_CPY_ID, CPY_ID, ref dA);
			return new GrpFab_Table(sp);
		}
		/// <summary>Permet de récupérer les groupes de fabrications par nom</summary>
		/// <param name="GRP_NAM">Nom du groupe de fabrication à chercher</param>
		/// <returns>Un tableau contenant que le groupe de fabrication cherché</returns>
		public static GrpFab_Table GetByNam(string GRP_NAM)
		{
			DbCommand cmd;

			try
			{
				// The query text comes from the project resources; only the name is bound, as a
				// string parameter.
				cmd = ConnexionManager.PlmMain.GetCommand(Properties.Resources.sqlRequeteGrpFabByName);
				ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_GRP_NAM, DbType.String, GRP_NAM);
				SP_DataTable sp = null;
				// The helper fills sp through the ref argument and returns the adapter, which
				// becomes the one Save uses.
				dA = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sp);
				return new GrpFab_Table(sp);
			}
			catch (SqlException ex)
			{
				// Only SqlException is wrapped; other exceptions reach the caller unchanged.
				throw new SP_SQLDatabaseException(ex);
			}

		}
		/// <summary>Permet de récupérer les groupes de fabrications d'une compagnie ordonné par nom</summary>
		/// <param name="CPY_ID">Identifiant de la company pour laquelle il faut retourner les noms de groupes</param>
		/// <returns>Un tableau de groupes de fabrications</returns>
		public static GrpFab_Table GetForCompany_OrderByNam(int CPY_ID)
		{
			DbCommand cmd;

			try
			{
				// Same pattern as GetByNam(string), but with the ordered resource query and an
				// Int32 company parameter.
				cmd = ConnexionManager.PlmMain.GetCommand(Properties.Resources.sqlRequeteGrpFabOrderby);
				ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_CPY_ID, DbType.Int32, CPY_ID);
				SP_DataTable sp = null;
				dA = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sp);
				return new GrpFab_Table(sp);
			}
			catch (SqlException ex)
			{
				// As in GetByNam(string), only SQL errors are converted to
				// SP_SQLDatabaseException.
				throw new SP_SQLDatabaseException(ex);
			}
		}
		/// <summary>Permet de récupérer les groupes de fabrications d'une compagnie ordonné par nom</summary>
		/// <param name="CPY_ID">Identifiant de la company pour laquelle il faut retourner les noms de groupes</param>
		/// <param name="GRP_NAM">début du nom du groupe à chercher</param>
		/// <returns>Un tableau contenant les groupes de fabrication cherchés</returns>
		public static GrpFab_Table GetByNam(int CPY_ID, string GRP_NAM)
		{
			DbCommand cmd;
			try
			{
				// Prefix match: with GRP_NAM "AB" the LIKE pattern is "AB%", so "AB" and "ABC"
				// match but "XAB" does not. Both values are bound as parameters rather than
				// concatenated.
				string simpleSqlConnString = "SELECT * FROM GrpFab_View WHERE CPY_ID=@CPY_ID AND GRP_NAM LIKE @GRP_NAM + '%' ORDER BY GRP_NAM;" + Environment.NewLine;
				cmd = ConnexionManager.PlmMain.GetCommand(simpleSqlConnString);
				ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_GRP_NAM, DbType.String, GRP_NAM);
				ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_CPY_ID, DbType.Int32, CPY_ID);
				SP_DataTable sp = null;
				dA = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sp);
				return new GrpFab_Table(sp);
			}
			catch (Exception ex)
			{
				// Unlike the other loaders, this overload catches every exception, logs it and
				// returns null, so callers must check for null.
				Log.WriteLog(ex, "Error GrpFab_Factory.GetByNam select client", "", false);
				return null;
			}
		}
		/// <summary>Get the data set for a grpfab</summary>   
		public static DataSet GetDataSetGrpFab(DataTable GrpFabTable, int iIdCompany)

		{
			// The caller's table must not already belong to another DataSet, or Tables.Add throws.
			DataSet ds = new DataSet();

			// Add order fixes the indexes used below: 0 is the given table, 1 details, 2 tools, 3
			// prefixes.
			ds.Tables.Add(GrpFabTable);
			ds.Tables.Add(GrpDet_Factory.DataTableAllGrpDetForCompany(iIdCompany));
			ds.Tables.Add((DataTable)GrpTool_Factory.DataTableAllGrpToolForCompany(iIdCompany));
			ds.Tables.Add(GrpFabPrefix_Factory.DataTableAllGrpPrefixForCompany(iIdCompany));

			// Each relation links GRP_ID of table 0 to GRP_ID of a child table by index, so every
			// table needs a GRP_ID column and reordering the Add calls changes which table each
			// relation targets.
			ds.Relations.Add("GrpFab_GrpFabPrefix", ds.Tables[0].Columns["GRP_ID"], ds.Tables[1].Columns["GRP_ID"]);
			ds.Relations.Add("GrpFab_GrpFabDet", ds.Tables[0].Columns["GRP_ID"], ds.Tables[2].Columns["GRP_ID"]);
			ds.Relations.Add("GrpFab_GrpFabTool", ds.Tables[0].Columns["GRP_ID"], ds.Tables[3].Columns["GRP_ID"]);


			return ds;
		}


		/// <summary>Get a reader for a grpfab</summary>
		public static DbDataReader GetReaderGrpFab(int iIdCompany)
		{
			// The reader is returned open; the caller owns it and must close or dispose it.
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(Properties.Resources.sqlGetReaderGrpFab);
			ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_CPY_ID, DbType.Int32, iIdCompany);
			return ConnexionManager.PlmMain.GetReader(cmd);
		}

		public static DataTable GetCuttingWorkstation()
		{
			try
			{
				// Each cut tooling value is quoted and comma-joined, so a list {"A", "B"} yields
				// WKS_TYPE IN ('A', 'B').
				string simpleSqlConnString = "SELECT * FROM Workstation WHERE WKS_TYPE IN ('" + string.Join("', '", Tooling_Table.CutToolingList) + "');";
				SP_DataTable sp = null;
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(simpleSqlConnString);
				// The returned adapter is discarded here, so this query leaves dA unchanged and
				// its table is not saved through Save.
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sp, false);
				return sp;
			}
			catch (Exception ex)
			{
				// The error is logged and execution falls through to the final return null.
				Log.WriteLog(ex, "Error GrpFabVM_Factory.GetCuttingWorkstation", "", false);
			}

			return null;
		}

		public static DbCommand UpdateAllWsGrpFabForCompany(int cpyId)
		{
			// The resource supplies the procedure name, and the command is returned without being
			// executed.
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(Properties.Resources.sqlRequeteUpdateAllWsGrpFabForCompany);
			ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_CPY_ID, DbType.Int32, cpyId);
			cmd.CommandType = CommandType.StoredProcedure;
			// The update stamp uses Const.UPDDTE and CurrentUser.ID, bound as the date and user
			// parameters.
			ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_UPD_DTE, DbType.DateTime, Const.UPDDTE, DataRowVersion.Default);
			ConnexionManager.PlmMain.AddParameter(cmd, GrpFab_Const.SP_PRM_UPD_WHO, DbType.Int32, CurrentUser.ID);
			return cmd;
		}

		/// <summary>
		/// Builds one T-SQL batch that is returned unexecuted, so the caller runs the command and
		/// disposes it.
		/// </summary>
		public static DbCommand GetCommandGrpFabUseInProject(int[] comIds, ConnectionMsSql cnxObject = null)
		{
			// Without an explicit connection object, the main PLM connection builds the command.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			DbCommand cmd = null;
			string cmdTxt = string.Empty;
			cmdTxt += "-- Get all grpfab where 'User' a piece qui contient une plate et autre profil qui a pour valeur de valeur de parametre 'Masque Plaque' comIds" + Environment.NewLine;
			cmdTxt += "DECLARE @MaskUserParamForCom TABLE" + Environment.NewLine;
			cmdTxt += "(" + Environment.NewLine;
			cmdTxt += "	GRP_FAB_ID INT" + Environment.NewLine;
			cmdTxt += ")" + Environment.NewLine;
			cmdTxt += "" + Environment.NewLine;
			cmdTxt += "DECLARE @FilterProject TABLE" + Environment.NewLine;
			cmdTxt += "(" + Environment.NewLine;
			cmdTxt += "	PRJ_ID INT" + Environment.NewLine;
			cmdTxt += ")" + Environment.NewLine;
			cmdTxt += "" + Environment.NewLine;
			// @FilterProject keeps the projects whose PRJ_IMP_ID is among comIds; both inserts
			// below join on it.
			cmdTxt += "INSERT INTO @FilterProject (PRJ_ID) " + Environment.NewLine;
			cmdTxt += "SELECT " + Environment.NewLine;
			cmdTxt += "	PROJECT.PRJ_ID " + Environment.NewLine;
			cmdTxt += "FROM PROJECT " + Environment.NewLine;
			cmdTxt += "WHERE PROJECT.PRJ_IMP_ID IN(@param_ComIds) " + Environment.NewLine;
			cmdTxt += "--" + Environment.NewLine;
			cmdTxt += "" + Environment.NewLine;
			// Collects plate group ids of top-level pieces (PCE_PCE_ID = 0) in those projects that
			// have a profile parameter named "User…" with data '2'.
			cmdTxt += "INSERT INTO @MaskUserParamForCom (GRP_FAB_ID) " + Environment.NewLine;
			cmdTxt += "SELECT " + Environment.NewLine;
			cmdTxt += "	Plate_View.PLT_GRP_FAB_ID " + Environment.NewLine;
			cmdTxt += "FROM Piece_View " + Environment.NewLine;
			cmdTxt += "INNER JOIN @FilterProject ON [@FilterProject].PRJ_ID = Piece_View.PCE_PRJ_ID" + Environment.NewLine;
			cmdTxt += "INNER JOIN Plate_View ON Plate_View.PLT_PCE_ID = PIECE_VIEW.PCE_ID " + Environment.NewLine;
			cmdTxt += "INNER JOIN Profil_View ON Profil_View.PRO_PCE_ID = Piece_View.PCE_ID " + Environment.NewLine;
			cmdTxt += "WHERE PCE_PCE_ID = 0 " + Environment.NewLine;
			cmdTxt += "AND PRO_NAM LIKE 'User%' " + Environment.NewLine;
			cmdTxt += "AND PRO_DATA = '2'" + Environment.NewLine;
			cmdTxt += "-- by com --" + Environment.NewLine;
			cmdTxt += "-- / Get all grpfab where 'User' a piece qui contient une plate et autre profil qui a pour valeur de valeur de parametre 'Masque Plaque' comIds" + Environment.NewLine;

			cmdTxt += "" + Environment.NewLine;
			cmdTxt += "" + Environment.NewLine;

			cmdTxt += "-- Get all grpfab where '#User' a piece qui ne contient pas de plate et autre profil qui a pour valeur de valeur de parametre 'Masque Plaque' comIds" + Environment.NewLine;
			cmdTxt += "DECLARE @MaskHashtagUserParamForCom TABLE" + Environment.NewLine;
			cmdTxt += "(" + Environment.NewLine;
			cmdTxt += "	GRP_FAB_ID INT" + Environment.NewLine;
			cmdTxt += ")" + Environment.NewLine;
			cmdTxt += "" + Environment.NewLine;

			// The plate join here is LEFT, so pieces named "#user…" count even without a plate,
			// and the group id comes from the piece itself.
			cmdTxt += "INSERT INTO @MaskHashtagUserParamForCom (GRP_FAB_ID) " + Environment.NewLine;
			cmdTxt += "SELECT " + Environment.NewLine;
			cmdTxt += "	Piece_View.PCE_PCE_GRP_FAB_ID " + Environment.NewLine;
			cmdTxt += "FROM Piece_View " + Environment.NewLine;
			cmdTxt += "INNER JOIN @FilterProject ON [@FilterProject].PRJ_ID = Piece_View.PCE_PRJ_ID" + Environment.NewLine;
			cmdTxt += "INNER JOIN Profil_View ON Profil_View.PRO_PCE_ID = Piece_View.PCE_ID " + Environment.NewLine;
			cmdTxt += "LEFT JOIN Plate_View ON Plate_View.PLT_PCE_ID = PIECE_VIEW.PCE_ID " + Environment.NewLine;
			cmdTxt += "WHERE PCE_PCE_ID = 0 " + Environment.NewLine;
			cmdTxt += "	AND PCE_NAM LIKE '#user%' " + Environment.NewLine;
			cmdTxt += "	AND PRO_NAM LIKE 'User%' " + Environment.NewLine;
			cmdTxt += "	AND PRO_DATA = '2'" + Environment.NewLine;
			cmdTxt += "	-- by com --" + Environment.NewLine;
			cmdTxt += "-- / Get all grpfab where '#User' a piece qui ne contient pas de plate et autre profil qui a pour valeur de valeur de parametre 'Masque Plaque' comIds" + Environment.NewLine;
			cmdTxt += "-- by com --" + Environment.NewLine;

			cmdTxt += "" + Environment.NewLine;
			cmdTxt += "" + Environment.NewLine;

			//requete avec tous les groupe de fabrications have parametre usinage dans commessure (uniquement groupe coupe)
			cmdTxt += DbqGrp_Fab.SELECT_ALL_GRP_FAB + Environment.NewLine;
			cmdTxt += DbqGrp_Fab.JOIN_COUNT_GRP_FAB_IN_MACHINING + Environment.NewLine;
			cmdTxt += DbqGrp_Fab.WHERE_CPY_ID + Environment.NewLine;
			cmd = cnxObject.GetCommand(cmdTxt);
			// comIds are bound as a list parameter named @param_ComIds, which the project filter's
			// IN clause references.
			cnxObject.AddIntListParameter(cmd, "@param_ComIds", comIds);

			return cmd;
		}
		/// <summary>Save the table to database.</summary>
		public static void Save(GrpFab_Table tblGrpFab)
		{
			// Writes changes through the adapter from the latest load in this class, so tblGrpFab
			// should come from that same load.
			ConnexionManager.PlmMain.SaveTable(dA, tblGrpFab);
		}
	}
}
