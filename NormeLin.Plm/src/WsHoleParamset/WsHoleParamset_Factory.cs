/*
 * Reads rows of the WSHOLE_PARAMSET table into WsHoleParamset_Table objects, either through named
 * queries on ConnexionManager.PlmMain or through parameterized SQL built here, and writes changes
 * back through the same connection. Every reader stores the adapter it receives in one shared
 * static field, and Save pushes a table through whatever adapter is in that field. A caller should
 * therefore save a table before any other read runs, since a later read of a different shape
 * replaces the adapter Save will use. The three SQL readers log an exception and return null,
 * while GetAll, GetById, SetAll, DeleteAll and the row count let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using ValvoNia.Cn;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.WsHoleParamset
{
	public static class WsHoleParamset_Factory
	{
	 
		/// <summary>
		/// Shared by every method and every caller of this class; each read overwrites it, and Save
		/// depends on it holding the adapter from the read that produced the table being saved.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		public static WsHoleParamset_Table GetAll()
		{
			// Not wrapped in try/catch, so a database error propagates instead of returning null.
			return new WsHoleParamset_Table(ConnexionManager.PlmMain.GetSPAll("lscWsHoleParamsetGetAll",
					ref dataAdapter));
		}
		
		public static WsHoleParamset_Table GetById(int iIdWsHoleParamset)
		{
			// The empty second argument is passed to GetSPById unchanged.
			return new WsHoleParamset_Table(ConnexionManager.PlmMain.GetSPById("lscGetWsHoleParamsetbyId", "",
					iIdWsHoleParamset, ref dataAdapter));
		}

		/// <summary>
		/// Get holes parameters by WS ID.
		/// </summary>
		/// <param name="wsId"></param>
		/// <returns></returns>
		public static WsHoleParamset_Table GetByWS_ID(int wsId)
		{
			DbCommand cmd=null;
			WsHoleParamset_Table tbl=null;
			SP_DataTable wsHoleParam = null;
			try
			{
				// Only the value of WS_ID is sent as a typed parameter, so the SQL text itself
				// stays fixed.
				string requete = "SELECT * "+Environment.NewLine;
				requete += "FROM [dbo].[WSHOLE_PARAMSET] "+Environment.NewLine;
				requete += "WHERE WS_ID = @WS_ID "+Environment.NewLine;
				
				cmd = ConnexionManager.PlmMain.GetCommand(requete);
				ConnexionManager.PlmMain.AddParameter(cmd, "@WS_ID", DbType.Int32, wsId);

				// The adapter produced together with the table is kept so that a later Save can
				// write edits to these rows back.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref wsHoleParam);

				tbl = new WsHoleParamset_Table(wsHoleParam);
			}
			catch (Exception e)
			{
				// The method path is the log tag, and returning null means callers must tell a
				// failure apart from an empty result.
				Log.WriteLog(e, "NormeLin.Plm.WsHoleParamset.WsHoleParamset_Factory.GetByWS_ID");
				tbl = null;
			}

			return tbl;
		}

		/// <summary>
		/// Get holes parameters by WS ID, only the one whose flag is "hole". 
		/// </summary>
		/// <param name="wsId"></param>
		/// <returns></returns>
		public static WsHoleParamset_Table GetByWsAndDrill(int wsId)
		{
			DbCommand cmd = null;
			WsHoleParamset_Table tbl = null;
			SP_DataTable wsHoleParam = null;
			try
			{
				string requete = "SELECT * "+Environment.NewLine;
				requete += "FROM [dbo].[WSHOLE_PARAMSET] "+Environment.NewLine;
				requete += "WHERE WS_ID = @WS_ID "+Environment.NewLine;
				// Both flag parameters come from ToolProperty, so only rows with exactly the
				// Drilling or the Drilling_And_Countersinking value are returned.
				requete += "AND WSH_FLG in (@FLAG, @FLAG2) "+Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(requete);
				ConnexionManager.PlmMain.AddParameter(cmd, "@WS_ID", DbType.Int32, wsId);
				ConnexionManager.PlmMain.AddParameter(cmd, "@FLAG", DbType.Int32, (int)ValvoNia.Base.Enums.ToolProperty.Drilling);
				ConnexionManager.PlmMain.AddParameter(cmd, "@FLAG2", DbType.Int32,
					(int)ValvoNia.Base.Enums.ToolProperty.Drilling_And_Countersinking);

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref wsHoleParam);

				tbl = new WsHoleParamset_Table(wsHoleParam);
			}
			catch (Exception e)
			{
				Log.WriteLog(e, "NormeLin.Plm.WsHoleParamset.WsHoleParamset_Factory.GetByWsAndDrill");
				tbl = null;
			}
			return tbl;
		}



		/// <summary>
		/// Get the tool list of a CNC (from the holes parameters list) to drill (and/or countersink) a given profile.
		/// </summary>
		/// <param name="cpyId"></param>
		public static WsHoleParamset_Table GetByCpyId(int cpyId)
		{
			DbCommand cmd = null;
			WsHoleParamset_Table tbl = null;
			SP_DataTable wsHoleParam = null;
			try
			{
				string requete = "";
				requete = "SELECT "+Environment.NewLine;
				requete += "wh.*," + Environment.NewLine;
				requete += "p.CPY_ID " + Environment.NewLine;
				requete += "FROM dbo.WSHOLE_PARAMSET wh " + Environment.NewLine;
				// Because these are inner joins, a parameter row is returned once for every
				// matching gap and detection row, and it is dropped when it has no gap row or no
				// matching CINEMA_PLAN entry.
				requete += "INNER JOIN dbo.WSHOLE_GAP whg on wh.WSH_ID = whg.WSH_ID " + Environment.NewLine;
				requete += "INNER JOIN dbo.GEO_TRACK_DETECT gtd on wh.WS_ID = gtd.WS_ID " + Environment.NewLine;
				requete += "INNER JOIN dbo.CINEMA_PLAN p on p.MAA_ID = gtd.MAA_ID and p.CPY_KEY = gtd.CPY_KEY " + Environment.NewLine;
				requete += "WHERE p.CPY_ID = @CPY_ID " + Environment.NewLine;
				// Keeps only rows whose X lies within half the scan distance of the gap X: with a
				// scan distance of 20 and WSH_X 100, a gap X of 108 passes (8 ≤ 10) and a gap X of
				// 112 fails (12 > 10).
				requete += "AND ABS(wh.WSH_X-whg.WSH_X) <=GTD_SCAN_DIST/2 "+Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(requete);
				ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);

				// The rows carry the extra CPY_ID column from the join, and the stored adapter is
				// built from this joined query.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref wsHoleParam);
                tbl = new WsHoleParamset_Table(wsHoleParam);
            }
			catch (Exception e)
			{
				Log.WriteLog(e, "NormeLin.Plm.WsHoleParamset.WsHoleParamset_Factory.GetByCpyId");
				tbl = null;
			}
			return tbl;
		}

		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// Fills a table supplied by the caller instead of building a new one, and it also
			// replaces the shared adapter.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("lscGetWsHoleParamsetAll",
					ref dataAdapter));
		}


		public static void DeleteAll()
		{
			// Removes every row of the table, and the work is passed directly to the connection
			// helper.
			ConnexionManager.PlmMain.DeleteAll("WSHOLE_PARAMSET");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("WSHOLE_PARAMSET");
		}

		/// <summary>
		/// Succeeds only if the shared adapter still matches this table, so it should be called
		/// before any other read on this class.
		/// </summary>
		public static void Save(WsHoleParamset_Table tblWsHoleParamset)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblWsHoleParamset);
		}

	}
}
