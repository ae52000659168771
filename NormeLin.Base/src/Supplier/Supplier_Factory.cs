/*
 * Builds supplier queries and loads their results into Supplier_Table objects through a
 * ConnectionFlavorBase; when no connection is passed, most methods fall back to
 * ConnexionManager.Default, while GetByIds uses ConnexionManager.PlmMain. Most readers store the
 * DbDataAdapter they get back in the shared static dataAdapter, and Save writes a table through
 * that same adapter. A table should therefore be saved right after the read that produced it: any
 * later read replaces the adapter for every caller. The string methods only return SQL text, with
 * ids embedded as numbers, for callers to run themselves. Most readers catch any failure and
 * return null instead of throwing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Properties;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
namespace NormeLin.Base.Supplier
{
	public static class Supplier_Factory
	{
		/// <summary>
		/// Shared by all callers and overwritten by most readers; Save relies on it, so it must
		/// come from a read of the Supplier table that matches the table being saved.
		/// </summary>
		private static DbDataAdapter dataAdapter;
		/// <summary>
		/// Gives an empty Supplier table, for example for inserts, and records its adapter so Save
		/// can later write the new rows.
		/// </summary>
		public static Supplier_Table GetEmptyTable(ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			return new Supplier_Table(cnxObject.GetEmptyDataTable("Supplier", ref dataAdapter));
		}

		public static Supplier_Table GetAll(ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// Filled by the stored procedure Supplier_G, not by an inline query.
			return new Supplier_Table(cnxObject.GetSPAll("Supplier_G", ref dataAdapter));
		}

		public static Supplier_Table GetById(int idSupplier, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// Runs the stored procedure Supplier_S with the single parameter idSupplier, so the
			// table has at most the rows that procedure returns for that id.
			return new Supplier_Table(cnxObject.GetSPById("Supplier_S", "idSupplier", idSupplier, ref dataAdapter));
		}

		public static Supplier_Table GetByIds(HashSet<int> supIds, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable? value2 = null;
			string text = "SELECT * FROM Supplier WHERE IdSupplier IN (@IdSupplier_List)" + Environment.NewLine;
			DbCommand value = cnxObject.GetCommand(text);
			// The type check runs after GetCommand, so a connection of another type still builds a
			// command before this exception is thrown.
			if (!(cnxObject is ConnectionMsSqlBase connectionMsSqlBase))
			{
				throw new ArgumentOutOfRangeException("This method supports only the MS Sql connection object");
			}
			// The whole id set goes through one list parameter instead of one parameter per id, so
			// the query text stays the same whatever the set's size.
			connectionMsSqlBase.AddIdListParameter(value, supIds, "@IdSupplier_List");
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(value, ref value2);
			return new Supplier_Table(value2);
		}

		public static Supplier_Table? GetByNam(string supNam, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			SP_DataTable? value = null;
			// Any failure, whether in building the command or in running it, makes the method
			// return null, so callers must check for null.
			try
			{
				string text = "SELECT * FROM Supplier" + Environment.NewLine;
				text = text + "WHERE" + Environment.NewLine;
				text = text + "Nam = @Nam" + Environment.NewLine;
				DbCommand value2 = cnxObject.GetCommand(text);
				cnxObject.AddParameter(value2, "@Nam", DbType.String, supNam);
				dataAdapter = cnxObject.GetSPTableEtDataAdapter(value2, ref value);
				return new Supplier_Table(value);
			}
			catch
			{
				return null;
			}
		}

		public static Supplier_Table? GetSubContractor(ConnectionFlavorBase? cnxObject = null, bool addUndefined = false)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			SP_DataTable? table = null;
			try
			{
				// With a supplier condition of 1, IdSupplier in this result holds text of the form
				// Des (Nam), not the numeric id.
				string tblSubcon = GetAllSubSuppliers(1);
				if (addUndefined)
				{
					// The translated label has its single quotes doubled, so a label such as it's
					// becomes 'it''s' and still forms a valid literal inside the query.
					tblSubcon = tblSubcon + " UNION SELECT '-1' as IdSupplier, '" + Traduction.TradWord("Undefined").Replace("'", "''") + "' as Nam" + Environment.NewLine;
				}
				// Appended after the UNION, this ORDER BY sorts the combined result, so the
				// Undefined row is sorted along with the others.
				tblSubcon += "ORDER BY IdSupplier,Nam" + Environment.NewLine;
				DbCommand value = cnxObject.GetCommand(tblSubcon);
				dataAdapter = cnxObject.GetSPTableEtDataAdapter(value, ref table);
				Supplier_Table supplier_Table = new Supplier_Table(table);
				// Setting the key on IdSupplier lets rows be found by that value; duplicate values
				// would make this fail, and the catch would then return null.
				supplier_Table.SetPrimaryKey("IdSupplier");
				return supplier_Table;
			}
			catch
			{
				return null;
			}
		}

		public static Supplier_Table? GetSubContractorByComIdMefId(ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			try
			{
				string text = string.Empty;
				text = text + "    Select " + Environment.NewLine;
				text = text + " * " + Environment.NewLine;
				text = text + "    FROM" + Environment.NewLine;
				text = text + " Supplier" + Environment.NewLine;
				text = text + " JOIN SupplierCompany_MefPlan ON Supplier.IdSupplier = SupplierCompany_MefPlan.IdSupplier" + Environment.NewLine;
				text = text + " WHERE" + Environment.NewLine;
				text = text + " SupplierCompany_MefPlan.IdCompany = @IdCompany" + Environment.NewLine;
				text = text + " AND ActiveStatus =1" + Environment.NewLine;
				text = text + " Order By Nam" + Environment.NewLine;
				return new Supplier_Table(cnxObject.GetSPSchemaParam(ref dataAdapter, text, true));
			}
			catch
			{
				return null;
			}
		}

		public static Supplier_Table? GetOrderSuppliers(int cpyId, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			SP_DataTable? table = null;
			try
			{
				// A cpyId of 0 or less, or exactly 99999, leaves out both the join and the company
				// filter, so the result holds every supplier whose SupplierCondition is 0.
				bool flag = cpyId == 99999;
				string text = $"SELECT DISTINCT S.IdSupplier, S.Nam FROM Supplier S{" JOIN SupplierCompany_MefPlan ON S.IdSupplier = SupplierCompany_MefPlan.IdSupplier".If(cpyId > 0 && !flag)} WHERE S.SupplierCondition = {0}{" AND SupplierCompany_MefPlan.IdCompany = @IdCompany".If(cpyId > 0 && !flag)}";
				DbCommand value = cnxObject.GetCommand(text);
				// The parameter is added even when the query text has no @IdCompany placeholder.
				cnxObject.AddIntParameter(value, "@IdCompany", cpyId);
				dataAdapter = cnxObject.GetSPTableEtDataAdapter(value, ref table);
				Supplier_Table supplier_Table = new Supplier_Table(table);
				supplier_Table.SetPrimaryKey("IdSupplier");
				return supplier_Table;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns SQL text, not data. For example, supCon 1, withDes true and excludedSupId 7 give
		/// SELECT Des + ' (' + Nam + ')' as IdSupplier, Nam FROM Supplier WHERE SupplierCondition =
		/// 1 And IdSupplier &lt;&gt; 7.
		/// </summary>
		public static string GetAllSubSuppliers(int supCon, bool withDes = true, int excludedSupId = -1)
		{
			string text = string.Empty;
			text = text + "      SELECT " + Environment.NewLine;
			if (withDes)
			{
				text = text + "          Des + ' (' + Nam + ')' as IdSupplier, " + Environment.NewLine;
			}
			text = text + "          Nam" + Environment.NewLine;
			text = text + " FROM Supplier" + Environment.NewLine;
			text = text + " WHERE SupplierCondition = " + supCon + Environment.NewLine;
			// Only positive ids are excluded, so the default of -1 adds no filter.
			if (excludedSupId > 0)
			{
				text = text + string.Format(" And IdSupplier <> {0}", excludedSupId) + Environment.NewLine;
			}
			return text;
		}

		public static string GetQuerySubcontractorsWithTooling(int cpyId, bool addUndefined = false, int[] tolIds = null)
		{
			string text = null;
			if (tolIds != null)
			{
				// With tolIds {3, 5} this yields "(ToolingRelation.ViewType = 3 OR
				// ToolingRelation.ViewType = 5)"; the EXISTS clause is added only when the array
				// has at least one id.
				text = "(" + string.Join(" OR ", tolIds.Select(id => $"ToolingRelation.ViewType = {id}")) + ")";
			}
			// The LEFT JOINs keep companies that have no MefPlanSupplier row, with a NULL
			// supplier; the outer WHERE IdSupplier IS NOT NULL later drops those rows.
			string text2 = $"SELECT DISTINCT IdSupplier,Nam FROM( SELECT s.IdSupplier, s.Nam FROM Company c LEFT JOIN MefPlanSupplier mps ON c.IdCompany = mps.IdCompany LEFT JOIN Supplier s ON mps.IdSupplier = s.IdSupplier WHERE c.IdCompany = {cpyId}";
			if (tolIds != null && tolIds.Count() > 0)
			{
				text2 = text2 + " AND EXISTS(SELECT * FROM ToolingRelation WHERE ToolingRelation.IdObject = 1 AND ToolingRelation.IdTooling = mps.IdMefPlan AND " + text + ")" + Environment.NewLine;
			}
			text2 += ")";
			text2 = text2 + " AS A" + Environment.NewLine;
			text2 = text2 + " WHERE IdSupplier IS NOT NULL" + Environment.NewLine;
			if (addUndefined)
			{
				// UNION ALL adds the -1 Undefined row without removing duplicates; its quotes are
				// doubled in the same way as in GetSubContractor.
				text2 = text2 + " UNION ALL SELECT -1, '" + Traduction.TradWord("Undefined").Replace("'", "''") + "'" + Environment.NewLine;
			}
			return text2;
		}

		public static Supplier_Table? GetSubcontractorsWithTooling(int cpyId, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			SP_DataTable table = null;
			try
			{
				// The same company query as GetQuerySubcontractorsWithTooling, with no tooling
				// filter, and with the company id passed as a parameter instead of embedded in the
				// text.
				string supQuery = "SELECT DISTINCT IdSupplier,Nam FROM( SELECT s.IdSupplier, s.Nam FROM Company c LEFT JOIN MefPlanSupplier mps ON c.IdCompany = mps.IdCompany LEFT JOIN Supplier s ON mps.IdSupplier = s.IdSupplier WHERE c.IdCompany = @IdCompany) AS A WHERE IdSupplier IS NOT NULL";
				DbCommand query = cnxObject.GetCommand(supQuery);
				cnxObject.AddIntParameter(query, "@IdCompany", cpyId);
				dataAdapter = cnxObject.GetSPTableEtDataAdapter(query, ref table);
				Supplier_Table supplier_Table = new Supplier_Table(table);
				// The key is the pair IdSupplier and Nam, so one supplier id may appear more than
				// once if it has different names.
				supplier_Table.SetPrimaryKey("IdSupplier", "Nam");
				return supplier_Table;
			}
			catch
			{
				return null;
			}
		}

		public static Supplier_Table GetOrderSupplierFromTrackingId(int trackingId, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			SP_DataTable? table = null;
			string text = "SP_GetOrderSupplierFromTrackingId";
			DbCommand value = cnxObject.GetCommand(text);
			cnxObject.AddIntParameter(value, "@IdTracking", trackingId);
			// The adapter returned here is not stored in dataAdapter.
			cnxObject.GetSPTableEtDataAdapter(value, ref table);
			return new Supplier_Table(table);
		}

		public static Supplier_Table? GetSuppliersByCompany(int? cpyId, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			SP_DataTable? table = null;
			try
			{
				// A null cpyId compares as false, so null, 0 and negative ids all return every
				// supplier, ordered by name.
				bool flag = cpyId > 0;
				// The constant condition 0 = 0 is always true, and it lets the optional company
				// filter be attached with a plain AND.
				string text = $"SELECT * FROM Supplier S Where {0} = 0{" AND S.IdSupplier IN (SELECT IdSupplier FROM SupplierCompany_MefPlan WHERE IdCompany = @IdCompany)".If(flag)} Order by S.Nam";
				DbCommand value = cnxObject.GetCommand(text);
				// The parameter is added only when the placeholder is actually in the text.
				if (flag)
				{
					cnxObject.AddIntParameter(value, "@IdCompany", cpyId);
				}
				dataAdapter = cnxObject.GetSPTableEtDataAdapter(value, ref table);
				return new Supplier_Table(table);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// When forMef is false, id is a company id and the first column is IdCompany; when forMef
		/// is true, id is a MefPlan id and the first column is IdMefPlan. Both forms keep only rows
		/// with ActiveStatus 1.
		/// </summary>
		public static string SubContractorByComIdMefId(int id, bool forMef = false, int excludedSupId = -1)
		{
			string text = string.Empty;
			text = text + "      SELECT " + Environment.NewLine;
			if (!forMef)
			{
				text = text + "          SupplierCompany_MefPlan.IdCompany, S.IdSupplier, S.Nam FROM Supplier S JOIN SupplierCompany_MefPlan ON S.IdSupplier = SupplierCompany_MefPlan.IdSupplier" + Environment.NewLine;
				text = text + " WHERE ActiveStatus =1 And SupplierCompany_MefPlan.IdCompany = " + id + Environment.NewLine;
			}
			else
			{
				text = text + "          MefPlan.IdMefPlan, S.IdSupplier, S.Nam FROM MefPlan JOIN SupplierCompany_MefPlan ON SupplierCompany_MefPlan.IdMefPlan = MefPlan.IdMefPlan JOIN Supplier S ON SupplierCompany_MefPlan.IdSupplier = S.IdSupplier WHERE ActiveStatus =1 And MefPlan.IdMefPlan = " + id + Environment.NewLine;
			}
			if (excludedSupId > 0)
			{
				text = text + string.Format(" And S.IdSupplier <> {0}", excludedSupId) + Environment.NewLine;
			}
			return text;
		}

		public static string GetStockSuppliersQuery(int cpyId)
		{
			bool flag = cpyId == 99999;
			// Matches the query in GetOrderSuppliers, but the company id is written into the text.
			// For example, cpyId 12 ends with WHERE S.SupplierCondition = 0 AND
			// SupplierCompany_MefPlan.IdCompany = 12. When the placeholder is absent, Replace
			// leaves the text unchanged.
			return $"SELECT DISTINCT S.IdSupplier, S.Nam FROM Supplier S{" JOIN SupplierCompany_MefPlan ON S.IdSupplier = SupplierCompany_MefPlan.IdSupplier".If(cpyId > 0 && !flag)} WHERE S.SupplierCondition = {0}{" AND SupplierCompany_MefPlan.IdCompany = @IdCompany".If(cpyId > 0 && !flag)}".Replace("@IdCompany", cpyId.ToString());
		}

		public static string GetSubContractorsQuery(int cpyId)
		{
			bool flag = cpyId == 99999;
			// The same as GetStockSuppliersQuery, except that it selects SupplierCondition 1
			// instead of 0.
			return $"SELECT DISTINCT S.IdSupplier, S.Nam FROM Supplier S{" JOIN SupplierCompany_MefPlan ON S.IdSupplier = SupplierCompany_MefPlan.IdSupplier".If(cpyId > 0 && !flag)} WHERE S.SupplierCondition = {1}{" AND SupplierCompany_MefPlan.IdCompany = @IdCompany".If(cpyId > 0 && !flag)}".Replace("@IdCompany", cpyId.ToString());
		}

		public static void DeleteAll(ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			cnxObject.DeleteAll("Supplier");
		}

		public static int NbEnregistrement(ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// Returns the number of rows in the Supplier table.
			return cnxObject.GetRowCount("Supplier");
		}

		public static void Save(Supplier_Table tblSupplier, ConnectionFlavorBase? cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			// Writes through the adapter stored by the most recent read, so a reader must run
			// before this call.
			cnxObject.SaveTable(dataAdapter, tblSupplier);
		}

		public static string GetRequestNameAndId()
		{
			// STR right-aligns the id in a padded field and LTRIM strips the leading spaces, so
			// Nam Delta with id 42 gives Delta [42].
			return "SELECT Nam+' ['+LTRIM(STR(IdSupplier))+']' FROM Supplier ORDER BY Nam";
		}

		/// <returns>a command with the query built with given supplier id list</returns>
		public static DbCommand? GetCommandForIdList(List<int> supplierIdList)
		{
			DbCommand? result = null;
			string commandText = "";
			try
			{
				commandText = commandText + "SELECT" + Environment.NewLine;
				commandText = commandText + "S.Nam, S.MaxConcurrentMail" + Environment.NewLine;
				commandText = commandText + "from Supplier S" + Environment.NewLine;
				// The command comes from the Default connection, but the list parameter is added
				// through PlmMain cast to ConnectionMsSqlBase.
				DbCommand command = ConnexionManager.Default.GetCommand(commandText);
				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@IdSupplier_List", supplierIdList.ToArray());
				return command;
			}
			catch (Exception ex)
			{
				// Any exception, including a failed cast, is logged, and the method then returns
				// null.
				Log.WriteLog(ex, "Exception while creating a command. ", "", false);
				return result;
			}
		}
	}
}
