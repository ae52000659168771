/*
 * Loads Project_Address rows, joined to their Project_Address_Link company links, into
 * Project_Address_Table instances and writes them back. Each load stores its data adapter in one
 * shared static field, and Save passes that adapter to SaveTable. A save therefore goes through
 * whichever query ran last, across all callers. The query methods use the main connection when
 * none is passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Address;

namespace NormeLin.Base.Project_Address
{
	public static class Project_Address_Factory
	{
		/// <summary>
		/// Shared by every load and save and replaced by each query, so a table loaded earlier is
		/// saved with the adapter of any later query.
		/// </summary>
		private static DbDataAdapter mAdapter;

		public static Project_Address_Table GetAll()
		{
			return new Project_Address_Table(ConnexionManager.PlmMain.GetSPAll("Project_Address_GetAll", ref mAdapter));
		}

		public static Project_Address_Table GetByComId(int comId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable dataTable = null;
			string text = "";
			// The inner join returns only addresses linked to comId, sorted by CAD_DES. L.CpyId
			// supplies the CpyId column that the table's key needs alongside CadId.
			text = text + "SELECT A.CadId, A.CAD_NAM, A.CAD_DES, A.CAD_CT1, A.CAD_CT2, A.sys_Opi, A.sys_DateCrea, A.sys_DateModif, A.sys_Stamp, L.CpyId" + Environment.NewLine;
			text = text + "FROM Project_Address A" + Environment.NewLine;
			text = text + "INNER JOIN Project_Address_Link L ON (L.CadId = A.CadId)" + Environment.NewLine;
			text = text + "WHERE L.CpyId = @CpyId" + Environment.NewLine;
			text = text + "ORDER BY A.CAD_DES" + Environment.NewLine;
			DbCommand selectCommand = cnxObject.GetCommand(text);
			cnxObject.AddParameter(selectCommand, "@CpyId", System.Data.DbType.Int32, comId);
			Project_Address_Factory.mAdapter = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref dataTable);
			return new Project_Address_Table(dataTable);
		}

		public static Project_Address_Table GetByComIds(IEnumerable<int> comIds, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable dataTable = null;
			string text = "";
			text = text + "SELECT A.CadId, A.CAD_NAM, A.CAD_DES, A.CAD_CT1, A.CAD_CT2, A.sys_Opi, A.sys_DateCrea, A.sys_DateModif, A.sys_Stamp, L.CpyId" + Environment.NewLine;
			text = text + "FROM Project_Address A" + Environment.NewLine;
			text = text + "INNER JOIN Project_Address_Link L ON (L.CadId = A.CadId)" + Environment.NewLine;
			text = text + "WHERE L.CpyId IN (" + Environment.NewLine;
			text = text + "SELECT * FROM @Ids)" + Environment.NewLine;
			text = text + "ORDER BY A.CAD_DES" + Environment.NewLine;
			DbCommand selectCommand = cnxObject.GetCommand(text);
			// The ids go in as one list parameter that the query reads as a table, so the SQL text
			// is the same for any number of ids. An address linked to two listed companies comes
			// back once per link.
			cnxObject.AddIntListParameter(selectCommand, "@Ids", comIds);
			Project_Address_Factory.mAdapter = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref dataTable);
			return new Project_Address_Table(dataTable);
		}

		public static Project_Address_Table GetAddressViewByComId(IEnumerable<int> comIds, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable dataTable = null;
			string text = "";
			text = text + "SELECT L.CpyId CpyId, A.CadId CadId, A.CAD_NAM, A.CAD_DES, A.CAD_CT1, A.CAD_CT2, A.sys_Opi, A.sys_DateCrea, A.sys_DateModif, A.sys_Stamp" + Environment.NewLine;
			text = text + "FROM Project_Address A" + Environment.NewLine;
			// The company filter sits inside the LEFT JOIN condition, so every address is
			// returned, and those linked to none of the ids have a null CpyId.
			text = text + "LEFT JOIN Project_Address_Link L ON (L.CadId = A.CadId AND L.CpyId IN (" + Environment.NewLine;
			text = text + "SELECT * FROM @Ids))" + Environment.NewLine;
			text = text + "ORDER BY A.CAD_DES" + Environment.NewLine;
			DbCommand selectCommand = cnxObject.GetCommand(text);
			cnxObject.AddIntListParameter(selectCommand, "@Ids", comIds);
			Project_Address_Factory.mAdapter = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref dataTable);
			return new Project_Address_Table(dataTable);
		}

		public static string sRequeteComAddresses(int comId, bool isSubcontractor)
		{
			// First tries matching CAD_CT2 against Project_Type titles of the translated Company
			// type for this service id. A COUNT(*) query checks for any matching address, and this
			// condition is returned only if at least one exists.
			string text = "CAD_CT2 IN (SELECT Title FROM Project_Type WHERE TypCod = '" + Traduction.TradWord("Company") + "' AND Service = " + comId.ToString() + ")";
			if (isSubcontractor)
			{
				text = text + " OR 1=0" + Environment.NewLine;
			}
			string text2 = "SELECT COUNT(*) FROM Project_Address WHERE (" + text + ")";
			if (ConnexionManager.PlmMain.GetCommand(text2).ExecuteScalar().ToInt32(0) > 0)
			{
				return text;
			}
			// Fallback when nothing matched: CAD_CT2 must equal the translated word immediately
			// followed by the current company ID, e.g. translation "X" and ID 7 give CAD_CT2 =
			// 'X7'.
			text = string.Format("CAD_CT2 = '{0}'{1}", Traduction.TradWord("Company"), CurrentCompany.ID);
			if (isSubcontractor)
			{
				text = text + " OR 1=0" + Environment.NewLine;
			}
			return text;
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("Project_Address");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("Project_Address");
		}

		public static void Save(Project_Address_Table tblCustomer)
		{
			ConnexionManager.PlmMain.SaveTable(Project_Address_Factory.mAdapter, tblCustomer);
		}
	}
}
