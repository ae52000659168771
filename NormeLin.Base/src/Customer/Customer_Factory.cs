/*
 * Reads, counts, deletes and saves CLIENT_TRANSPORTEUR rows through ConnexionManager.PlmMain, and
 * wraps every loaded SP_DataTable in a Customer_Table. Some loaders pass a table name to PlmMain
 * helpers. Others build SQL text line by line, using Environment.NewLine, parameters, and int
 * values concatenated into the text. Most loaders overwrite the static dataAdapter that Save
 * writes through, so a Save has to follow the load that produced its table, with no other load in
 * between. On failure, GetByNam, GetByCpyId, GetByComId and GetReaderAll return null, while the
 * other methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using ValvoNia.Base.Enums;
using NormeLin.Base.Enums;

namespace NormeLin.Base.Customer
{
	/// <summary>
	/// Static data access for CLIENT_TRANSPORTEUR rows; several loaders store their data adapter in
	/// dataAdapter so that Save can write changes back through it.
	/// </summary>
	public static class Customer_Factory
	{
		/// <summary>
		/// Loads every CLIENT_TRANSPORTEUR row through GetSPAll, which also replaces dataAdapter
		/// for a later Save.
		/// </summary>
		public static Customer_Table GetAll()
		{
			return new Customer_Table(ConnexionManager.PlmMain.GetSPAll("CLIENT_TRANSPORTEUR", ref Customer_Factory.dataAdapter));
		}

		/// <summary>
		/// Returns one row per customer together with one of its linked addresses. The address data
		/// comes from V_MFT_VAL_BASE, reached through MFT_LNK and CLI_MFT_LNK.
		/// </summary>
		public static Customer_Table GetAllWithFirstAddress(int cliId = -1, bool withCityName = false)
		{
			string text = string.Empty;
			text = text + "SELECT" + Environment.NewLine;
			text = text + "CLI.CLI_ID," + Environment.NewLine;
			text = text + "CLI.CLI_COD," + Environment.NewLine;
			text = text + "CLI.CLI_NAM CLI_NAM," + Environment.NewLine;
			text = text + "case when (MFT_VAL.MFT_VAL_ADR_1 IS NULL OR MFT_VAL.MFT_VAL_ADR_1 = '') AND (MFT_VAL.MFT_VAL_ADR_2 IS NULL OR MFT_VAL.MFT_VAL_ADR_2 = '') AND (MFT_VAL.MFT_VAL_ADR_3 IS NULL OR MFT_VAL.MFT_VAL_ADR_3 = '') AND (MFT_VAL.MFT_VAL_ADR_4 IS NULL OR MFT_VAL.MFT_VAL_ADR_4 = '') then MFT_VAL.MFT_VAL_ADR_5 else case when (MFT_VAL.MFT_VAL_ADR_1 IS NULL OR MFT_VAL.MFT_VAL_ADR_1 = '') AND (MFT_VAL.MFT_VAL_ADR_2 IS NULL OR MFT_VAL.MFT_VAL_ADR_2 = '') AND (MFT_VAL.MFT_VAL_ADR_3 IS NULL OR MFT_VAL.MFT_VAL_ADR_3 = '') then MFT_VAL.MFT_VAL_ADR_4 else case when (MFT_VAL.MFT_VAL_ADR_1 IS NULL OR MFT_VAL.MFT_VAL_ADR_1 = '') AND (MFT_VAL.MFT_VAL_ADR_2 IS NULL OR MFT_VAL.MFT_VAL_ADR_2 = '') then MFT_VAL.MFT_VAL_ADR_3 else case when (MFT_VAL.MFT_VAL_ADR_1 IS NULL OR MFT_VAL.MFT_VAL_ADR_1 = '') then MFT_VAL.MFT_VAL_ADR_2 else MFT_VAL.MFT_VAL_ADR_1 end end end end as Mft_Val_Adr," + Environment.NewLine;
			text = text + "MFT_VAL.MFT_POST_VAL Mft_Post_Val," + Environment.NewLine;
			text = text + "MFT_VAL.MFT_LONG_VAL Mft_Long_Val," + Environment.NewLine;
			text = text + "MFT_VAL.MFT_LAT_VAL Mft_Lat_Val," + Environment.NewLine;
			text = text + "MFT_VAL.MFT_VAL_STD Mft_Val_Std," + Environment.NewLine;
			// The Mft_Ct_Nam column exists in the result only when withCityName is true, so
			// callers that read it must pass true.
			if (withCityName)
			{
				text = text + "MFT_VAL.MFT_CT_NAM Mft_Ct_Nam," + Environment.NewLine;
			}
			text = text + "MFT_VAL.MFT_CT_CODE Mft_Ct_Code," + Environment.NewLine;
			text = text + "MFT_VAL.MFT_COU Mft_Cou," + Environment.NewLine;
			// NULLIF turns '' into NULL, so a line that is NULL or empty yields ''. The {0}
			// placeholder puts Environment.NewLine into the SQL text itself, outside any string
			// literal.
			text = text + string.Format("case when NULLIF(MFT_VAL.MFT_VAL_ADR_1,'') is null then '' else MFT_VAL.MFT_VAL_ADR_1{0} end as Mft_Val_Adr_1,", Environment.NewLine);
			text = text + string.Format("case when NULLIF(MFT_VAL.MFT_VAL_ADR_2,'') is null then '' else case when (MFT_VAL.MFT_VAL_ADR_1 is null OR MFT_VAL.MFT_VAL_ADR_1 = '') then MFT_VAL.MFT_VAL_ADR_2{0} else {0}+MFT_VAL.MFT_VAL_ADR_2 end end as Mft_Val_Adr_2,", Environment.NewLine);
			text = text + string.Format("case when NULLIF(MFT_VAL.MFT_VAL_ADR_3,'') is null then '' else case when NULLIF(MFT_VAL.MFT_VAL_ADR_1,'') is null AND NULLIF(MFT_VAL.MFT_VAL_ADR_2,'') is null then MFT_VAL.MFT_VAL_ADR_3{0} else {0}+MFT_VAL.MFT_VAL_ADR_3 end end as Mft_Val_Adr_3,", Environment.NewLine);
			text = text + string.Format("case when NULLIF(MFT_VAL.MFT_VAL_ADR_4,'') is null then '' else case when NULLIF(MFT_VAL.MFT_VAL_ADR_1,'') is null AND NULLIF(MFT_VAL.MFT_VAL_ADR_2,'') is null AND NULLIF(MFT_VAL.MFT_VAL_ADR_3,'') is null then MFT_VAL.MFT_VAL_ADR_4{0} else {0}+MFT_VAL.MFT_VAL_ADR_4 end end as Mft_Val_Adr_4,", Environment.NewLine);
			text = text + string.Format("case when NULLIF(MFT_VAL.MFT_VAL_ADR_5,'') is null then '' else case when NULLIF(MFT_VAL.MFT_VAL_ADR_1,'') is null AND NULLIF(MFT_VAL.MFT_VAL_ADR_2,'') is null AND NULLIF(MFT_VAL.MFT_VAL_ADR_3,'') is null AND NULLIF(MFT_VAL.MFT_VAL_ADR_4,'') is null then MFT_VAL.MFT_VAL_ADR_5{0} else {0}+MFT_VAL.MFT_VAL_ADR_5 end end as Mft_Val_Adr_5,", Environment.NewLine);
			text = text + "CLI_MFT_LNK.CLI_MFT_LNK_NUM Mft_Val_Num," + Environment.NewLine;
			text = text + "CLI_MFT_LNK.CLI_MFT_LNK_LINK Mft_Val_Link" + Environment.NewLine;
			text = text + "FROM [V_CLIENT_TRANSPORTEUR_V2] CLI" + Environment.NewLine;
			// These are INNER JOINs, so a customer with no matching MFT_LNK, address or
			// CLI_MFT_LNK row does not appear in the result at all.
			text = text + "INNER JOIN MFT_LNK ON MFT_LNK.APP_NAM_OBJ = 'Customer' AND MFT_LNK.APP_ID_OBJ = CLI_ID AND MFT_LNK.APP_NAM_MOD = 'PRIM01' AND MFT_LNK.APP_NAM_FID = 'CL_MQP_WH_DES.MFT_ID'" + Environment.NewLine;
			text = text + "INNER JOIN V_MFT_VAL_BASE MFT_VAL ON MFT_VAL.MFT_ID = MFT_LNK.APP_ID_FID" + Environment.NewLine;
			text = text + "INNER JOIN CLI_MFT_LNK ON CLI_MFT_LNK.CLI_MFT_LNK_ID = MFT_LNK.APP_ID_MOD" + Environment.NewLine;
			text += Environment.NewLine;
			text += Environment.NewLine;
			// With the default -1, or with 0, no WHERE clause is added and every customer is
			// loaded. Because cliId is an int, its ToString text goes straight into the SQL.
			if (cliId > 0)
			{
				text = text + "WHERE" + Environment.NewLine;
				text = text + "CLI.CLI_ID = " + cliId.ToString() + Environment.NewLine;
			}
			SP_DataTable sp_DataTable = null;
			// The adapter returned here becomes dataAdapter, so a Save after this call writes
			// through this query.
			Customer_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(text, ref sp_DataTable);
			// CLI_ID is made the primary key so the table can be searched by id; a customer with
			// several address links keeps only its first row.
			HashSet<object> cliIds = new HashSet<object>();
			// ToList takes a snapshot of the rows first, because removing rows from Rows while
			// enumerating it directly would throw. HashSet<object> compares the boxed ids by
			// value, so equal CLI_ID values count as duplicates.
			foreach (DataRow dataRow in sp_DataTable.Rows.Cast<DataRow>().ToList())
			{
				if (!cliIds.Add(dataRow["CLI_ID"]))
				{
					sp_DataTable.Rows.Remove(dataRow);
				}
			}
			// The key is set only after duplicates are removed, because a primary key over
			// repeated CLI_ID values would throw.
			sp_DataTable.PrimaryKey = new DataColumn[]
			{
				sp_DataTable.Columns["CLI_ID"]
			};
			return new Customer_Table(sp_DataTable);
		}

		public static Customer_Table GetAllWithNestingInfo(int cpyId, MefArchiveStatusFilter archiveStatusFilter, List<MefStatusFilter> statusFilter, bool onlyStockError = false)
		{
			string text = string.Empty;
			// The text declares @MTES; @CpyId, referenced below, is passed as a parameter.
			text = text + "DECLARE @MTES AS MODINTERNETTABLETYPE" + Environment.NewLine;
			text += "SELECT";
			// CLI_MEF_NUM takes MASTER_ASS.MEF_ASS_NUM, then MEF.MEF_NUM, and falls back to a
			// fixed literal when both are NULL.
			text = text + Environment.NewLine + "COALESCE(MASTER_ASS.MEF_ASS_NUM, MEF.MEF_NUM, 'NON_RENSEIGNE') CLI_MEF_NUM";
			text = text + Environment.NewLine + ",CLI.CLI_ID";
			text = text + Environment.NewLine + ",CLI.CLI_COD";
			text = text + Environment.NewLine + ",CLI.CLI_NAM";
			text = text + Environment.NewLine + ",CLI.CLI_DES";
			text = text + Environment.NewLine + ",CLI.CLI_LVL";
			text = text + Environment.NewLine + ",CLI.CLI_COD_ERP_1 CLI_COD_ERP";
			// A single -1 entry adds no status condition. The condition text is collected here
			// and appended to the WHERE clause at the end.
			string mefFilter = string.Empty;
			// A list with a single -1 entry can still add a company and archive condition. A list
			// whose first entry is -1 but has more entries, or an empty list, adds nothing. A null
			// list throws on Count.
			if (statusFilter.Count == 1 && (int)statusFilter[0] == -1)
			{
				if (archiveStatusFilter != MefArchiveStatusFilter.Null)
				{
					mefFilter += string.Format(" AND MEF.CPY_ID_MEF = {0} {1} ", cpyId, EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter));
				}
			}
			else if (statusFilter.Count >= 1 && (int)statusFilter[0] != -1)
			{
				List<int> bradavanStatus = new List<int>();
				statusFilter.ForEach(delegate(MefStatusFilter s)
				{
					bradavanStatus.Add((int)s);
				});
				mefFilter += string.Format(" AND MEF.CPY_ID_MEF = {0} AND MEF.MEF_STA IN ({1}) ", cpyId, string.Join(",", bradavanStatus));
			}
			text += Environment.NewLine;
			text = text + "FROM [V_CLIENT_TRANSPORTEUR_V3] CLI" + Environment.NewLine;
			// When bPreAssemblage is on, a derived table aliased MEF is left-joined. It takes MEF
			// rows of company @CpyId linked through MEF_LNK as 'MefEntry' and matches them to
			// CLI_ID through APP_ID_OBJ. APP_ID_OBJ is the 'MefEntry' module id for 'Customer'
			// objects, and MEF_CREATED_BY when the link id is 0.
			if (ValvoNia.Base.Param.bPreAssemblage)
			{
				text = text + "LEFT OUTER JOIN" + Environment.NewLine;
				text = text + "(" + Environment.NewLine;
				text = text + "	SELECT APP_NAM_OBJ, CPY_ID_MEF, CASE WHEN APP_NAM_OBJ = 'Customer' THEN APP_ID_OBJ ELSE CASE WHEN APP_ID_LNK = 0 THEN MEF_CREATED_BY END END APP_ID_OBJ, " + Environment.NewLine;
				text = text + "	 APP_NAM_LNK, APP_ID_LNK, APP_NAM_MOD, APP_ID_MOD, MEF_NUM, MEF_STA, MEF_ID_POR" + Environment.NewLine;
				text = text + "	FROM" + Environment.NewLine;
				text = text + "	(" + Environment.NewLine;
				text = text + "		SELECT APP_NAM_OBJ, A.CPY_ID_MEF, CASE WHEN APP_NAM_MOD = 'MefEntry' THEN APP_ID_MOD END APP_ID_OBJ," + Environment.NewLine;
				text = text + "		CASE WHEN APP_NAM_MOD = 'MefEntry' THEN APP_NAM_MOD END APP_NAM_MOD, @CpyId APP_ID_LNK, 'Company' APP_NAM_LNK, CASE WHEN APP_NAM_MOD = 'MefEntry' THEN APP_ID_MOD END APP_ID_MOD, A.MEF_NUM, A.MEF_STA, A.MEF_ID_POR, A.MEF_CREATED_BY" + Environment.NewLine;
				text = text + "		FROM" + Environment.NewLine;
				text = text + "		(" + Environment.NewLine;
				text = text + "			SELECT APP_NAM_OBJ, CPY_ID_MEF, APP_ID_OBJ, APP_NAM_MOD, CPY_ID_MEF APP_ID_LNK, 'Company' APP_NAM_LNK, APP_ID_MOD, MEF_NUM, MEF_STA_MEF MEF_STA, MEF_ID MEF_ID_POR, MEF_CREATED_BY FROM MEF" + Environment.NewLine;
				text = text + "			INNER JOIN MEF_LNK ON MEF_LNK.APP_ID_MOD = MEF.MEF_ID AND MEF_LNK.APP_NAM_MOD = 'MefEntry'" + Environment.NewLine;
				text = text + "			WHERE CPY_ID_MEF = @CpyId" + Environment.NewLine;
				text = text + "		) A" + Environment.NewLine;
				text = text + "	) B" + Environment.NewLine;
				text = text + "	WHERE 1=1" + Environment.NewLine;
				text = text + ") MEF ON CLI.CLI_ID = MEF.APP_ID_OBJ" + Environment.NewLine;
				// With onlyStockError set, this join no longer restricts MEF to @CpyId. A non-Null
				// archive filter still adds that restriction in the next block.
				if (!onlyStockError)
				{
					text = text + "AND MEF.CPY_ID_MEF = @CpyId" + Environment.NewLine;
				}
				if (archiveStatusFilter != MefArchiveStatusFilter.Null)
				{
					text = text + "AND MEF.CPY_ID_MEF = @CpyId" + Environment.NewLine;
					text = text + EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter) + Environment.NewLine;
				}
			}
			text += Environment.NewLine;
			// MEF_POR_ASS repeats the same derived shape, but links through MEF_LNK.APP_ID_LNK. It
			// also keeps MEF_ID so that it can be joined on MEF.MEF_ID_POR.
			text = text + "LEFT OUTER JOIN" + Environment.NewLine;
			text = text + "(" + Environment.NewLine;
			text = text + "	SELECT APP_NAM_OBJ, CPY_ID_MEF, CASE WHEN APP_NAM_OBJ = 'Customer' THEN APP_ID_OBJ ELSE CASE WHEN APP_ID_LNK = 0 THEN MEF_CREATED_BY END END APP_ID_OBJ, " + Environment.NewLine;
			text = text + "	 APP_NAM_LNK, APP_ID_LNK, APP_NAM_MOD, APP_ID_MOD, MEF_NUM, MEF_STA, MEF_ID_POR, MEF_ID" + Environment.NewLine;
			text = text + "	FROM" + Environment.NewLine;
			text = text + "	(" + Environment.NewLine;
			text = text + "		SELECT APP_NAM_OBJ, A.CPY_ID_MEF, CASE WHEN APP_NAM_MOD = 'MefEntry' THEN APP_ID_MOD END APP_ID_OBJ," + Environment.NewLine;
			text = text + "		CASE WHEN APP_NAM_MOD = 'MefEntry' THEN APP_NAM_MOD END APP_NAM_MOD, @CpyId APP_ID_LNK, 'Company' APP_NAM_LNK, CASE WHEN APP_NAM_MOD = 'MefEntry' THEN APP_ID_MOD END APP_ID_MOD, A.MEF_NUM, A.MEF_STA, A.MEF_ID_POR, A.MEF_ID, A.MEF_CREATED_BY" + Environment.NewLine;
			text = text + "		FROM" + Environment.NewLine;
			text = text + "		(" + Environment.NewLine;
			text = text + "			SELECT APP_NAM_OBJ, CPY_ID_MEF, APP_ID_OBJ, APP_NAM_MOD, CPY_ID_MEF APP_ID_LNK, 'Company' APP_NAM_LNK, APP_ID_MOD, MEF_NUM, MEF_STA_MEF MEF_STA, MEF_ID MEF_ID_POR, MEF_CREATED_BY FROM MEF" + Environment.NewLine;
			text = text + "			INNER JOIN MEF_LNK ON MEF_LNK.APP_NAM_LNK = 'Mef' AND MEF_LNK.APP_NAM_MOD = 'MefEntry' AND MEF_LNK.APP_ID_LNK = MEF.MEF_ID" + Environment.NewLine;
			// onlyStockError drops the company restriction inside this subquery, so links of every
			// company are read.
			if (!onlyStockError)
			{
				text = text + "			WHERE CPY_ID_MEF = @CpyId" + Environment.NewLine;
			}
			text = text + "		) A" + Environment.NewLine;
			text = text + "	) B" + Environment.NewLine;
			text = text + "	WHERE 1=1" + Environment.NewLine;
			text = text + ") MEF_POR_ASS ON MEF_POR_ASS.MEF_ID = MEF.MEF_ID_POR" + Environment.NewLine;
			// When cpyId is greater than 0, the company restriction is also added to this join as
			// a literal, besides the @CpyId parameter.
			if (cpyId > 0)
			{
				text = text + "AND MEF.CPY_ID_MEF = " + cpyId.ToString() + Environment.NewLine;
			}
			if (archiveStatusFilter != MefArchiveStatusFilter.Null)
			{
				text = text + "AND " + EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter) + Environment.NewLine;
			}
			// This pair is an SQL comment with nothing between its markers, so it has no effect on
			// the query.
			text = text + "/* MISC JOIN START */" + Environment.NewLine;
			text = text + "/* MISC JOIN END */" + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "WHERE" + Environment.NewLine;
			// "1=1" lets mefFilter, which begins with " AND", be appended as it is, or be empty.
			text = text + "1=1" + Environment.NewLine;
			text = text + mefFilter + Environment.NewLine;
			SP_DataTable normeLinTable = null;
			// The adapter is not stored in dataAdapter, so Save afterwards uses the adapter left by an
			// earlier loader.
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(cmd, "@CpyId", DbType.Int32, cpyId);
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref normeLinTable);
			return new Customer_Table(normeLinTable);
		}

		/// <summary>
		/// Loads the rows whose CLI_ID equals iIdCustomer through GetSPById and stores that adapter
		/// for Save. An unknown id gives an empty table.
		/// </summary>
		public static Customer_Table GetById(int iIdCustomer)
		{
			return new Customer_Table(ConnexionManager.PlmMain.GetSPById("CLIENT_TRANSPORTEUR", "CLI_ID", iIdCustomer, ref Customer_Factory.dataAdapter, ""));
		}

		/// <summary>
		/// The name is matched exactly through a parameter. Any exception becomes a null result, so
		/// null means failure and an empty table means no match.
		/// </summary>
		public static Customer_Table GetByNam(string CLI_NAM)
		{
			Customer_Table result;
			try
			{
				string text = "SELECT CLI.* FROM [CLIENT_TRANSPORTEUR] CLI WHERE CLI_NAM = @CLI_NAM" + Environment.NewLine;
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(cmd, "CLI_NAM", DbType.String, CLI_NAM);
				SP_DataTable normeLinTable = null;
				Customer_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref normeLinTable);
				result = new Customer_Table(normeLinTable);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Loads the customers with the given CPY_ID from the base table. As in GetByNam, any
		/// failure returns null instead of throwing.
		/// </summary>
		public static Customer_Table GetByCpyId(int cpyId)
		{
			Customer_Table result;
			try
			{
				string text = "SELECT CLI.* FROM [CLIENT_TRANSPORTEUR] CLI " + Environment.NewLine;
				text += "WHERE CPY_ID = @CPY_ID";
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", DbType.Int32, cpyId);
				SP_DataTable normeLinTable = null;
				Customer_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref normeLinTable);
				result = new Customer_Table(normeLinTable);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reads from the V_CLIENT_TRANSPORTEUR_V2 view, not the base table, and filters on
		/// CLI_COM_ID. Failure returns null.
		/// </summary>
		public static Customer_Table GetByComId(int comId)
		{
			Customer_Table result;
			try
			{
				string text = "SELECT CLI.* FROM [V_CLIENT_TRANSPORTEUR_V2] CLI " + Environment.NewLine;
				text += "WHERE CLI.CLI_COM_ID = @CLI_COM_ID";
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(cmd, "CLI_COM_ID", DbType.Int32, comId);
				SP_DataTable normeLinTable = null;
				Customer_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref normeLinTable);
				result = new Customer_Table(normeLinTable);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public static Customer_Table Get4ComIds(HashSet<int> bradavanComIds)
		{
			Customer_Table result;
			try
			{
				string text = "SELECT CLI.* FROM [V_CLIENT_TRANSPORTEUR_V2] CLI " + Environment.NewLine;
				text += "WHERE CLI.CLI_COM_ID IN @CLI_IDS";
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(text);
				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "CLI_IDS", bradavanComIds);
				SP_DataTable normeLinTable = null;
				Customer_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref normeLinTable);
				result = new Customer_Table(normeLinTable);
			}
			catch
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Rows come from the base table, selected by CLI_ID through a subquery on CLI_COM_ID in
		/// the set. So unlike Get4ComIds, the result has the table's own columns rather than the
		/// view's, and exceptions are rethrown.
		/// </summary>
		public static Customer_Table Get4ComIdsWithComId(HashSet<int> bradavanComIds)
		{
			Customer_Table result;
			try
			{
				string text = "SELECT CLI.* FROM [CLIENT_TRANSPORTEUR] CLI " + Environment.NewLine;
				text += "WHERE CLI.CLI_ID IN (SELECT CLI_ID FROM CLIENT_TRANSPORTEUR where CLI_COM_ID in @CLI_COM_IDS)";
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(text);
				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "CLI_COM_IDS", bradavanComIds);
				SP_DataTable normeLinTable = null;
				Customer_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref normeLinTable);
				result = new Customer_Table(normeLinTable);
			}
			catch
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Returns an open reader over every row and does not touch dataAdapter. Closing the reader
		/// is up to the caller. Any exception returns null.
		/// </summary>
		public static DbDataReader GetReaderAll()
		{
			DbDataReader result;
			try
			{
				string text = "SELECT * FROM [CLIENT_TRANSPORTEUR] CLI" + Environment.NewLine;
				result = ConnexionManager.PlmMain.GetCommand(text).ExecuteReader();
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Removes every CLIENT_TRANSPORTEUR row through PlmMain.DeleteAll and leaves dataAdapter
		/// unchanged.
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("CLIENT_TRANSPORTEUR");
		}

		/// <summary>
		/// Returns the row count that PlmMain.GetRowCount reports for the bracketed table name.
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("[CLIENT_TRANSPORTEUR]");
		}

		/// <summary>
		/// The table should come from the loader that last assigned dataAdapter. A load by another
		/// loader in between would make this Save write through that other query's adapter.
		/// </summary>
		public static void Save(Customer_Table tblCustomer)
		{
			// Writes through the adapter held in dataAdapter; if no loader has assigned it yet, the adapter
			// passed is null.
			ConnexionManager.PlmMain.SaveTable(Customer_Factory.dataAdapter, tblCustomer);
		}

		/// <summary>
		/// This one adapter is shared by every caller and thread. Each assigning loader replaces
		/// it, and only the most recent assignment is used by Save.
		/// </summary>
		private static DbDataAdapter dataAdapter;
	}
}
