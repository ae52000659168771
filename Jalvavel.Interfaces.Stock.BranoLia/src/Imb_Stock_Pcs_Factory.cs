/*
 * Loads and saves Imb_Stock_Pcs tables through the MySQL connection by building a command string,
 * filling a table and keeping the data adapter in one static field. Every load replaces that
 * adapter, so Save writes through the adapter of the most recent Get call. Load failures are
 * logged and rethrown unchanged.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.MySQL;
using System;
using System.Data.Common;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
	public static class Imb_Stock_Pcs_Factory
	{
		/// <summary>
		/// Shared by all callers; each Get call overwrites it, so interleaved loads on different
		/// threads or for different tables make Save use the wrong adapter.
		/// </summary>
		private static DbDataAdapter dbdaImbStockPcs;

		public static Imb_Stock_Pcs_Table GetForNestingNotProcessByService(int numBon, string depot)
		{
			try
			{
				SP_DataTable dt = null;
				string cmdStr = ae.qa(24165) + numBon.ToString() + ae.qa(10261) + 0;
				// A null depot throws at Trim, and a blank one omits the depot condition entirely.
				if (depot.Trim() != string.Empty)
				{
					// Backslashes are doubled before quotes are doubled so that the backslashes
					// added for escaping are not escaped a second time.
					string safeDepot = depot.Replace("\\", "\\\\").Replace("'", "''");
					cmdStr += ae.qa(10250) + safeDepot + ae.qa(10346);
				}
				DbCommand cmd = MySQLConnexionManager.Connexion.GetCommand(cmdStr);
				dbdaImbStockPcs = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, out dt, false);
				return new Imb_Stock_Pcs_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, ae.qa(10344), "");
				throw;
			}
		}

		public static Imb_Stock_Pcs_Table GetEmpty()
		{
			try
			{
				SP_DataTable dt = null;
				string cmdStr = ae.qa(10457);
				DbCommand cmd = MySQLConnexionManager.Connexion.GetCommand(cmdStr);
				dbdaImbStockPcs = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, out dt, false);
				return new Imb_Stock_Pcs_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, ae.qa(10108), "");
				throw;
			}
		}

		public static void Save(Imb_Stock_Pcs_Table tblImbStockPcs)
		{
			// AcceptChanges runs only after SaveTable returns, so if the save throws, the pending
			// changes stay marked for a retry.
			MySQLConnexionManager.Connexion.SaveTable(dbdaImbStockPcs, tblImbStockPcs);
			tblImbStockPcs.AcceptChanges();
		}
	}
}
