/*
 * Loads workstation–tool link rows (WS_TOOL) from the PlmMain connection, returns them as typed or
 * plain tables, and writes edits back. Three lookups call named stored procedures through
 * GetSPById or GetSPAll. The rest build SQL text, bind Int32 parameters where they filter by an
 * argument, and fill a table through GetSPTableEtDataAdapter. Every loader except GetToolingCor
 * stores the adapter it gets in one shared static field, and Save hands that field to SaveTable,
 * so Save works against whichever query ran last. Company filtering uses the CpyId() SQL function,
 * a bound @CPY_ID, or CurrentCompany.ID written into the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Tooling;

namespace NormeLin.Plm.WsTool
{
    using Usinage = ValvoNia.Base.Enums.Usinage;
    public static class WsTool_Factory
    {
        /// <summary>
        /// Adapter from the most recent load. Each loader that reaches its query replaces it, and
        /// Save reuses it. A table must therefore be saved before another load runs, or SaveTable
        /// gets the adapter of a different query. Being static, it is shared by every caller in the
        /// process.
        /// </summary>
        static DbDataAdapter adapter;

        /// <summary>
        /// Runs the WsToolGetByWsId procedure with WS_ID as its single parameter; the out argument
        /// replaces the shared adapter.
        /// </summary>
        public static WsTool_Table GetByWsId(int WS_ID)
        {
            return new WsTool_Table(ConnexionManager.PlmMain.GetSPById(cuk.CAD16.WsToolGetByWsId, cs.WS_ID, WS_ID, out adapter));
        }

        /// <summary>
        /// Same pattern as GetByWsId, keyed on TOL_ID through the WsToolGetByTolId procedure.
        /// </summary>
        public static WsTool_Table GetByTolId(int TOL_ID)
        {
            return new WsTool_Table(ConnexionManager.PlmMain.GetSPById(cuk.CAD16.WsToolGetByTolId, cs.TOL_ID, TOL_ID, out adapter));
        }

        /// <summary>
        /// Returns the tool placements on one company's workstations, with the tool name joined in
        /// from TOOLING. Placements without a WS_TOL_NUMPOS are dropped, and the rows are sorted by
        /// TOL_ID.
        /// </summary>
        public static WsTool_Table GetByCpyId(int cpyId, bool onlyUsedWs = false)
        {
            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "";
            requete += "SELECT";
            requete += " dbo.WS_TOOL.WS_ID,";
            requete += " dbo.WS_TOOL.TOL_ID,";
            requete += " dbo.WS_TOOL.WS_TOL_NUMPOS,";
            requete += " dbo.WS_TOOL.WS_TOL_PRM,";
            requete += " dbo.TOOLING.TOL_NAM";
            requete += "  FROM dbo.WS_TOOL";
            requete += "  INNER JOIN dbo.WS ON dbo.WS_TOOL.WS_ID = dbo.WS.WS_ID";
            requete += "  INNER JOIN dbo.TOOLING ON dbo.WS_TOOL.TOL_ID = dbo.TOOLING.TOL_ID";
            requete += "  INNER JOIN dbo.COMPANY ON dbo.WS.CPY_ID = dbo.COMPANY.CPY_ID";

            // When onlyUsedWs is true, workstations are limited to those V_WS_1 lists for the
            // company; when false, WS.CPY_ID is matched directly. Both branches open the WHERE
            // clause that the AND lines below extend, so one of them has to run first.
            if (onlyUsedWs)
            {
                requete += "  WHERE dbo.WS.WS_ID IN";
                requete += " (";
                requete += " SELECT WS_ID";
                requete += " FROM dbo.V_WS_1";
                requete += " WHERE";
                requete += " dbo.V_WS_1.CPY_ID = @CPY_ID";
                requete += "    )";
            }
            else
            {
                requete += "  WHERE dbo.WS.CPY_ID = @CPY_ID";
            }

            // A row also needs its workstation's company to equal the value of the SQL function
            // CpyId(). Asking for any other cpyId therefore returns no rows.
            requete += "   AND dbo.COMPANY.CPY_ID = CpyId()";
            requete += "   AND dbo.WS_TOOL.WS_TOL_NUMPOS is not null";
            requete += "   ORDER BY  dbo.WS_TOOL.TOL_ID";

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            // The company id is bound as an Int32 parameter rather than written into the SQL text.
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);

            // Fills tbl through the ref argument and keeps the returned adapter for a later Save.
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new WsTool_Table(tbl);
        }

        /// <summary>
        /// Reads the V_WS_TOOL_2 rows for one workstation and tool pair, with both ids bound as
        /// parameters.
        /// </summary>
        public static WsTool_Table GetByWsIdAndTolId(int wsId, int tolId)
        {
            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "SELECT * FROM SP.[V_WS_TOOL_2]";
            requete += "     where WS_ID = @WS_ID AND TOL_ID = @TOL_ID";

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddParameter(cmd, "@WS_ID", DbType.Int32, wsId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@TOL_ID", DbType.Int32, tolId);

            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new WsTool_Table(tbl);
        }

        /// <summary>
        /// Builds an IN list from include minus exclude. For example, include [5,7,9] with exclude
        /// [7] gives " IN (5,9)". Returns null, without touching the adapter, when include is null
        /// or empty or when every id is excluded. The result is wrapped in Tooling_Table, not
        /// WsTool_Table.
        /// </summary>
        public static Tooling_Table GetByWsIdList(List<int> include, List<int> exclude = null)
        {
            if (include is null || include.Count <= 0)
            {
                return null;
            }
            // The separator starts as " IN (" so that the first id opens the list, then becomes
            // "," for every later id. Duplicate ids in include are repeated in the list.
            string separator = " IN (";
            string clause = "";


            foreach (int Id in include)
            {
                // With no exclude list, every id is appended; otherwise only the ids absent from
                // exclude are appended.
                if (exclude is null)
                {
                    clause += separator + Id.ToString();
                    separator = ",";
                    continue;
                }
                if (!exclude.Contains(Id))
                {
                    clause += separator + Id.ToString();
                    separator = ",";
                    continue;
                }
            }
            // An empty clause means no id survived the filter. Returning null here avoids running
            // a WHERE WS_ID with nothing after it.
            if (clause.Length > 0)
            {
                clause += ")";
            }
            else
            {
                return null;
            }



            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "SELECT* FROM SP.[V_WS_TOOL_2]";
            // The ids go straight into the text as integers, so this command has no parameters.
            requete += "     where WS_ID " + clause;

            cmd = ConnexionManager.PlmMain.GetCommand(requete);

            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new Tooling_Table(tbl);
        }

        /// <summary>
        /// Loads every row through the WsToolGetAll procedure and replaces the shared adapter.
        /// </summary>
        public static WsTool_Table GetAll()
        {
            return new WsTool_Table(ConnexionManager.PlmMain.GetSPAll(cuk.CAD16.WsToolGetAll, out adapter));
        }



        /// <summary>
        /// Returns the distinct workstation, position and parameter rows where one tool is used in
        /// a company's workstations, including WS_NAM. Unlike GetByCpyId there is no CpyId()
        /// condition, and the table is returned as a plain DataTable.
        /// </summary>
        public static DataTable GetWsIdWsNamWsTolPrmByCpyIdAndTolId(int cpyId, int tolId)
        {
            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "SELECT Distinct";
            requete += " dbo.WS_TOOL.WS_ID,";
            requete += " dbo.WS.WS_NAM,";
            requete += " dbo.WS_TOOL.WS_TOL_NUMPOS,";
            requete += " dbo.TOOLING.TOL_ID,";
            requete += " dbo.WS.CPY_ID,";
            requete += " dbo.WS_TOOL.WS_TOL_PRM";
            requete += "  FROM dbo.WS_TOOL";
            requete += "  INNER JOIN dbo.WS ON dbo.WS_TOOL.WS_ID = dbo.WS.WS_ID";
            requete += "  INNER JOIN dbo.TOOLING ON dbo.WS_TOOL.TOL_ID = dbo.TOOLING.TOL_ID";
            requete += "  INNER JOIN dbo.COMPANY ON dbo.WS.CPY_ID = dbo.COMPANY.CPY_ID";
            requete += "  WHERE dbo.WS.CPY_ID = @CPY_ID";
            requete += "   AND dbo.WS_TOOL.WS_TOL_NUMPOS is not null";
            requete += "   AND dbo.TOOLING.TOL_ID = @TOL_ID";
            requete += "   ORDER BY  dbo.WS_TOOL.TOL_ID";

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@TOL_ID", DbType.Int32, tolId);

            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            return tbl;
        }

        /// <summary>
        /// Lists placements of macro tools (TOL_IS_MACRO = 1) on the current company's
        /// workstations. Each row carries the workstation name, the tool's MAC_ID and TOL_LIST_PRM,
        /// and a combined TOL_PARAM string built further down.
        /// </summary>
        public static DataTable GetWsMacro()
        {
            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "// GetWsMacro" + Environment.NewLine;
            requete += "SELECT * FROM" + Environment.NewLine;

            requete += "//V_WS_TOOL_2" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "WS_TOOL.WS_ID," + Environment.NewLine;
            requete += "WS_TOOL.TOL_ID," + Environment.NewLine;
            requete += "WS_TOOL.WS_TOL_PRM," + Environment.NewLine;
            requete += "WS_TOOL.WS_TOL_NUMPOS" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL WS_TOOL ) AS V_WS_TOOL_2" + Environment.NewLine;

            // The inner join keeps only placements whose workstation appears in V_WS_1; C_ID is
            // that workstation's company, which the final WHERE tests.
            requete += "INNER JOIN //V_WS_2" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "V_WS_1.CPY_ID C_ID," + Environment.NewLine;
            requete += "V_WS_1.WS_ID," + Environment.NewLine;
            requete += "V_WS_1.WS_NAM" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.V_WS_1 V_WS_1 ) AS V_WS_2" + Environment.NewLine;

            requete += "ON" + Environment.NewLine;
            requete += "V_WS_TOOL_2.WS_ID = V_WS_2.WS_ID" + Environment.NewLine;

            requete += "INNER JOIN //V_TOL_1" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "TOOLING_1.MAC_ID," + Environment.NewLine;
            requete += "TOOLING_1.TOL_ID," + Environment.NewLine;
            requete += "TOOLING_1.TOL_LIST_PRM" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.TOOLING TOOLING_1" + Environment.NewLine;
            requete += "WHERE" + Environment.NewLine;
            requete += "TOOLING_1.TOL_IS_MACRO = 1" + Environment.NewLine;

            requete += ") AS V_TOL_1" + Environment.NewLine;
            requete += "ON" + Environment.NewLine;
            requete += "V_WS_TOOL_2.TOL_ID = V_TOL_1.TOL_ID" + Environment.NewLine;

            // The joined subquery computes TOL_PARAM for each tool/workstation pair. FOR XML
            // PATH('') concatenates the pair's distinct WS_TOL_PRM values, each prefixed with ','.
            // STUFF(...,1,1,'') then drops the first character: values A and B give ",A,B" and
            // then "A,B". As a LEFT JOIN, an unmatched pair keeps its row with TOL_PARAM null.
            requete += "LEFT JOIN" + Environment.NewLine;
            requete += "(SELECT" + Environment.NewLine;
            requete += "V_WS_TOOL_3.TOL_ID,";
            requete += "V_WS_TOOL_3.WS_ID,";
            requete += "STUFF(" + Environment.NewLine;
            requete += "(" + Environment.NewLine;
            requete += "SELECT" + Environment.NewLine;
            requete += "DISTINCT ";
            requete += "','";
            // Each parameter is converted to varchar(1008) before concatenation, so a longer value
            // is cut to 1008 characters.
            requete += " + CONVERT(Varchar(1008), WS_TOL_PRM)" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL V_WS_TOOL_3" + Environment.NewLine;
            requete += "WHERE" + Environment.NewLine;
            requete += "V_WS_TOOL_2.TOL_ID = V_WS_TOOL_3.TOL_ID" + Environment.NewLine;
            requete += "AND";
            requete += " V_WS_TOOL_2.WS_ID = V_WS_TOOL_3.WS_ID ";
            requete += "FOR XML PATH ('')" + Environment.NewLine;
            requete += ")," + Environment.NewLine;
            requete += "1, 1," + Environment.NewLine;
            requete += "''" + Environment.NewLine;

            requete += ") AS TOL_PARAM" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL V_WS_TOOL_2" + Environment.NewLine;

            requete += ") AS V_WS_TOOL_3" + Environment.NewLine;
            requete += "ON" + Environment.NewLine;
            requete += "V_WS_TOOL_2.TOL_ID = V_WS_TOOL_3.TOL_ID" + Environment.NewLine;

            requete += "AND" + Environment.NewLine;
            requete += "V_WS_TOOL_2.WS_ID = V_WS_TOOL_3.WS_ID ";

            // A row is kept when the tool's MAC_ID is one of a fixed list of values, or when its
            // TOL_LIST_PRM starts with "LIST". The company id is written into the text from
            // CurrentCompany.ID.
            requete += "WHERE" + Environment.NewLine;
            requete += "( V_TOL_1.MAC_ID = 3" + Environment.NewLine;
            requete += "OR V_TOL_1.MAC_ID = 196611" + Environment.NewLine;
            requete += "OR V_TOL_1.MAC_ID = 131075" + Environment.NewLine;
            requete += "OR V_TOL_1.MAC_ID = 262147" + Environment.NewLine;
            requete += "OR V_TOL_1.MAC_ID = 524289" + Environment.NewLine;
            requete += "OR V_TOL_1.MAC_ID = 65539 " + Environment.NewLine;
            requete += "OR V_TOL_1.TOL_LIST_PRM like 'LIST%' )" + Environment.NewLine;
            requete += "AND V_WS_2.C_ID = " + CurrentCompany.ID + Environment.NewLine;
            requete += "ORDER BY V_TOL_1.TOL_ID" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            // Making WS_ID the primary key lets callers use Rows.Find by workstation id. DataTable
            // refuses the key if any WS_ID appears on more than one returned row.
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["WS_ID"] };
            return tbl;
        }

        /// <summary>
        /// Uses the same base joins as GetWsMacro, but without TOL_PARAM. It filters through a
        /// second join on a shorter MAC_ID list, every value of which is also in GetWsMacro's list,
        /// and has no TOL_LIST_PRM alternative.
        /// </summary>
        public static DataTable GetWsMacroSubBar()
        {
            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "// GetWsMacroSubBar" + Environment.NewLine;
            requete += "SELECT * FROM" + Environment.NewLine;

            requete += "//V_WS_TOOL_2" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "WS_TOOL.WS_ID," + Environment.NewLine;
            requete += "WS_TOOL.TOL_ID," + Environment.NewLine;
            requete += "WS_TOOL.WS_TOL_PRM," + Environment.NewLine;
            requete += "WS_TOOL.WS_TOL_NUMPOS" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL WS_TOOL ) AS V_WS_TOOL_2" + Environment.NewLine;

            requete += "INNER JOIN //V_WS_2" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "V_WS_1.CPY_ID C_ID," + Environment.NewLine;
            requete += "V_WS_1.WS_ID," + Environment.NewLine;
            requete += "V_WS_1.WS_NAM" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.V_WS_1 V_WS_1 ) AS V_WS_2" + Environment.NewLine;

            requete += "ON" + Environment.NewLine;
            requete += "V_WS_TOOL_2.WS_ID = V_WS_2.WS_ID" + Environment.NewLine;

            requete += "INNER JOIN //V_TOL_1" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "TOOLING_1.MAC_ID," + Environment.NewLine;
            requete += "TOOLING_1.TOL_ID," + Environment.NewLine;
            requete += "TOOLING_1.TOL_LIST_PRM" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.TOOLING TOOLING_1" + Environment.NewLine;
            requete += "WHERE" + Environment.NewLine;
            requete += "TOOLING_1.TOL_IS_MACRO = 1" + Environment.NewLine;

            requete += ") AS V_TOL_1" + Environment.NewLine;
            requete += "ON" + Environment.NewLine;
            requete += "V_WS_TOOL_2.TOL_ID = V_TOL_1.TOL_ID" + Environment.NewLine;

            // This subquery's MAC_ID comes from the same TOOLING row as V_TOL_1, since both match
            // on TOL_ID. Being an INNER JOIN, it drops pairs with no match.
            requete += "INNER JOIN" + Environment.NewLine;
            requete += "( SELECT DISTINCT" + Environment.NewLine;
            requete += "WS_TOOL_3.WS_ID," + Environment.NewLine;
            requete += "WS_TOOL_3.TOL_ID," + Environment.NewLine;
            requete += "TOOLING_3.MAC_ID" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL WS_TOOL_3" + Environment.NewLine;
            requete += "INNER JOIN SP.TOOLING TOOLING_3 ON WS_TOOL_3.TOL_ID = TOOLING_3.TOL_ID" + Environment.NewLine;
            requete += ") AS V_WS_TOOL_3" + Environment.NewLine;
            requete += "ON" + Environment.NewLine;
            requete += "V_WS_TOOL_2.TOL_ID = V_WS_TOOL_3.TOL_ID" + Environment.NewLine;

            requete += "AND" + Environment.NewLine;
            requete += "V_WS_TOOL_2.WS_ID = V_WS_TOOL_3.WS_ID " + Environment.NewLine;

            requete += "WHERE" + Environment.NewLine;
            requete += "( V_WS_TOOL_3.MAC_ID = 131075" + Environment.NewLine;
            requete += "OR V_WS_TOOL_3.MAC_ID = 3" + Environment.NewLine;
            requete += "OR V_WS_TOOL_3.MAC_ID = 262147 )" + Environment.NewLine;
            // The company id is inlined from CurrentCompany.ID in the same way as in GetWsMacro.
            requete += "AND V_WS_2.C_ID = " + CurrentCompany.ID + Environment.NewLine;
            requete += "ORDER BY V_WS_TOOL_3.TOL_ID" + Environment.NewLine;
            requete += Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            // Same rule as in GetWsMacro: each WS_ID must be unique across the returned rows for
            // the key to be accepted.
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["WS_ID"] };
            return tbl;
        }

        /// <summary>
        /// GetToolingOnlySubContracting
        /// </summary>
        public static DataTable GetToolingOnlySubContracting()
        {
            // Returns the TOL_ID of each tool placed on a current-company workstation listed in
            // V_WS_1. The LEFT JOIN to SUB_TOOL matches only on WS_ID, and none of its columns is
            // selected. A placement therefore yields one row per sub-contracting tool (TOL_IS_SUB
            // = 1) on the same workstation, or a single row when there is none.
            SP_DataTable tbl = null;
            DbCommand cmd = null;

            string requete = "// GetToolingOnlySubContracting" + Environment.NewLine;
            requete += // V_TOOL_MACRO_SOUS_TRAITANCE
            "SELECT * FROM" + Environment.NewLine;
            requete += "( SELECT" + Environment.NewLine;
            requete += "TOOLING.TOL_ID" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL" + Environment.NewLine;
            requete += "INNER JOIN SP.V_WS_1 ON WS_TOOL.WS_ID = V_WS_1.WS_ID" + Environment.NewLine;
            requete += "INNER JOIN SP.COMPANY COMPANY_1 ON V_WS_1.CPY_ID = COMPANY_1.CPY_ID" + Environment.NewLine;
            requete += "INNER JOIN SP.TOOLING ON WS_TOOL.TOL_ID = TOOLING.TOL_ID" + Environment.NewLine;
            requete += "LEFT JOIN" + Environment.NewLine;
            requete += //SUB_TOOL
"(SELECT" + Environment.NewLine;
            requete += "WS_TOOL.TOL_ID," + Environment.NewLine;
            requete += "WS_TOOL.WS_ID," + Environment.NewLine;
            requete += "WS_TOOL.WS_TOL_PRM AS TOL_SUB_PRM" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.WS_TOOL" + Environment.NewLine;
            requete += "WHERE (WS_TOOL.TOL_ID IN" + Environment.NewLine;
            requete += "(SELECT" + Environment.NewLine;
            requete += "TOOLING_1.TOL_ID" + Environment.NewLine;
            requete += "FROM" + Environment.NewLine;
            requete += "SP.TOOLING TOOLING_1" + Environment.NewLine;
            requete += "WHERE (TOOLING_1.TOL_IS_SUB = 1)" + Environment.NewLine;
            requete += "))" + Environment.NewLine;
            requete += ") SUB_TOOL" + Environment.NewLine;
            requete += "ON WS_TOOL.WS_ID = SUB_TOOL.WS_ID" + Environment.NewLine;
            // CurrentCompany.ID is inlined here, and the verbatim string continues across lines to
            // close the derived table.
            requete += "WHERE (COMPANY_1.CPY_ID = " + CurrentCompany.ID + @")

            ) AS V_TOOL_MACRO_SOUS_TRAITANCE" + Environment.NewLine;

            // The outer ORDER BY sorts on the single TOL_ID column that the derived table exposes.
            requete += "ORDER BY TOL_ID" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);


            return tbl;
        }


        /// <summary>
        /// Collects the MAC_ID values that V_TOL_H_MAC lists for one workstation and converts each
        /// to Usinage. The HashSet collapses repeats, and a workstation with no rows gives an empty
        /// set. The adapter returned here is discarded, so the shared field and Save are
        /// unaffected.
        /// </summary>
        public static HashSet<Usinage> GetToolingCor(int wsId)
        {
            string requete;
            SP_DataTable SP_tbl = null;
            DbCommand cmd = null;
            HashSet<Usinage> set = new HashSet<Usinage>();

            requete = "Select MAC_ID FROM dbo.V_TOL_H_MAC";
            // wsId is interpolated into the text as an integer, not bound as a parameter.
            requete += $"  WHERE V_TOL_H_MAC.WS_ID = {wsId}";
            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref SP_tbl);

            foreach (DataRow dr in SP_tbl.Rows)
            {
                Usinage machine = dr[cs.MAC_ID].ToEnumType<Usinage>();
                set.Add(machine);
            }
            return set;
        }

        /// <summary>
        /// Writes the changes in tblWsTool back through SaveTable, using the adapter kept by the
        /// last load. Call it after loading tblWsTool with one of the methods above and before any
        /// other load.
        /// </summary>
        public static void Save(WsTool_Table tblWsTool)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblWsTool);
        }
    }
}
