/*
 * Queries SUPPLIER_TOOL data, mostly through the VSP_SUPPLIER_TOOL view, returns it as
 * Supplier_Tool_Table objects, and deletes or saves that table. Each load that returns a table
 * stores its data adapter in one static field, and Save writes through whichever adapter the
 * latest load left there. GetCommandByTolId only builds a command and does not touch the adapter.
 * No method here catches query failures, so they reach the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Supplier_Tool
{
	public static class Supplier_Tool_Factory
	{
		private static DbDataAdapter _DataAdapter;

		public static Supplier_Tool_Table GetBySupId(int SUP_ID)
		{
			// Filters on the SUPIDGEN column rather than SUP_ID.
			return new Supplier_Tool_Table(ConnexionManager.PlmMain.GetSPById("SUPIDGEN", "SUPPLIER_TOOL", SUP_ID, ref _DataAdapter));
		}

		public static Supplier_Tool_Table GetByTolId(int TOL_ID)
		{
			// Filters on the TOLIDGEN column rather than TOL_ID.
			return new Supplier_Tool_Table(ConnexionManager.PlmMain.GetSPById("TOLIDGEN", "SUPPLIER_TOOL", TOL_ID, ref _DataAdapter));
		}

		/// <summary>
		/// Builds a command without running it. The view with undefined entries is only queried
		/// when addUndefined is true.
		/// </summary>
		public static DbCommand GetCommandByTolId(int tolId, bool addUndefined = false)
		{
			string text = "SELECT *";
			if (addUndefined)
			{
				// The view name goes through Traduction.TradWord before it is placed in the SQL,
				// so the view that is queried is whatever name that lookup returns.
				text = text + " FROM " + Traduction.TradWord("VUSR_SP_SUPPLIER_TOL_WITHUNDEFINED") + " WHERE TOL_ID=:ptTOL_ID" + Environment.NewLine;
			}
			else
			{
				text = text + " FROM VSP_SUPPLIER_TOOL WHERE TOL_ID=:ptTOL_ID" + Environment.NewLine;
			}
			DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddIntParameter(command, "ptTOL_ID", tolId);
			// The caller runs this command, and no adapter is stored for it.
			return command;
		}

		public static Supplier_Tool_Table GetByCpyId(int cpyId)
		{
			SP_DataTable dataTable = null;
			DbCommand command = null;
			string text = "";
			text = text + "SELECT *" + Environment.NewLine;
			text = text + "FROM VSP_SUPPLIER_TOOL" + Environment.NewLine;
			// Matches the companies linked to cpyId, not cpyId itself. For example, if
			// VSP_LINKED_COMPANY has rows with CPYLNK_COMPANYID 5 and CPY_ID 7 and 9, a call with
			// 5 returns tools whose CPY_ID is 7 or 9.
			text = text + "WHERE CPY_ID IN (" + Environment.NewLine;
			text = text + "SELECT CPY_ID" + Environment.NewLine;
			text = text + "FROM VSP_LINKED_COMPANY" + Environment.NewLine;
			text = text + "WHERE CPYLNK_COMPANYID=:pCPYLNK_COMPANYID)" + Environment.NewLine;
			text = text + "ORDER BY TOL_NAM, TOL_ID, CPY_NAM, CPY_ID" + Environment.NewLine;
			command = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(command, "pCPYLNK_COMPANYID", DbType.Int32, cpyId);
			// Replaces the shared adapter, so a later Save writes through this query's adapter.
			_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
			return new Supplier_Tool_Table(dataTable);
		}

		public static Supplier_Tool_Table GetBySupIdAndTolId(int supId, int tolId)
		{
			SP_DataTable dataTable = null;
			DbCommand command = null;
			string text = "";
			text = text + "SELECT" + Environment.NewLine;
			text = text + "*" + Environment.NewLine;
			text = text + "FROM VSP_SUPPLIER_TOOL" + Environment.NewLine;
			text = text + "WHERE" + Environment.NewLine;
			// Both conditions must hold, so only rows that match both the tool id and the supplier
			// id are returned.
			text = text + "TOL_ID=:ptTOL_ID" + Environment.NewLine;
			text = text + "AND" + Environment.NewLine;
			text = text + "SUP_ID=:pSup_ID" + Environment.NewLine;
			command = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(command, "pSup_ID", DbType.Int32, supId);
			ConnexionManager.PlmMain.AddParameter(command, "ptTOL_ID", DbType.Int32, tolId);
			_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
			return new Supplier_Tool_Table(dataTable);
		}

		public static Supplier_Tool_Table GetBySupIdAndCpyId(int supId, int cpyId)
		{
			SP_DataTable dataTable = null;
			DbCommand command = null;
			string text = "";
			text = text + "SELECT *" + Environment.NewLine;
			text = text + "FROM VSP_SUPPLIER_TOOL" + Environment.NewLine;
			text = text + "WHERE" + Environment.NewLine;
			text = text + "SUP_ID=:pSup_ID" + Environment.NewLine;
			text = text + "AND" + Environment.NewLine;
			text = text + "CPY_ID=:pCPY_ID" + Environment.NewLine;
			text = text + "ORDER BY" + Environment.NewLine;
			text = text + "SUP_NAM, TOL_NAM, TOL_ID, CPY_NAM, CPY_ID" + Environment.NewLine;
			command = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(command, "pSup_ID", DbType.Int32, supId);
			ConnexionManager.PlmMain.AddParameter(command, "pCPY_ID", DbType.Int32, cpyId);
			_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
			return new Supplier_Tool_Table(dataTable);
		}

		public static Supplier_Tool_Table GetAll()
		{
			// Reads the SUPPLIER_TOOL table directly rather than the VSP_SUPPLIER_TOOL view that
			// the other queries use.
			return new Supplier_Tool_Table(ConnexionManager.PlmMain.GetSPAll("SUPPLIER_TOOL", ref _DataAdapter));
		}

		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			cnxObject.DeleteAll("SUPPLIER_TOOL");
		}

		public static void Save(Supplier_Tool_Table tblSupplier_Tool, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// The connection defaults to Default while the loads use PlmMain, and rows go through
			// the adapter from the latest load, which may come from a different query.
			cnxObject.SaveTable(_DataAdapter, tblSupplier_Tool);
		}
	}
}
