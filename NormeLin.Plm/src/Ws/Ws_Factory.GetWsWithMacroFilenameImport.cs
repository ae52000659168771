/*
 * Builds SQL text for workstation (WS) lookups, runs it through a connection object
 * (ConnexionManager.PlmMain unless one is passed) with GetCommand, then fills a table with
 * GetSPTableEtDataAdapter. Results are returned either as the raw table or wrapped in a Ws_Table.
 * Each method assigns the adapter result to the class-level aav, so every call overwrites what the
 * previous call stored there. Optional filters are added to the query text only when their
 * argument is positive, and parameters are attached after GetCommand. Two methods post-process the
 * filled table: one adds a typed TYPE column derived from EXTENSION, the other sets WS_ID as
 * primary key.
 */
namespace NormeLin.Plm.Ws;

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ValvoNia.Cad;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
public static partial class Ws_Factory
{
    #region Methodes

    /// <summary>
    /// Obtention de la jointure entre les tables WS et MACRO_FILE_CAD_WS à partir d'une liste de WS_ID
    /// </summary>
    /// <param name="wsIdList">Liste de WS_ID</param>
    /// <returns></returns>
    public static DataTable GetWsWithMacroFilenameImport(List<int> wsIdList)
    {
        // The extension filter sits in the LEFT JOIN's ON clause, not in WHERE, so a WS with no
        // matching macro still comes back once with null macro columns, while a WS with several
        // matching macros comes back once per macro. An empty list becomes "IN (NULL)", which
        // matches no row, instead of the invalid "IN ()"; the list {4,7} becomes "IN (4,7)".
        var cmdTxt = "";

        // --- PROC --->>
        cmdTxt += "SELECT WS.WS_ID , WS.LIB_WS , MACRO_FILE_CAD_WS.MACRO_FILENAME , MACRO_FILE_CAD_WS.EXTENSION , "
                                            + "MACRO_FILE_CAD_WS.IS_BUNDLE_ALLOWED ,"
                                            + "MACRO_FILE_CAD_WS.IS_PERSONALISED , "
                                            + "MACRO_FILE_CAD_WS.IS_COMPLETION_ALLOWED "
                                            + "FROM WS "
                                            + "LEFT JOIN Macro_Ws_With_Org_Ws AS MACRO_FILE_CAD_WS ON WS.WS_ID = MACRO_FILE_CAD_WS.WS_ID "
                                            + "AND MACRO_FILE_CAD_WS.EXTENSION IN ('" + MacroFileType.DotNet.GetDescription().ToUpper()
                                            + "' , '" + MacroFileType.Mcr.GetDescription().ToUpper()
                                            + "' , '" + MacroFileType.Mvb.GetDescription().ToUpper()
                                            + "' , '" + MacroFileType.Python.GetDescription().ToUpper()
                                            + "') WHERE WS.WS_ID IN (" + (wsIdList.Count > 0 ? string.Join(",", wsIdList) : "NULL") + ")" + System.Environment.NewLine;

        // TYPE is not read from the database; it is added to the table after the fill and computed
        // from EXTENSION.
        var columnToConvert = "TYPE";
        var dbCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
        SP_DataTable table = null;
        aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table, false, false);

        // The column holds MacroFileType values; it stays writable so the loop below can set it
        // row by row.
        var column = new System.Data.DataColumn(columnToConvert, typeof(MacroFileType));
        column.ReadOnly = false;
        table.Columns.Add(column);

        // Each row's EXTENSION text is compared with the four upper-cased descriptions, the same
        // strings used in the SQL IN list; a row that matches none of them keeps DBNull in TYPE.
        foreach (DataRow row in table.Rows)
        {
            if (row["EXTENSION"].ToString() == MacroFileType.DotNet.GetDescription().ToUpper())
            {
                row[columnToConvert] = MacroFileType.DotNet;
            }

            if (row["EXTENSION"].ToString() == MacroFileType.Mcr.GetDescription().ToUpper())
            {
                row[columnToConvert] = MacroFileType.Mcr;
            }

            if (row["EXTENSION"].ToString() == MacroFileType.Mvb.GetDescription().ToUpper())
            {
                row[columnToConvert] = MacroFileType.Mvb;
            }

            if (row["EXTENSION"].ToString() == MacroFileType.Python.GetDescription().ToUpper())
            {
                row[columnToConvert] = MacroFileType.Python;
            }
        }

        return table;
    }

    /// <summary>
    /// Returns every WS with gap columns that are constants rather than values read from a table:
    /// SPACE_SHAPE is an empty string and each GAP_* column is NULL on every row.
    /// </summary>
    public static SP_DataTable GetWsWithGapInfo()
    {
        var cmdTxt = "";
        cmdTxt += "SELECT WS.WS_ID , WS.LIB_WS , SPACE_SHAPE = '' , GAP_LENGTH = NULL , GAP_WIDTH = NULL , GAP_MARGIN = NULL , GAP_SURFACE = NULL , GAP_VOLUME = NULL" + System.Environment.NewLine;
        cmdTxt += "FROM WS" + System.Environment.NewLine;

        var dbCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
        SP_DataTable table = null;
        aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table, false, false);

        // The primary key lets callers look rows up by WS_ID with Rows.Find; the assignment throws
        // if two rows share a WS_ID.
        table.PrimaryKey = new DataColumn[] { table.Columns["WS_ID"] };
        return table;
    }
    #endregion   //Methodes

    #region Les WS

    /// <summary>
    /// Obtention des poste type org_ws mont/conductor/qualité/cq.  Avec ou pas les companies.
    /// </summary>
    /// <param name="cpyId">company_id utilisé comme filtre si strictement positif.</param>
    /// <param name="onlyIdAndName">Si vrai n'inclus que les colonnes WS_ID et WS_LIB</param>
    /// <returns></returns>
    public static Ws_Table GetByCompany(int cpyId, bool onlyIdAndName = false)
    {
        var cmdTxt = "";

        // DISTINCT collapses rows repeating the same WS_ID and LIB_WS pair; the full SELECT * form
        // keeps whatever duplicates the view returns.
        if (onlyIdAndName == true)
        {
            cmdTxt += "SELECT DISTINCT WS.WS_ID , WS.LIB_WS" + System.Environment.NewLine;
        }
        else
        {
            cmdTxt += "SELECT * " + System.Environment.NewLine;
        }
        cmdTxt += "FROM WS_WITH_ORG_LIGHT" + System.Environment.NewLine;
        // A WS is kept when any one of the four flags equals 1; the parentheses make the optional
        // company condition apply to the whole OR group.
        cmdTxt += " WHERE (WS_MANAGER_IS_YES = 1 OR WS_CONDUCTOR_IS_YES = 1 OR WS_CONTROL_1_IS_YES = 1 OR WS_CONTROL_2_IS_YES = 1)" + System.Environment.NewLine;
        // Zero or negative cpyId means no company filter.
        if (cpyId > 0)
        {
            cmdTxt += "AND company_id = @CPY_ID" + System.Environment.NewLine;
        }

        DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
        // The parameter is attached even when cpyId is not positive and the text does not
        // reference it.
        ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@CPY_ID", cpyId);

        SP_DataTable table = null;
        aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table);
        return new Ws_Table(table);
    }

    /// <summary>
    /// Obtention des postes conductor
    /// </summary>
    /// <param name="type">Le Type conductor</param>
    /// <param name="type2">Le Type conductor 2</param>
    /// <param name="cpyId">company_id utilisé comme filtre si strictement positif.</param>
    /// <param name="wsParamId">WS_PARAM_ID</param>
    /// <returns></returns>
    public static Ws_Table GetByType(WsType type, WsType type2, int cpyId = -1, int wsParamId = -1)
    {
        var cmdTxt = "";

        var tableType = " WS_WITH_ORG_LIGHT";
        cmdTxt += "SELECT * " + System.Environment.NewLine;

        cmdTxt += "FROM " + tableType + System.Environment.NewLine;
        // The parentheses keep the optional AND company_id condition applied to both type
        // alternatives; passing the same value twice acts as a single-type filter.
        cmdTxt += "WHERE (WS_TYPE_ID = @WS_TYPE_ID  OR WS_TYPE_ID = @WS_TYPE_ID2)" + System.Environment.NewLine;

        if (cpyId > 0)
        {
            cmdTxt += "AND company_id = @CPY_ID" + System.Environment.NewLine;
        }

        DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
        // The enum values are sent as their integer WS_TYPE_ID.
        ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@WS_TYPE_ID", (int)type);
        ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@WS_TYPE_ID2", (int)type2);

        // Unlike GetByCompany, @CPY_ID is added only when the text contains it.
        if (cpyId > 0)
        {
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@CPY_ID", cpyId);
        }

        SP_DataTable table = null;
        aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table);
        return new Ws_Table(table);
    }

    /// <summary>
    /// Single-WS lookup on WS_WITH_ORG_LIGHT by WS_ID; the optional connection lets the same lookup
    /// run on a connection other than PlmMain.
    /// </summary>
    public static Ws_Table GetById(int WS_ID, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.PlmMain;
        }
        return new Ws_Table(cnxObject.GetSPById("WS_WITH_ORG_LIGHT", "WS_ID", WS_ID, ref aav, ""));
    }

    /// <summary>
    /// Récupération de la correspondance entre les états des bundles et les postes
    /// </summary>
    /// <param name="cpyId"></param>
    /// <returns></returns>
    public static Ws_Table GetBundleState(int cpyId)
    {
        // The INNER JOIN drops relations whose WS is absent from WS_WITH_ORG_LIGHT, and a WS with
        // several qualifying relations appears once per relation, each row carrying its
        // WS_RELATION_TYPE_ID.
        var cmdTxt = string.Empty;

        // --- PROC --->>
        cmdTxt += "SELECT WS_WITH_ORG_LIGHT.* , WS_RELATION_TYPE_ID" + System.Environment.NewLine;
        cmdTxt += "FROM Ws_Relation" + System.Environment.NewLine;
        cmdTxt += "INNER JOIN WS_WITH_ORG_LIGHT ON WS_WITH_ORG_LIGHT.WS_ID = Ws_Relation.WS_ID" + System.Environment.NewLine;
        cmdTxt += "WHERE Ws_Relation.COMPANY_ID = @COMPANY_ID" + System.Environment.NewLine;
        // The four relation type ids are grouped in parentheses so the COMPANY_ID condition
        // applies to each of them.
        cmdTxt += "AND (WS_RELATION_TYPE_ID = 3" + System.Environment.NewLine;
        cmdTxt += "OR WS_RELATION_TYPE_ID = 4" + System.Environment.NewLine;
        cmdTxt += "OR WS_RELATION_TYPE_ID = 100" + System.Environment.NewLine;
        cmdTxt += "OR WS_RELATION_TYPE_ID = 101)" + System.Environment.NewLine;

        DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
        ConnexionManager.PlmMain.AddParameter(dbCommand, "@COMPANY_ID", DbType.Int32, cpyId);

        SP_DataTable table = null;
        aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table);

        return new Ws_Table(table);
    }
    /// <summary>
    /// Obtention de table de postes contenant l'information sur les macros utilisables
    /// </summary>
    /// <param name="wsIds">ensemble des postes</param>
    /// <returns></returns>
    public static Ws_Table GetByIds(HashSet<int> wsIds, ConnectionMsSqlBase cnxObject = null)
    {
        // Returns one row per WS with macro file names spread over 15 columns: five roles times
        // three extensions (DLL, MCR, MVB); Python macros are not read here.
        var cmdTxt = "";

        // Everything below, command and fill, runs on this connection.
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.PlmMain;
        }

        // --- PROC --->>
        cmdTxt += " SELECT WS.WS_ID, WS.LIB_WS , ORGAN.ORG_ID , ORGAN.LIB_ORG , " + System.Environment.NewLine;
        cmdTxt += "WS.IS_MANUAL_WS , WS.WPR_IS_PATERN , WS.WPR_IS_NESTBAR , WS.WPR_IS_NEST_STOCK , WS.WPR_IS_NEST_FOR_BUNDLE , WS.IS_EXPORT_MANUAL_IMAGE , WS.WPR_IS_INTRUSION , WS.WPR_IS_OPTIMIZER , WS.WPR_IS_NESTING_OPTIM , WS.WPR_IS_NESTING_PERSONALISED , WS.WS_IS_CONDUCTOR , " + System.Environment.NewLine;
        cmdTxt += "D1.MACRO_FILENAME AS DOTNET_MACRO_NAME_BUNDLE , D2.MACRO_FILENAME AS DOTNET_MACRO_NAME_NEST , D3.MACRO_FILENAME AS DOTNET_MACRO_NAME_NEST_BUNDLE , D4.MACRO_FILENAME AS DOTNET_MACRO_NAME_TMX , D5.MACRO_FILENAME AS DOTNET_MACRO_NAME_OPTIMIZER, " + System.Environment.NewLine;
        cmdTxt += "M1.MACRO_FILENAME AS MCR_MACRO_NAME_BUNDLE , M2.MACRO_FILENAME AS MCR_MACRO_NAME_NEST , M3.MACRO_FILENAME AS MCR_MACRO_NAME_NEST_BUNDLE , M4.MACRO_FILENAME AS MCR_MACRO_NAME_TMX , M5.MACRO_FILENAME AS MCR_MACRO_NAME_OPTIMIZER, " + System.Environment.NewLine;
        cmdTxt += "Mv1.MACRO_FILENAME AS MVB_MACRO_NAME_BUNDLE , Mv2.MACRO_FILENAME AS MVB_MACRO_NAME_NEST , Mv3.MACRO_FILENAME AS MVB_MACRO_NAME_NEST_BUNDLE , Mv4.MACRO_FILENAME AS MVB_MACRO_NAME_TMX , Mv5.MACRO_FILENAME AS MVB_MACRO_NAME_OPTIMIZER ," + System.Environment.NewLine;
        cmdTxt += "WS.DXF_QUALITY_LEVEL , DXF_MODE_ID , WS.TMX_INTERVAL_MODE_ID , WS.REFRESH_RATE , WS.IXREVIO_FILENAME , WS.BARRE_FILENAME , WS.BARRE_DIRECTORY , WS.LOG_IS_YES ," + System.Environment.NewLine;
        cmdTxt += "WS.CATIAV5_MACRO_DIRECTORY , WS.CATIAV5_MACRO_FILENAME , WS.CATIAV5_LOG_FILENAME , WS.CATIAV5_INPUT_DIRECTORY , WS.CATIAV5_INPUT_FILENAME , WS.CATIAV5_OUTPUT_DIRECTORY , WS.CATIAV5_OUTPUT_IS_FILENAME_RELATIVE , WS.CATIAV5_TEMPO_ARG , WS.CATIAV5_TIME_SPEC , WS.CATIAV5_TEMPO_RES , WS.CATIAV5_TIMEOUT , " + System.Environment.NewLine;
        cmdTxt += "GAP_LENGTH , GAP_WIDTH, GAP_MARGIN , GAP_SURFACE , GAP_VOLUME , SPACE_SHAPE" + System.Environment.NewLine;
        cmdTxt += "FROM " + System.Environment.NewLine;

        cmdTxt += "WS " + System.Environment.NewLine;
        // LEFT JOIN keeps a WS with no organ; ORG_ID and LIB_ORG are then null.
        cmdTxt += "LEFT JOIN ORGAN_WITH_DIRECTORY_LIGHT AS ORGAN  ON WS.ORGAN_ID = ORGAN.ORG_ID " + System.Environment.NewLine;
        // Each alias joins MACRO_FILE_CAD_WS on one TYPE_ID set and one extension: 0 or 1 gives
        // the BUNDLE column, 2 or 3 NEST, 6 NEST_BUNDLE, 5 TMX, 7 OPTIMIZER. If two macro rows
        // match the same alias, for example DLL rows with TYPE_ID 0 and 1, the WS row is
        // duplicated, and duplicates across aliases multiply.
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS D1 ON WS.WS_ID = D1.WS_ID  AND (D1.TYPE_ID = 0 OR D1.TYPE_ID = 1) AND D1.EXTENSION = 'DLL' " + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS D2 ON WS.WS_ID = D2.WS_ID  AND (D2.TYPE_ID = 2 OR D2.TYPE_ID = 3) AND D2.EXTENSION = 'DLL' " + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS D3 ON WS.WS_ID = D3.WS_ID  AND D3.TYPE_ID = 6 AND D3.EXTENSION = 'DLL'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS D4 ON WS.WS_ID = D4.WS_ID  AND D4.TYPE_ID = 5 AND D4.EXTENSION = 'DLL' " + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS D5 ON WS.WS_ID = D5.WS_ID  AND D5.TYPE_ID = 7 AND D5.EXTENSION = 'DLL' " + System.Environment.NewLine;

        // Same role mapping as the DLL joins, restricted to MCR files.
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS M1 ON WS.WS_ID = M1.WS_ID  AND (M1.TYPE_ID = 0 OR M1.TYPE_ID = 1) AND M1.EXTENSION = 'MCR'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS M2 ON WS.WS_ID = M2.WS_ID  AND (M2.TYPE_ID = 2 OR M2.TYPE_ID = 3) AND M2.EXTENSION = 'MCR'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS M3 ON WS.WS_ID = M3.WS_ID  AND M3.TYPE_ID = 6 AND M3.EXTENSION = 'MCR'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS M4 ON WS.WS_ID = M4.WS_ID  AND M4.TYPE_ID = 5 AND M4.EXTENSION = 'MCR'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS M5 ON WS.WS_ID = M5.WS_ID  AND M5.TYPE_ID = 7 AND M5.EXTENSION = 'MCR'" + System.Environment.NewLine;

        // Same role mapping again, restricted to MVB files.
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS Mv1 ON WS.WS_ID = Mv1.WS_ID  AND (Mv1.TYPE_ID = 0 OR Mv1.TYPE_ID = 1) AND Mv1.EXTENSION = 'MVB'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS Mv2 ON WS.WS_ID = Mv2.WS_ID  AND (Mv2.TYPE_ID = 2 OR Mv2.TYPE_ID = 3) AND Mv2.EXTENSION = 'MVB'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS Mv3 ON WS.WS_ID = Mv3.WS_ID  AND Mv3.TYPE_ID = 6 AND Mv3.EXTENSION = 'MVB'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS Mv4 ON WS.WS_ID = Mv4.WS_ID  AND Mv4.TYPE_ID = 5 AND Mv4.EXTENSION = 'MVB'" + System.Environment.NewLine;
        cmdTxt += "LEFT JOIN MACRO_FILE_CAD_WS AS Mv5 ON WS.WS_ID = Mv5.WS_ID  AND Mv5.TYPE_ID = 7 AND Mv5.EXTENSION = 'MVB'" + System.Environment.NewLine;

        // The ids arrive as a single list parameter used as a table in the subquery, instead of
        // being written into the text as in GetWsWithMacroFilenameImport.
        cmdTxt += "WHERE WS.WS_ID IN (SELECT * FROM @WsId)" + System.Environment.NewLine;

        var cmd = cnxObject.GetCommand(cmdTxt);
        cnxObject.AddIntListParameter(cmd, "@WsId", wsIds);

        SP_DataTable table = null;
        aav = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
        return new Ws_Table(table);
    }
    #endregion   //Les WS
}
