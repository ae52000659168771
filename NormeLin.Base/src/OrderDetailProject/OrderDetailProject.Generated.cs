/*
 * Loads, deletes, releases and saves OrderDetailProject rows through a ConnectionFlavorBase,
 * falling back to ConnexionManager.Default when none is passed. Each select wraps the filled
 * SP_DataTable in an OrderDetailProject_Table and records its data adapter in the shared static
 * _da. Save later writes a table back through whatever adapter _da holds at that moment, so the
 * table being saved should come from the latest load in this class. Filters on a set of ids need a
 * ConnectionMsSqlBase for its list parameter. OrderDetailProject_Row exposes each column through
 * the base indexer by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Properties;
using ZalneBex.Enums;

namespace NormeLin.Base.OrderDetailProject
{
	public static class OrderDetailProject_Factory
	{
		#region Vars

		/// <summary>
		/// Shared by all callers: the custom selects assign it and the stored-procedure loads pass
		/// it by ref, so each of them may replace it, and Save uses whichever adapter came last.
		/// </summary>
		private static System.Data.Common.DbDataAdapter _da;

		#endregion

		#region Stored Procedure

		public static OrderDetailProject_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			return new OrderDetailProject_Table(cnxObject.GetSPAll("SP_OrderDetailProject", ref _da));
		}

		public static OrderDetailProject_Table GetById(int idOrderDetailProject, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			// Looks up by ODP_ID, the row key, unlike GetByOrderDetId, which filters on ODT_ID.
			return new OrderDetailProject_Table(cnxObject.GetSPById("SP_OrderDetailProject", "ODP_ID", idOrderDetailProject, ref _da, ""));
		}

		public static OrderDetailProject_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			return new OrderDetailProject_Table(cnxObject.GetEmptyDataTable("SP_OrderDetailProject", ref _da));
		}
		#endregion

		#region Personnalized methods
		public static OrderDetailProject_Table GetByOrderDetId(int orderDetailId, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable dt = null;
			try
			{
				var command = "SELECT * " + Environment.NewLine;
				command += "FROM [OrderDetailProject]" + Environment.NewLine;
				command += "WHERE [OrderDetailProject].[ODT_ID]=@orderDetailId";
				System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);
				cnxObject.AddIntParameter(cmd, "orderDetailId", orderDetailId);
				_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
				return new OrderDetailProject_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return null;
			}
		}

		/// <summary>
		/// Reaches projects by joining through OrderDetail on ODT_ID. The array is copied into a
		/// HashSet, so duplicate ids collapse. A null array or a non-MSSQL connection raises inside
		/// the try, so the caller gets a logged null, not an exception.
		/// </summary>
		public static OrderDetailProject_Table GetByOrderIds(int[] orderIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable dt = null;
			try
			{
				string command = "SELECT op.*" + "\r\n";
				command += "FROM [OrderDetailProject] as op" + "\r\n";
				command += "JOIN [OrderDetail] as Od on op.ODT_ID = od.ODT_ID" + "\r\n";
				command += "WHERE od.ORD_ID IN (@orderIds)";

				System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

				if (cnxObject is ConnectionMsSqlBase mssql)
				{
					mssql.AddIdListParameter(cmd, new HashSet<int>(orderIds), "orderIds");
				}
				else
				{
					// Thrown inside the try, so it is caught just below and turned into a logged
					// null result. The same holds for the other list selects in this class.
					throw new ArgumentOutOfRangeException("No parameter for list in this connexion type");
				}

				_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

				return new OrderDetailProject_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return null;
			}
		}
		public static OrderDetailProject_Table GetByOrderDetIds(HashSet<int> orderDetList, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable dt = null;
			try
			{
				string command = "SELECT op.*" + "\r\n";
				command += "FROM [OrderDetailProject] AS op" + "\r\n";
				command += "WHERE op.[ODT_ID] IN (@orderDetList)" + "\r\n";

				System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

				if (cnxObject is ConnectionMsSqlBase mssql)
				{
					mssql.AddIdListParameter(cmd, orderDetList, "orderDetList");
				}
				else
				{
					throw new ArgumentOutOfRangeException("No parameter for list in this connexion type");
				}

				_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

				return new OrderDetailProject_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return null;
			}
		}
		/// <summary>
		/// The inner join drops projects whose NES_ID has no matching Nesting row, even when that
		/// id is in the set.
		/// </summary>
		public static OrderDetailProject_Table GetByNestingIds(HashSet<int> nestingIdList, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable dt = null;
			try
			{
				string command = "SELECT op.*" + Environment.NewLine;
				command += "FROM [OrderDetailProject] AS op" + Environment.NewLine;
				command += "INNER JOIN [Nesting] ON Nesting.NES_ID= op.NES_ID" + Environment.NewLine;
				command += "WHERE op.[NES_ID] IN (@nestingIdList)";

				System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

				if (cnxObject is ConnectionMsSqlBase mssql)
				{
					mssql.AddIdListParameter(cmd, nestingIdList, "nestingIdList");
				}
				else
				{
					throw new ArgumentOutOfRangeException("No parameter for list in this connexion type");
				}

				_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

				return new OrderDetailProject_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return null;
			}
		}
		/// <summary>
		/// Filters on ODP_ID, so the set holds row keys. GetByOrderDetIds filters a set of the same
		/// type on ODT_ID instead.
		/// </summary>
		public static OrderDetailProject_Table GetOrderDetailProjectsByIds(HashSet<int> orderDetList, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable dt = null;
			try
			{
				string command = "SELECT op.*" + Environment.NewLine;
				command += "FROM [OrderDetailProject] AS op" + Environment.NewLine;
				command += "WHERE op.[ODP_ID] IN (@orderDetList)";

				System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

				if (cnxObject is ConnectionMsSqlBase mssql)
				{
					mssql.AddIdListParameter(cmd, orderDetList, "orderDetList");
				}
				else
				{
					throw new ArgumentOutOfRangeException("No parameter for list in this connexion type");
				}

				_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

				return new OrderDetailProject_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return null;
			}
		}
		/// <summary>
		/// Alias with the same query, the same null on failure and the same replacement of _da as
		/// GetByOrderDetIds.
		/// </summary>
		public static OrderDetailProject_Table GetOrderDetailProjectsByOrderDetailIds(HashSet<int> orderDetList, ConnectionFlavorBase cnxObject = null)
		{
			return GetByOrderDetIds(orderDetList, cnxObject);
		}

		public static OrderDetailProject_Table GetForNestingByIds(HashSet<int> odpIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			SP_DataTable dt = null;

			try
			{
				if (odpIds != null && odpIds.Any())
				{
					// The null test repeats the guard above, so only Count == 1 decides between
					// the single-id and list forms.
					var nestingId = odpIds != null && odpIds.Count == 1 ? odpIds.First() : (int?)null;
					var strg = string.Format(Resources.SQLOrderDetailProject_GetForNestingByIds,
						"WHERE odp.ODP_ID=@nestingId ".If(nestingId.HasValue),
						"WHERE odp.ODP_ID IN (@odpIds) ".If(!nestingId.HasValue),
						"ORDER BY ORDERTABLE.ORDER_GP".If(nestingId.HasValue));
					var cmd = cnxObject.GetCommand(strg);
					if (nestingId.HasValue)
					{
						cnxObject.AddIntParameter(cmd, "nestingId", nestingId.Value);
					}
					else if (cnxObject is ConnectionMsSqlBase mssql)
					{
						mssql.AddIdListParameter(cmd, odpIds, "odpIds");
					}
					else
					{
						throw new ArgumentOutOfRangeException("No parameter for list in this connexion type");
					}
					_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

					return new OrderDetailProject_Table(dt);
				}

				return null;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return null;
			}
		}

		#endregion

		#region General methods
		/// <summary>
		/// Unlike the selects, nothing is caught here, so connection and database errors reach the
		/// caller.
		/// </summary>
		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			cnxObject.DeleteAll("OrderDetailProject");
		}

		/// <summary>
		/// Takes the count from a dedicated stored procedure rather than querying the table here.
		/// </summary>
		public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			return cnxObject.GetRowCount("SP_GetTotalCountOrderDetailProject");
		}

		/// <summary>
		/// Passes the adapter left in _da by the latest load in this class, whichever query
		/// produced it. Before any load has assigned it, _da still holds its default null.
		/// </summary>
		public static void Save(OrderDetailProject_Table tblOrderDetailProject, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
			cnxObject.SaveTable(_da, tblOrderDetailProject);
		}

		#endregion

		#region GenerateByOrderIds

		public static int DeleteByOrderIds(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			try
			{
				if (orderIds != null && orderIds.Any())
				{
					var orderId = orderIds != null && orderIds.Count == 1 ? orderIds.First() : (int?)null;

					var command = "DELETE [OrderDetailProject]";
					command += "WHERE [OrderDetailProject].[ODT_ID] IN (SELECT ODT_ID FROM [OrderDetail] WHERE ORD_ID ";
					command += orderId.HasValue ? "=@orderId)" : "IN (@orderIds))";

					System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

					if (orderId.HasValue)
					{
						cnxObject.AddIntParameter(cmd, "orderId", orderId.Value);
					}
					else if (cnxObject is ConnectionMsSqlBase mssql)
					{
						mssql.AddIdListParameter(cmd, orderIds, "orderIds");
					}
					else
					{
						throw new ArgumentOutOfRangeException("No parameter for list in this connexion type");
					}

					return cnxObject.ExecDbCommandNonQuery(cmd);
				}

				return 0;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "", false);
				return 0;
			}
		}

		#endregion

		#region Generate from Materialized View
		#region DeleteByOrderDetIds
		/// <summary>
		/// Has no try, so a non-MSSQL connection's exception and database errors propagate. The set
		/// is always sent as a list parameter, even when it holds one id.
		/// </summary>
		public static int DeleteByOrderDetIds(System.Collections.Generic.HashSet<int> orderDetIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			string command = @"DELETE [OrderDetailProject]" + Environment.NewLine;
			command += "WHERE [OrderDetailProject].[ODT_ID] IN (@listId)" + Environment.NewLine;
			System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

			if (cnxObject is ConnectionMsSqlBase mssql)
			{
				mssql.AddIdListParameter(cmd, orderDetIds, "listId");
			}
			else
			{
				throw new ArgumentOutOfRangeException("No parameter for this list in this connexion type");
			}

			return cnxObject.ExecDbCommandNonQuery(cmd);
		}
		#endregion
		#region DeleteByOrderDetProjectIds
		/// <summary>
		/// Gets the SQL from GetDeleteByOrderDetProjectIdsCommand, so callers can also obtain the
		/// command without running it. The affected row count is discarded.
		/// </summary>
		public static void DeleteByOrderDetProjectIds(System.Collections.Generic.HashSet<int> odpIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			var cmd = GetDeleteByOrderDetProjectIdsCommand(odpIds, cnxObject);
			cnxObject.ExecDbCommandNonQuery(cmd);
		}
		/// <summary>
		/// Returns an unexecuted delete on ODP_ID, built by the MSSQL connection from the ids
		/// copied to an array. A null set makes ToArray throw ArgumentNullException before any
		/// command exists.
		/// </summary>
		public static System.Data.Common.DbCommand GetDeleteByOrderDetProjectIdsCommand(
			HashSet<int> odpIds,
			ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			if (cnxObject is ConnectionMsSqlBase mssql)
			{
				const string tableName = "OrderDetailProject";
				const string idColumnName = "ODP_ID";
				return mssql.GetDeleteByIdsCommand(tableName, idColumnName, odpIds.ToArray());
			}
			else
			{
				throw new ArgumentOutOfRangeException("No parameter for this list in this connexion type");
			}
		}

		#endregion
		#region ReleaseByOrderDetProjectIds
		/// <summary>
		/// Detaches projects from their nesting but keeps the rows. Afterwards they no longer match
		/// GetByNestingIds for the former nesting. Errors propagate, since there is no try.
		/// </summary>
		public static void ReleaseByOrderDetProjectIds(
			System.Collections.Generic.HashSet<int> odpIds,
			ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			string command = @"UPDATE [OrderDetailProject] set [OrderDetailProject].NES_ID=null," + Environment.NewLine;
			command += "[OrderDetailProject].ODP_NES_STA = 0" + Environment.NewLine;
			command += "WHERE [OrderDetailProject].ODP_ID IN (@listIds)" + Environment.NewLine;
			System.Data.Common.DbCommand cmd = cnxObject.GetCommand(command);

			if (cnxObject is ConnectionMsSqlBase mssql)
			{
				mssql.AddIdListParameter(cmd, odpIds, "listIds");
			}
			else
			{
				throw new ArgumentOutOfRangeException("No parameter for this list in this connexion type");
			}

			cnxObject.ExecDbCommandNonQuery(cmd);
		}
		#endregion

		#endregion
	}

	#region Row Class
	/// <summary>
	/// Typed view of one OrderDetailProject record. The writable properties map straight onto
	/// columns of the same name through the base indexer and return the raw object, so callers
	/// convert values themselves. The read-only properties cover columns a result set may lack and
	/// fall back instead of failing when they are absent.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("ODP_ID={this.ODP_ID}, ODT_ID={this.ODT_ID}, COM_ID={this.COM_ID}, CNT_ID={this.CNT_ID}, NES_ID={this.NES_ID}, ODP_QTY={this.ODP_QTY}")]
	public class OrderDetailProject_Row : Row
	{
		#region generated properties
		public Object ODP_ID
		{
			get { return this["ODP_ID"]; }
			set { this["ODP_ID"] = value; }
		}
		public Object ODT_ID
		{
			get { return this["ODT_ID"]; }
			set { this["ODT_ID"] = value; }
		}
		public Object COM_ID
		{
			get { return this["COM_ID"]; }
			set { this["COM_ID"] = value; }
		}
		public Object CNT_ID
		{
			get { return this["CNT_ID"]; }
			set { this["CNT_ID"] = value; }
		}
		public Object NES_ID
		{
			get { return this["NES_ID"]; }
			set { this["NES_ID"] = value; }
		}
		public Object ODP_QTY
		{
			get { return this["ODP_QTY"]; }
			set { this["ODP_QTY"] = value; }
		}
		public Object ODP_PRD
		{
			get { return this["ODP_PRD"]; }
			set { this["ODP_PRD"] = value; }
		}
		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object COM_NAM
		{
			get { return ContainProperty("COM_NAM") ? this["COM_NAM"] : DBNull.Value; }
		}

		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object CNT_NAM
		{
			get { return ContainProperty("CNT_NAM") ? this["CNT_NAM"] : DBNull.Value; }
		}

		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object NES_BON
		{
			get { return ContainProperty("NES_BON") ? this["NES_BON"] : DBNull.Value; }
		}
		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object PUR_NES_ID
		{
			get { return ContainProperty("PUR_NES_ID") ? this["PUR_NES_ID"] : DBNull.Value; }
		}
		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object ORD_ID
		{
			get { return ContainProperty("ORD_ID") ? this["ORD_ID"] : DBNull.Value; }
		}
		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object PUR_NES_STA
		{
			get { return ContainProperty("PUR_NES_STA") ? this["PUR_NES_STA"] : DBNull.Value; }
		}
		/// <summary>
		/// Return DBNull.Value if the column not exist
		/// </summary>
		public Object ODP_NES_STA
		{
			get { return ContainProperty("ODP_NES_STA") ? this["ODP_NES_STA"] : DBNull.Value; }
		}
		#endregion

		/// <summary>
		/// Both constructors defer entirely to Row.
		/// </summary>
		public OrderDetailProject_Row(DataRow dtRow) : base(dtRow)
		{ }
		public OrderDetailProject_Row(DataTable dt) : base(dt)
		{ }

		/// <summary>
		/// Only the two numeric columns get defaults, so a new row starts with ODP_QTY and ODP_PRD
		/// at 0. This method leaves every other column untouched.
		/// </summary>
		public override void SetDefaultValue()
		{
			this["ODP_QTY"] = 0;
			this["ODP_PRD"] = 0;
		}
	}
	#endregion
}
