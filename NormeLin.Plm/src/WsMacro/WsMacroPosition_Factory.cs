/*
 * Loads WS_MACRO_POSITION rows into WsMacroPosition_Table, deletes them, builds an empty table and
 * saves changes, using the main connection when none is passed. Each load method stores its
 * adapter in one static field shared by all callers, and Save writes through that adapter, so Save
 * needs a prior load and uses the latest one's adapter. Query and parameter texts come from lm.iwe
 * lookups.
 */
using System.Data.Common;
using NormeLin;

namespace NormeLin.Plm.WsMacro
{
	/// <summary>
	/// Acces au fonctions base de données concernant les WS_MACRO_POSITION
	/// </summary>
	public static class WsMacroPosition_Factory
	{
		#region DbDataAdapter

		/// <summary>
		/// Replaced by every load call; DeleteAll leaves it unchanged.
		/// </summary>
		static DbDataAdapter dataAdapter;

		#endregion

		#region GetAll

		public static WsMacroPosition_Table GetAll(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			return new WsMacroPosition_Table(cnxObject.GetSPAll(lm.iwe(404353), out dataAdapter));
		}

		#endregion

		#region DeleteAll

		public static void DeleteAll(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			cnxObject.DeleteAll(lm.iwe(404371));
		}

		#endregion

		#region GetEmptyTable

		/// <summary>
		/// The empty table and its adapter come from the given connection, or from the main
		/// connection when none is given.
		/// </summary>
		public static WsMacroPosition_Table GetEmptyTable(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			// An empty table still replaces the stored adapter, so a table loaded earlier is then
			// saved through this one's adapter.
			return new WsMacroPosition_Table(cnxObject.GetEmptyDataTable(lm.iwe(404306), out dataAdapter));
		}

		#endregion
	
		#region GetByWsId

		public static WsMacroPosition_Table GetByWsId(int wsId, ConnectionMsSql cnxObject=null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			string sSql = "";
			// The query is five looked-up pieces joined by line breaks; wsId goes in as an int
			// parameter, not into the text.
			sSql +=  lm.iwe(404943) + System.Environment.NewLine;
			sSql +=  lm.iwe(404014) + System.Environment.NewLine;
			sSql +=  lm.iwe(404176) + System.Environment.NewLine;
			sSql +=  lm.iwe(404021) + System.Environment.NewLine;
			sSql +=  lm.iwe(404278) + System.Environment.NewLine;
			DbCommand cmd = cnxObject.GetCommand(sSql);
			SP_DataTable dt = null;
			cnxObject.AddIntParameter(cmd,lm.iwe(404185), wsId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dt);
			return new WsMacroPosition_Table(dt);
		}

		#endregion

		#region GetByCpyId

		public static WsMacroPosition_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject=null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			string sSql = "";
			// Same pattern as GetByWsId, with six pieces and cpyId as the parameter.
			sSql +=  lm.iwe(404649) + System.Environment.NewLine;
			sSql +=  lm.iwe(404674) + System.Environment.NewLine;
			sSql +=  lm.iwe(404822) + System.Environment.NewLine;
			sSql +=  lm.iwe(404660) + System.Environment.NewLine;
			sSql +=  lm.iwe(404849) + System.Environment.NewLine;
			sSql +=  lm.iwe(404728) + System.Environment.NewLine;
			DbCommand cmd = cnxObject.GetCommand(sSql);
			SP_DataTable dt = null;
			cnxObject.AddIntParameter(cmd,lm.iwe(404868), cpyId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dt);
			return new WsMacroPosition_Table(dt);
		}

		#endregion
	
		#region Save

		public static void Save(WsMacroPosition_Table tbl, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			// The stored adapter is used whichever connection produced it; only the connection
			// object comes from the argument.
			cnxObject.SaveTable(dataAdapter, tbl);
		}

		#endregion
	}
}
