/*
 * Loads bench rows from WS_BENCH into WsBench_Table objects and writes changes back. Rows come
 * through stored procedures, an inline select by WS_ID, or a join of STRUCTMAT, WS and WS_BENCH.
 * Every query stores its data adapter in the single static local_da, replacing the one before.
 * Save pushes a table through whichever adapter was stored last, so a table should be saved before
 * another query runs. Methods with an optional connection fall back to a default one, and the list
 * queries accept only an MS SQL connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;

namespace NormeLin.Plm.WsBench
{
	public static class WsBench_Factory
	{
		private static DbDataAdapter local_da;

		public static WsBench_Table GetAll(ConnectionFlavorBase connection = null)
		{
			// A null connection means ConnexionManager.PlmMain.
			if (connection == null)
			{
				connection = ConnexionManager.PlmMain;
			}
			return new WsBench_Table(connection.GetSPAll("P_WS_BENCH_SEL_ALL", ref local_da));
		}

		public static WsBench_Table GetById(int id)
		{
			// Always queries PlmMain, since there is no connection parameter here.
			return new WsBench_Table(ConnexionManager.PlmMain.GetSPById("P_WS_BENCH_SEL_BY_ID", "P_WS_BENCH_SEL_BY_ID", id, ref local_da, ""));
		}

		public static WsBench_Table GetByWsId(int wsId)
		{
			WsBench_Table table;
			// Unlike the other loaders, a failure here is logged and returned as null rather than
			// thrown, so callers must check the result for null.
			try
			{
				string sSql = $"{"select * from WS_BENCH where WS_ID = :WS_ID"}{Environment.NewLine}";
				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);
				SP_DataTable dt_data = null;
				// The id is bound as the Int32 parameter WS_ID rather than written into the SQL
				// text.
				ConnexionManager.PlmMain.AddParameter(cmd, "WS_ID", DbType.Int32, wsId);
				local_da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt_data);
				table = new WsBench_Table(dt_data);
			}
			catch (Exception arg)
			{
				Log.WriteLog(arg, "WsBench_Factory.GetByWsId", "", false);
				table = null;
			}
			return table;
		}

		public static WsBench_Table GetByCpyIds(HashSet<int> cpyIds, ConnectionFlavorBase connection = null)
		{
			if (connection == null)
			{
				connection = ConnexionManager.PlmMain;
			}
			// This check comes before cpyIds is read, so a connection of another kind fails with
			// InvalidOperationException even for a null set. On a valid connection, a null set
			// throws NullReferenceException at Count.
			if (!(connection is ConnectionMsSqlBase))
			{
				throw new InvalidOperationException();
			}
			// With one id the filter is "= :CPY_ID"; with several it becomes "in (select * from :CPY_ID)" bound to
			// the id list. Rows come only where the bench is the one referenced by STRUCTMAT.
			string str = string.Format("select\r\n\t\tWS.CPY_IDA as PARENT_ID\r\n\t\t,WB.*\r\n\tfrom\r\n\t\tSTRUCTMAT SM\r\n\t\tinner join WS on SM.WS_ID = WS.WS_ID\r\n\t\tinner join WS_BENCH WB on WB.WS_ID = WS.WS_ID\r\n\twhere\r\n\t\tSM.CPY_IDA {0}{1} and WB.WSB_ID = SM.WSB_ID\r\n\torder by\r\n\t\tWS.CPY_IDA, WS.WS_ID, WST_ID_PREV desc, WST_ID_NEXT desc", "in (select * from :CPY_ID)".If(!(cpyIds.Count == 1)), "= :CPY_ID".If(cpyIds.Count == 1));
			// Result rows carry WS.CPY_IDA as PARENT_ID and are ordered by CPY_IDA, then WS_ID,
			// then WST_ID_PREV and WST_ID_NEXT descending.
			DbCommand dbCommand = connection.GetCommand(str);
			SP_DataTable sp_DataTable = null;
			// An empty set takes the list branch, since only a count of exactly one selects the
			// scalar parameter.
			if (cpyIds.Count == 1)
			{
				connection.AddIntParameter(dbCommand, "CPY_ID", cpyIds.First<int>());
			}
			else
			{
				((ConnectionMsSqlBase)connection).AddIdListParameter(dbCommand, cpyIds, "CPY_ID");
			}
			local_da = connection.GetSPTableEtDataAdapter(dbCommand, ref sp_DataTable);
			return new WsBench_Table(sp_DataTable);
		}

		public static WsBench_Table GetByWsIds(HashSet<int> wsIds, ConnectionFlavorBase connection = null)
		{
			if (connection == null)
			{
				// Defaults to ConnexionManager.Default, not to PlmMain as the other methods do.
				connection = ConnexionManager.Default;
			}
			if (!(connection is ConnectionMsSqlBase))
			{
				throw new InvalidOperationException();
			}
			return new WsBench_Table(((ConnectionMsSqlBase)connection).GetSPByIds("sel_WS_BENCH_BY_WS_IDS", "WS_ID", wsIds, ref local_da, ""));
		}

		public static WsBench_Table GetByIds(HashSet<int> ids, ConnectionFlavorBase connection = null)
		{
			if (connection == null)
			{
				connection = ConnexionManager.PlmMain;
			}
			if (!(connection is ConnectionMsSqlBase))
			{
				throw new InvalidOperationException();
			}
			// Same procedure pattern as GetByWsIds, but the filter is on the bench key WSB_ID.
			return new WsBench_Table(((ConnectionMsSqlBase)connection).GetSPByIds("sel_WS_BENCH_BY_WSB_IDS", "WSB_ID", ids, ref local_da, ""));
		}

		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// Fills the caller's table in place instead of returning a new one, and it still
			// replaces local_da.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("p_WS_BENCH_SEL_ALL", ref local_da));
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("ws_bench");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("WS_BENCH");
		}

		public static void Save(WsBench_Table table)
		{
			// Uses the adapter of the last query, whichever table that query loaded; before any
			// query has run, local_da is still null.
			ConnexionManager.PlmMain.SaveTable(local_da, table);
		}
	}
}
