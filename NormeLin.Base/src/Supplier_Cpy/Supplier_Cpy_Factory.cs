/*
 * Loads, deletes and saves SUPPLIER_CPY rows as Supplier_Cpy_Table objects. Every load stores its
 * data adapter in one shared static field, and Save writes back through that stored adapter. A
 * table should therefore be saved before another load from this factory replaces the adapter.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Base.Supplier_Cpy
{
	public static class Supplier_Cpy_Factory
	{
		/// <summary>
		/// Shared by all methods: each load overwrites it, and Save uses whatever the latest load
		/// left here.
		/// </summary>
		private static DbDataAdapter _DataAdapter;

		public static Supplier_Cpy_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// Unlike the other loads, this one uses the Default connection and the
			// VSP_SUPPLIER_CPY view.
			return new Supplier_Cpy_Table(cnxObject.GetEmptyDataTable("VSP_SUPPLIER_CPY", ref _DataAdapter));
		}

		public static Supplier_Cpy_Table GetBySupId(int SUP_ID)
		{
			return new Supplier_Cpy_Table(ConnexionManager.PlmMain.GetSPById("SUP_ID", "SUPPLIER_CPY", SUP_ID, ref _DataAdapter));
		}

		public static Supplier_Cpy_Table GetBySupplierIds(HashSet<int> supplierIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			// Returns null rather than an empty table when the set is null or empty, or when the
			// connection is not a ConnectionMsSqlBase, the only type through which GetSPByIds is
			// called.
			if (supplierIds != null && supplierIds.Any() && cnxObject is ConnectionMsSqlBase connectionMsSqlBase)
			{
				return new Supplier_Cpy_Table(connectionMsSqlBase.GetSPByIds("SUP_ID", "SUPPLIER_CPY", supplierIds, ref _DataAdapter));
			}
			return null;
		}

		public static Supplier_Cpy_Table GetByCpyId(int CPY_ID)
		{
			return new Supplier_Cpy_Table(ConnexionManager.PlmMain.GetSPById("CPY_ID", "SUPPLIER_CPY", CPY_ID, ref _DataAdapter));
		}

		public static Supplier_Cpy_Table GetAll()
		{
			return new Supplier_Cpy_Table(ConnexionManager.PlmMain.GetSPAll("SUPPLIER_CPY", ref _DataAdapter));
		}

		public static Supplier_Cpy_Table GetBySupIdAndCpyId(int SUP_ID, int CPY_ID, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable dataTable = null;
			try
			{
				string text = "SELECT * " + Environment.NewLine;
				text += "FROM SUPPLIER_CPY " + Environment.NewLine;
				text += "WHERE SUP_ID = :pSUP_ID " + Environment.NewLine;
				text += "AND CPY_ID = :pCPY_ID " + Environment.NewLine;
				DbCommand command = cnxObject.GetCommand(text);
				cnxObject.AddIntParameter(command, "pSUP_ID", SUP_ID);
				cnxObject.AddIntParameter(command, "pCPY_ID", CPY_ID);
				// The adapter is stored only when the query succeeds. Any exception is swallowed
				// and null is returned, which leaves the previous adapter in place.
				_DataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);
				return new Supplier_Cpy_Table(dataTable);
			}
			catch
			{
				return null;
			}
		}

		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			cnxObject.DeleteAll("SUPPLIER_CPY");
		}

		public static void Save(Supplier_Cpy_Table tblSupplier_Cpy, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// The connection defaults to Default even though most loads use PlmMain, and rows are
			// written through the adapter from the latest load.
			cnxObject.SaveTable(_DataAdapter, tblSupplier_Cpy);
		}
	}
}
