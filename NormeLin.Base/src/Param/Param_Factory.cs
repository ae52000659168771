/*
 * Builds SQL text against the parameter views, binds values through a connection helper, and
 * returns either a DbDataReader or a Param_Table wrapping a filled table. Most queries go through
 * ConnexionManager.PlmMain. GetParams alone accepts another connection, and that connection must
 * be a ConnectionMsSqlBase. Every table-returning method either assigns the static _adapter field
 * or passes it by ref, so all of these calls share that one field. Reader-returning methods hand
 * the reader back unread.
 */
namespace NormeLin.Base.Param {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Linq;
	using NormeLin.Base;

	public static partial class Param_Factory {
		/// <summary>
		/// Shared by every caller. Each table query stores or passes its adapter here, so the field
		/// holds the adapter from the latest such call and replaces the earlier one.
		/// </summary>
		static DbDataAdapter _adapter = null;

		#region 1. New lib
		/// <sumary>
		/// Get all element categories
		/// </sumary>
		public static DbDataReader GetCategorie() {
			// Only rows with Enable = 1 count, and DISTINCT makes each category appear once
			// however many parameters carry it.
			var oCmd = ConnexionManager.PlmMain.GetCommand("SELECT DISTINCT Category FROM [PlmWorker].[dbo].[Param] WHERE Enable = 1");

			return ConnexionManager.PlmMain.GetReader(oCmd);
		}

		/// <summary>
		/// Retourne une list de parameter filter les categories et les parameters hors compagny retornes 
		/// </summary>
		/// <returns></returns>
		public static DbDataReader GetParamByCategorieCompany(string sCateg, string sCompany) {
			DbCommand oCmd = null;
			string req = @"SELECT * FROM ParameterValueView
					WHERE Category = @Category";
			// The newline separates "@Category" from the appended "AND". Without it the text would
			// read "@CategoryAND" and the query would not parse.
			req += Environment.NewLine;

			// The same @CompanyNumber value is used for both bounds. A row matches when the value
			// lies within CompanyFrom..CompanyTo inclusive.
			req += @"AND CompanyFrom <= @CompanyNumber AND CompanyTo >= @CompanyNumber";

			oCmd = ConnexionManager.PlmMain.GetCommand(req);

			ConnexionManager.PlmMain.AddParameter(oCmd, "Category", System.Data.DbType.String, sCateg);
			ConnexionManager.PlmMain.AddParameter(oCmd, "CompanyNumber", System.Data.DbType.String, sCompany);

			return ConnexionManager.PlmMain.GetReader(oCmd); ;
		}
		#endregion

		#region param methods
		/// <summary>
		/// Simplified method of extracting the choices of a parameter
		/// </summary>
		/// <param name="paramName"></param>
		/// <returns></returns>
		public static DbDataReader GetReaderEnumForParam(string paramName) {
			DbCommand oCmd = null;
			string req = @"SELECT * FROM  ParameterEnumView 
					WHERE ParameterChoice = @ParameterChoice";
			req += Environment.NewLine;

			oCmd = ConnexionManager.PlmMain.GetCommand(req);

			// The reader returns every row of ParameterEnumView whose ParameterChoice equals
			// paramName.
			ConnexionManager.PlmMain.AddParameter(oCmd, "ParameterChoice", System.Data.DbType.String, paramName);

			return ConnexionManager.PlmMain.GetReader(oCmd);
		}

		/// <summary>
		/// Get a param by parameter name
		/// </summary>
		/// <param name="parameterName"></param>
		/// <returns></returns>
		public static Param_Table GetByParameterName(string parameterName) {

			string req = String.Empty;
			DbCommand cmd = null;
			SP_DataTable dataTable = null;

			req = @"SELECT * FROM [ParamItemView] ";
			req += System.Environment.NewLine;
			req += @"WHERE ParameterName = @ParameterName ";
			req += System.Environment.NewLine;

			cmd = ConnexionManager.PlmMain.GetCommand(req);
			ConnexionManager.PlmMain.AddParameter(cmd, "ParameterName", System.Data.DbType.String, parameterName);

			// dataTable starts null and is filled through the ref argument. The adapter handed
			// back replaces the one in _adapter.
			_adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);

			return new Param_Table(dataTable);

		}

		/// <summary>
		/// Retourne une table des parametres pour un panel metier
		/// Il n'est pas possible de melanger compagnies et mots clefs
		///	pour simplifier la reponse a la requete
		/// </summary>
		/// <param name="iCompany"></param>
		/// <param name="sParam"></param>
		/// <returns></returns>
		public static Param_Table GetParam(int iCompany, string sParam) {


			string req = String.Empty;
			DbCommand cmd = null;
			SP_DataTable dataTable = null;

			req = @"SELECT * FROM  [ParamItemView] ";
			req += System.Environment.NewLine;
			// A NULL bound counts as open. With CompanyFrom NULL and CompanyTo 10, company 3
			// matches and company 12 does not.
			req += @"WHERE ( CompanyFrom is NULL OR CompanyFrom <= @idCompany) AND ( CompanyTo is NULL OR CompanyTo >= @idCompany) ";
			req += System.Environment.NewLine;
			req += @"AND Param_Name = @Param_Name";
			req += System.Environment.NewLine;

			cmd = ConnexionManager.PlmMain.GetCommand(req);
			ConnexionManager.PlmMain.AddParameter(cmd, "idCompany", System.Data.DbType.Int32, iCompany);
			ConnexionManager.PlmMain.AddParameter(cmd, "Param_Name", System.Data.DbType.String, sParam);

			_adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);

			return new Param_Table(dataTable);

		}

		///<sumary>
		///Get parameters catalog fonctions according to the company and user settings <sumary>
		public static Param_Table GetParam(int iCompany, string[] sParams) {


			string req = String.Empty;
			DbCommand cmd = null;
			SP_DataTable dataTable = null;
			int i = 0;
			req = @"SELECT * FROM [ParamItemView]";
			req += System.Environment.NewLine;
			req += @"WHERE ( CompanyFrom is NULL OR CompanyFrom <= @idCompany) AND ( CompanyTo is NULL OR CompanyTo >= @idCompany)";
			req += System.Environment.NewLine;

			// With an empty array no AND clause is added, so every param in the company range is
			// returned.
			if(sParams.Length > 0) {
				req += @"AND (";

				// Each name gets its own numbered placeholder. For {"A","B"} the text becomes "AND
				// (Param_Name=@Param_Name0 OR", then "Param_Name=@Param_Name1", then ")".
				while(i < sParams.Length) {
					req += "Param_Name=@Param_Name" + i;
					if(i < sParams.Length - 1) {
						req += @" OR ";
					}
					req += System.Environment.NewLine;
					i++;
				}
				req += @")";
				req += System.Environment.NewLine;
			}
			cmd = ConnexionManager.PlmMain.GetCommand(req);
			ConnexionManager.PlmMain.AddParameter(cmd, "idCompany", System.Data.DbType.Int32, iCompany);
			// The numbers here must match those written in the text loop. Both run from 0 to
			// Length-1, so every placeholder gets a value.
			for(int j = 0; j < sParams.Length; j++) {
				ConnexionManager.PlmMain.AddParameter(cmd, "Param_Name" + j, System.Data.DbType.String, sParams[j]);
			}

			//super important pour que le datable soit correctement construit
			_adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);

			return new Param_Table(dataTable);

		}

		/// <summary>
		/// Filter params by cpy id and/or param name
		/// </summary>
		/// <param name="cpyIds"></param>
		/// <param name="paramNames"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static Param_Table GetParams(IEnumerable<int> cpyIds, IEnumerable<string> paramNames = null, ConnectionFlavorBase cnxObject = null) {
			if(cnxObject == null) {
				cnxObject = ConnexionManager.PlmMain;
			}

			// Names filter the result only when the list is non-null and non-empty. An empty list
			// behaves like null.
			var isFilteringByName = paramNames != null && paramNames.Any();

			string req = String.Empty;
			DbCommand cmd = null;
			SP_DataTable dataTable = null;

			req = @"SELECT * FROM [ParamItemView] ";
			req += System.Environment.NewLine;
			req += @"WHERE ( ";
			req += System.Environment.NewLine;
			// The NULL-bounds test sits inside the EXISTS subquery. A row with both bounds NULL
			// therefore matches only if @cpyIds has at least one row, and an empty id list returns
			// nothing. A row with just one NULL bound fails the range test, because comparison
			// with NULL is unknown.
			req += @"Exists (SELECT * from @cpyIds WHERE ( [CompanyFrom] <= Item AND [CompanyTo] >= Item)";
			req += System.Environment.NewLine;
			req += @"OR ([CompanyFrom] is NULL AND [CompanyTo] is NULL)";
			req += System.Environment.NewLine;
			req += @") )";
			req += System.Environment.NewLine;

			if(isFilteringByName) {
				req += @"AND [ParameterName] IN (SELECT Item FROM @paramNames)";
				req += System.Environment.NewLine;
			}

			cmd = cnxObject.GetCommand(req);
			if(cnxObject is ConnectionMsSqlBase) {
				// The HashSet drops duplicate ids before they are sent as the list parameter. A
				// null cpyIds throws here.
				var cpyIdHash = new HashSet<int>(cpyIds);

				(cnxObject as ConnectionMsSqlBase).AddIdListParameter(cmd, cpyIdHash, "@cpyIds");

				if(isFilteringByName) {
					(cnxObject as ConnectionMsSqlBase).AddStringListParameter(cmd, "@paramNames", paramNames);
				}
			} else {
				// This is reached after the command is built but before any query runs.
				throw new ArgumentOutOfRangeException("CnxObject or one of its descendant is expected to be type of ConnectionMsSqlBase");
			}

			_adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);

			return new Param_Table(dataTable);

		}

		/// <summary>
		/// Get all params from the app
		/// </summary>
		/// <returns></returns>
		public static Param_Table GetAll() {
			var req = "SELECT * FROM [ParamView]";


			// There is no filter. _adapter is passed by ref so GetSPAll can replace it.
			var spTable = ConnexionManager.PlmMain.GetSPAll(req, ref _adapter);

			return new Param_Table(spTable);
		}

		/// <summary>
		/// Returns the module's 'param' items whose IntelId is not listed for the user in
		/// ParamNoIntelIdView. Unless userSP is true, a UNION adds back the listed items whose
		/// NoIntelOrder equals the user's highest order. For example, if the user has entries at
		/// orders 1 and 3, only the order-3 items come back. UNION also removes duplicate rows
		/// between the two halves.
		/// </summary>
		public static Param_Table GetParamVisibleForUser(int usrId, int moduleId, bool userSP = false) {

			string req = String.Empty;
			DbCommand cmd = null;
			SP_DataTable dataTable = null;


			req = @"SELECT * FROM ParamIdItemView ";
			req += System.Environment.NewLine;
			req += @"WHERE IntelId Not in (SELECT NoIntelId FROM ParamNoIntelIdView";
			req += System.Environment.NewLine;
			req += @"WHERE NoIntelType = 'User' AND NoIntelIdForItem = @idUser";
			req += System.Environment.NewLine;
			req += @")AND ItemType = 'param' AND ItemModuleId = @idModule";
			req += System.Environment.NewLine;
			// When userSP is true, only the first half runs, so every item listed for the user
			// stays excluded.
			if(!userSP) {
				req += @"Union";
				req += System.Environment.NewLine;
				req += @"SELECT * FROM ParamIdItemView ";
				req += System.Environment.NewLine;
				req += @"WHERE IntelId in (SELECT NoIntelId FROM ParamNoIntelIdView";
				req += System.Environment.NewLine;
				req += @"WHERE NoIntelType = 'User' AND NoIntelIdForItem = @idUser AND NoIntelOrder in ";
				req += System.Environment.NewLine;
				req += @"(SELECT max(NoIntelOrder) FROM ParamNoIntelIdView";
				req += System.Environment.NewLine;
				req += @"WHERE NoIntelType = 'User' AND NoIntelIdForItem = @idUser)";
				req += System.Environment.NewLine;
				req += @")AND ItemType = 'param' AND ItemModuleId = @idModule";
				req += System.Environment.NewLine;
			}


			cmd = ConnexionManager.PlmMain.GetCommand(req);
			// @idUser appears up to three times in the text but is bound once. Every use receives
			// usrId.
			ConnexionManager.PlmMain.AddParameter(cmd, "idModule", System.Data.DbType.Int32, moduleId);
			ConnexionManager.PlmMain.AddParameter(cmd, "idUser", System.Data.DbType.Int32, usrId);

			_adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);

			return new Param_Table(dataTable);

		}


		/// <summary>
		/// Get params dont ald pas etre visible pour la company passée en param
		///désact/sactivation de params (different de configuration public/private)
		/// </summary>
		/// <param name="cpyId"></param>
		/// <returns></returns>
		public static Param_Table GetParamNotVisibleByCompany(int cpyId) {
			// Lists only entries of type 'Company' for the given company id. User entries are
			// handled by GetParamVisibleForUser.
			var req = @"SELECT * FROM ParamNoIntelIdView
								WHERE NoIntelType = 'Company'
								AND NoIntelIdForItem = @idCompany";


			// The parameter name and value are passed as a pair, and _adapter goes by ref so the
			// call can replace it.
			return new Param_Table(ConnexionManager.PlmMain.GetSP(ref _adapter, req
																	, "idCompany", cpyId));
		}
		#endregion
	}
}
