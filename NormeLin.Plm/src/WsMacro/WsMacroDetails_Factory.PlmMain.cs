/*
 * Loads and saves WS_MACRO_DETAILS rows, mostly by building SQL text line by line and running it
 * through the connection helpers. Each loader gets back a filled table plus a DbDataAdapter, which
 * it keeps in the one static field; Save later pushes a table's changes through that adapter.
 * Detail rows are tied to macro definitions by matching the pair WSMACD_CAT and WSMACD_VER against
 * MACF_CAT and MACF_VER. The delete methods run at once and leave the stored adapter as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.WsMacro
{
	/// <summary>
	/// All methods share the static adapter dataAdapter, so Save writes back through whichever query ran
	/// last on any thread; load and save the same table in sequence.
	/// </summary>
	public static class WsMacroDetails_Factory
	{
		public static WsMacroDetails_Table GetAll(ConnectionMsSql cnxObject = null)
		{
			// A null connection falls back to ConnexionManager.PlmMain; every method here that
			// takes a connection uses this same default.
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			// Stores the adapter in dataAdapter so a later Save can push changes made to this table.
			return new WsMacroDetails_Table(cnxObject.GetSPAll("sp_WSMACD_GetAll", out dataAdapter));
		}

		/// <summary>
		/// Inner-joins each detail row to its FOU_MAC definition, so detail rows with no matching
		/// category and version pair are left out, and the result also carries the FOU_MAC columns.
		/// </summary>
		public static WsMacroDetails_Table GetAllExtended(int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable outTable=null;
			string cqs="";
			cqs+="SELECT * "+Environment.NewLine;
			cqs+="FROM WS_MACRO_DETAILS"+Environment.NewLine;
			cqs+="JOIN FOU_MAC"+Environment.NewLine;
			cqs+="ON WSMACD_CAT=MACF_CAT"+Environment.NewLine;
			cqs+="AND"+Environment.NewLine;
			cqs+="WSMACD_VER=MACF_VER"+Environment.NewLine;
			DbCommand cmd = cnxObject.GetCommand(cqs);
			cnxObject.AddIntParameter(cmd,"@cpyId",cpyId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out outTable);
			// The key lets rows be found by WSMACD_ID, but it also needs WSMACD_ID to be unique:
			// if two FOU_MAC rows share one category and version, a detail row appears twice and
			// DataTable throws when the key is set.
			outTable.PrimaryKey=new DataColumn[]{outTable.Columns["WSMACD_ID"]};
			return new WsMacroDetails_Table(outTable);
		}

		/// <summary>
		/// Runs the stored procedure directly and does not replace dataAdapter.
		/// </summary>
		public static void DeleteAll(ConnectionMsSql cnxObject=null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			cnxObject.DeleteAll("sp_WSMACD_DeleteAll");
		}

		public static WsMacroDetails_Table GetEmptyTable(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			// Also replaces dataAdapter, so rows added to this empty table are saved with the empty-table
			// adapter.
			return new WsMacroDetails_Table(cnxObject.GetEmptyDataTable("sp_WSMACD_GetEmptyTable", out dataAdapter));
		}

		public static WsMacroDetails_Table GetByWsId(int wsId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable outTable=null;
			string cqs="";
			cqs+="SELECT * "+Environment.NewLine;
			cqs+="FROM WS_MACRO_DETAILS"+Environment.NewLine;
			// The workstation id goes in as a parameter rather than into the text; the table holds
			// only WS_MACRO_DETAILS columns, with no FOU_MAC data.
			cqs+="WHERE WS_ID=@wsId"+Environment.NewLine;
			DbCommand cmd = cnxObject.GetCommand(cqs);
			cnxObject.AddIntParameter(cmd, "@wsId", wsId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out outTable);
			outTable.PrimaryKey=new DataColumn[]{outTable.Columns["WSMACD_ID"]};
			return new WsMacroDetails_Table(outTable);
		}

		public static WsMacroDetails_Table GetByWsIdExtended(int wsId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable outTable=null;
			string cqs="";
			// The join is wrapped in the derived table T and filtered by WS_ID outside it, which
			// gives the same rows as GetAllExtended limited to one workstation.
			cqs+="SELECT * "+Environment.NewLine;
			cqs+="FROM "+Environment.NewLine;
			cqs+="("+Environment.NewLine;
			cqs+="SELECT * "+Environment.NewLine;
			cqs+="FROM WS_MACRO_DETAILS"+Environment.NewLine;
			cqs+="JOIN FOU_MAC"+Environment.NewLine;
			cqs+="ON WSMACD_CAT=MACF_CAT"+Environment.NewLine;
			cqs+="AND"+Environment.NewLine;
			cqs+="WSMACD_VER=MACF_VER"+Environment.NewLine;
			cqs+=") T"+Environment.NewLine;
			cqs+="WHERE WS_ID=@wsId"+Environment.NewLine;
			DbCommand cmd = cnxObject.GetCommand(cqs);
			cnxObject.AddIntParameter(cmd, "@wsId", wsId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out outTable);
			outTable.PrimaryKey=new DataColumn[]{outTable.Columns["WSMACD_ID"]};
			return new WsMacroDetails_Table(outTable);
		}

		public static SP_DataTable GetMacrosInfos(int wsId, int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable outTable=null;
			string cqs="";
			// Returns one row for each macro and matching detail row; WSMACD_ID and APP_NAM come
			// back NULL for macros the workstation has no detail for, because both joins are LEFT.
			cqs+="SELECT M.MACF_ID,T.WSMACD_ID,M.MACF_NAM,G.MACFX_NUM,T.APP_NAM"+Environment.NewLine;
			cqs+="FROM ("+Environment.NewLine;
			cqs+="SELECT  MACF_ID,MACF_NAM,MACF_CAT,MACF_VER "+Environment.NewLine;
			cqs+="FROM FOU_MAC "+Environment.NewLine;

			// UNION adds the company's MRK_CPY_MAC_DEL macros to the FOU_MAC ones and drops exact
			// duplicate rows; the result columns take the MACF_ names of the first SELECT.
			cqs+="UNION"+Environment.NewLine;
			cqs+="SELECT  MACD_ID,MACD_NAM,MACD_CAT,MACD_VER"+Environment.NewLine;
			cqs+="FROM MRK_CPY_MAC_DEL"+Environment.NewLine;
			cqs+="WHERE CPY_ID = @cpyId"+Environment.NewLine;


			cqs+=") M"+Environment.NewLine;
			cqs+="LEFT JOIN "+Environment.NewLine;
			cqs+="("+Environment.NewLine;
			cqs+="SELECT *"+Environment.NewLine;
			cqs+="FROM WS_MACRO_DETAILS"+Environment.NewLine;
			// A wsId of -1 means no workstation filter: T then holds every detail row, so one
			// macro can show up once for each detail row that matches it.
			if (wsId != -1)
				cqs+="WHERE WS_ID=@wsId"+Environment.NewLine;
			cqs+=") T"+Environment.NewLine;
			cqs+="ON T.WSMACD_CAT=M.MACF_CAT"+Environment.NewLine;
			cqs+="AND T.WSMACD_VER=M.MACF_VER "+Environment.NewLine;
			cqs+="LEFT JOIN "+Environment.NewLine;
			cqs+="(SELECT * "+Environment.NewLine;
			cqs+="FROM MACRO_OF_POST"+Environment.NewLine;
			cqs+="WHERE POS_CPY_ID=@cpyId)G "+Environment.NewLine;
			cqs+="ON M.MACF_ID = G.MAC_ID"+Environment.NewLine;
			cqs+="ORDER BY APP_NAM,MACF_NAM"+Environment.NewLine;

			DbCommand cmd = cnxObject.GetCommand(cqs);
			// The parameter is added only when the WHERE text was added; for example, wsId 5 gets
			// both and -1 gets neither, which keeps the SQL and the parameters in step.
			if (wsId != -1)
				cnxObject.AddIntParameter(cmd,"@wsId", wsId);
			cnxObject.AddIntParameter(cmd, "@cpyId", cpyId);
			// No primary key is set on this table, since MACF_ID can repeat across rows.
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out outTable, false);
			return outTable;
		}

		public static SP_DataTable GetDefaultWsPerMacfNam(int cpyId, ConnectionFlavorBase cnxObject=null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			SP_DataTable outTable=null;
			string cqs="";
			// Lists each macro with the default workstation (WS_DEF=1) that has a detail row for
			// its category and version, keeping only rows whose MACRO_OF_POST entry has POS_CPY_ID
			// equal to cpyId.
			cqs+="SELECT M.MACF_ID,M.MACF_NAM,W.WS_ID,W.WS_NAM"+Environment.NewLine;
			cqs+="FROM MACROF M"+Environment.NewLine;
			cqs+="JOIN WSMACD MD"+Environment.NewLine;
			cqs+="ON M.MACF_CAT = MD.WSMACD_CAT"+Environment.NewLine;
			cqs+="AND M.MACF_VER = MD.WSMACD_VER"+Environment.NewLine;
			cqs+="JOIN WS W"+Environment.NewLine;
			cqs+="ON MD.WS_ID=W.WS_ID"+Environment.NewLine;
			cqs+="AND W.WS_DEF=1"+Environment.NewLine;
			cqs+="LEFT JOIN MACRO_OF_POST MOF"+Environment.NewLine;
			cqs+="ON M.MACF_ID = MOF.MAC_ID "+Environment.NewLine;
			cqs+="WHERE POS_CPY_ID = @cpyId"+Environment.NewLine;
			cqs+="ORDER BY M.MACF_NAM"+Environment.NewLine;

			DbCommand command = cnxObject.GetCommand(cqs);
			cnxObject.AddIntParameter(command, "@cpyId", cpyId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out outTable, false);
			return outTable;
		}

		public static int DeleteMacroInfos(int wsId, MacroTechnology[] macroTechnologies, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;

			// The set removes repeated values; for example, three entries with two alike give two
			// ids. A null array makes Select throw before any SQL is built.
			HashSet<int> macroTechnologyIds= new HashSet<int>();
			macroTechnologyIds.UnionWith( macroTechnologies.Select(macroTech => (int)macroTech));
			string cqs = "";
			cqs += "DELETE FROM WS_MACRO_DETAILS"+Environment.NewLine;
			cqs += "WHERE WSMACD_ID IN (" + Environment.NewLine;
			cqs += "SELECT WSMACD_ID" + Environment.NewLine;
			cqs += "FROM "+Environment.NewLine;
			cqs += "(" + Environment.NewLine;
			cqs += "SELECT WSMACD_CAT,WSMACD_VER,WSMACD_ID"+Environment.NewLine;
			cqs += "FROM WS_MACRO_DETAILS"+Environment.NewLine;
			cqs += ") WSMACD "+Environment.NewLine;
			cqs += "JOIN FOU_MAC "+Environment.NewLine;
			cqs += "ON WSMACD_CAT=MACF_CAT" + Environment.NewLine;
			cqs += "AND "+Environment.NewLine;
			cqs += "WSMACD_VER=MACF_VER" + Environment.NewLine;
			cqs += "WHERE  WS_ID = @wsId" + Environment.NewLine;
			cqs += "AND" + Environment.NewLine;
			cqs += "MACF_CMD_ID IN " + Environment.NewLine;
			// Deletes the workstation's detail rows whose macro has a MACF_CMD_ID found among the
			// MAC_COD values of MADT rows with the given ids.
			cqs += "( SELECT MAC_COD FROM MADT WHERE MAC_ID in"+Environment.NewLine;
			cqs += "(" + Environment.NewLine;
			// The id list travels as one parameter, which the server function splits into integer
			// rows.
			cqs += "SELECT Item FROM dbo.fn_ParseTextToIntegerArray(@macroTechnologyString)" + Environment.NewLine;
			cqs += ")" + Environment.NewLine;
			cqs += ")" + Environment.NewLine;
			cqs += ")" + Environment.NewLine;

			DbCommand command = cnxObject.GetCommand(cqs);
			cnxObject.AddIntParameter(command, "@wsId", wsId);

			// Only ConnectionMsSqlBase can add the id-list parameter, so other connection types
			// throw before anything runs.
			if (cnxObject is ConnectionMsSqlBase)
			{
				((ConnectionMsSqlBase)cnxObject).AddIdListParameter(command, macroTechnologyIds, "@macroTechnologyString");
				// Returns the number of rows affected as reported by ExecuteNonQuery.
				return command.ExecuteNonQuery();
			}
			else
				throw new ArgumentOutOfRangeException("Unexpected type of connection.");
		}

		public static string GetDeleteMacroInfosQueryString()
		{
            	string cqs="";

				cqs+="DELETE FROM WS_MACRO_DETAILS"+Environment.NewLine;
            	cqs+="WHERE WSMACD_ID IN ("+Environment.NewLine;
            	cqs+="SELECT WSMACD_ID     "+Environment.NewLine;
            	cqs+="FROM "+Environment.NewLine;
            	cqs+="(                      "+Environment.NewLine;
            	cqs+="SELECT WSMACD_CAT,WSMACD_VER,WSMACD_ID"+Environment.NewLine;
			    cqs+="FROM WS_MACRO_DETAILS"+Environment.NewLine;
			    cqs+=") WSMACD "+Environment.NewLine;
				cqs+="JOIN FOU_MAC "+Environment.NewLine;
				cqs+="ON WSMACD_CAT=MACF_CAT"+Environment.NewLine;
				cqs+="AND "+Environment.NewLine;
				cqs+="WSMACD_VER=MACF_VER"+Environment.NewLine;
				cqs+="WHERE  WS_ID = @wsId"+Environment.NewLine;
				cqs+="AND"+Environment.NewLine;
				cqs+="MACF_CMD_ID IN "+Environment.NewLine;
				cqs+="( SELECT MAC_COD FROM MADT WHERE MAC_ID in"+Environment.NewLine;
				cqs+="(  "+Environment.NewLine;
				cqs+="SELECT Item FROM dbo.fn_ParseTextToIntegerArray(@macroTechnologyString)"+Environment.NewLine;
				cqs+=") "+Environment.NewLine;
				cqs+=") "+Environment.NewLine;
				cqs+=") "+Environment.NewLine;

                return cqs;
		}

		public static void Save(WsMacroDetails_Table tbl, ConnectionMsSql cnxObject=null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.PlmMain;
			// Relies on dataAdapter set by the last load; calling Save before any load passes a null
			// adapter.
			cnxObject.SaveTable(dataAdapter, tbl);
		}

		/// <summary>
		/// Set by GetAll, GetAllExtended, GetEmptyTable, GetByWsId, GetByWsIdExtended,
		/// GetMacrosInfos and GetDefaultWsPerMacfNam, and stays null until one of them runs.
		/// </summary>
		private static DbDataAdapter dataAdapter;
	}
}
