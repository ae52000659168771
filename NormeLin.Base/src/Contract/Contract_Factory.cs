/*
 * Builds SQL text for the CONTRACT table and its related tables, and runs it through
 * ConnexionManager connections. The results are contract tables, single rows, computed tree
 * levels, existence checks and per-part machining totals. Query builders that return a string are
 * either used by the loaders here or handed to callers, who must bind any @ parameters the text
 * names. Each loader that fills a table either assigns the static adapter field or passes it by
 * ref, and Save reuses that field, so a save goes through whichever fetch ran last. Some loaders
 * log an exception and return null, while others let it propagate.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Base.Tooling;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Base.Contract
{
public static partial class Contract_Factory
{
    /// <summary>Key column of the contract table (NormeLin.Plm's GestionT joins its tables on it).</summary>
    public const string KeyName = S.SQL.DAT.CON.CNT_ID;

    /// <summary>
    /// Shared by every loader in this class: each fetch replaces it, and Save attaches a delete
    /// command to it and saves through it. Save therefore needs an earlier fetch, because before
    /// one the field is null. It also writes through the adapter of the most recent fetch, whatever
    /// table that fetch read. Being static, one instance is shared by all callers.
    /// </summary>
    private static DbDataAdapter adapter;

    #region GetAllContractNameWithoutSubbars()
    /// <summary>
    /// Returns names of contracts whose CNT_ID appears as ON1_NAM in REL_ONE_NAME rows whose ON2_ID
    /// is a non-virtual contract (CNT_VIR = 0). The names are read from CONTRACT_CONTIN, not
    /// CONTRACT, and the text is only built here, not executed.
    /// </summary>
    public static string RequestGetAllContractNameWithoutSubbars(string prefix, string resultColumnName)
    {
        string CMD = string.Empty;

        CMD += "SELECT" + Environment.NewLine;
        CMD += "CNT_NAM AS {0}" + Environment.NewLine;
        CMD += "FROM" + Environment.NewLine;
        CMD += "    CONTRACT_CONTIN (NOLOCK)" + Environment.NewLine;
        CMD += "WHERE" + Environment.NewLine;
        CMD += "    CNT_ID IN (" + Environment.NewLine;
        CMD += "SELECT" + Environment.NewLine;
        CMD += "    ON1_NAM" + Environment.NewLine;
        CMD += "FROM" + Environment.NewLine;
        CMD += "    REL_ONE_NAME (NOLOCK)" + Environment.NewLine;
        CMD += "WHERE" + Environment.NewLine;
        CMD += "    ON2_ID IN (" + Environment.NewLine;
        CMD += "SELECT" + Environment.NewLine;
        CMD += "    CNT_ID" + Environment.NewLine;
        CMD += "FROM" + Environment.NewLine;
        CMD += "    CONTRACT (NOLOCK)" + Environment.NewLine;
        CMD += "WHERE" + Environment.NewLine;
        CMD += "    CNT_VIR = 0" + Environment.NewLine;
        CMD += "                    )" + Environment.NewLine;
        CMD += "                    )" + Environment.NewLine;

        // The query's only placeholder is {0}, which receives resultColumnName as the alias of
        // CNT_NAM; e.g. resultColumnName NAME yields "CNT_NAM AS NAME".
        if (string.IsNullOrWhiteSpace(prefix))
        {
            return string.Format(CMD, resultColumnName);
        }
        else
        {
            return string.Format(CMD, resultColumnName, prefix);
        }
    }
    #endregion GetAllContractNameWithoutSubbars
    #region sRequeteIdContractForCompany
    public static string sRequeteIdContractForCompany(int CPY_ID)
    {
        string sRequete = "";

        sRequete += "SELECT" + Environment.NewLine;
        sRequete += "    contract.CNT_ID" + Environment.NewLine;
        sRequete += "FROM" + Environment.NewLine;
        sRequete += "    CONTRACT (NOLOCK)" + Environment.NewLine;
        sRequete += "WHERE" + Environment.NewLine;
        sRequete += "    CNT_REV           = 0" + Environment.NewLine;
        sRequete += "    AND CNT_NAM       = @CNT_NAM" + Environment.NewLine;
        sRequete += "    AND REC_ID        = " + CPY_ID.ToString() + Environment.NewLine;
        sRequete += "    AND CNT_VIR       = 0" + Environment.NewLine;
        // Drops any contract that appears as ON1_NAM in a REL_ONE_NAME row whose ON2_ID points to
        // a non-virtual contract. The text ends with a semicolon, so nothing can be appended after
        // it.
        sRequete += "    AND CNT_ID NOT IN" + Environment.NewLine;
        sRequete += "    (" + Environment.NewLine;
        sRequete += "        SELECT" + Environment.NewLine;
        sRequete += "            con.CNT_ID" + Environment.NewLine;
        sRequete += "        FROM" + Environment.NewLine;
        sRequete += "            CONTRACT CON (NOLOCK)" + Environment.NewLine;
        sRequete += "            INNER JOIN REL_ONE_NAME RON (NOLOCK)" + Environment.NewLine;
        sRequete += "                ON CON.CNT_ID = RON.ON1_NAM" + Environment.NewLine;
        sRequete += "            INNER JOIN CONTRACT CON2 (NOLOCK)" + Environment.NewLine;
        sRequete += "                ON CON2.CNT_ID = RON.ON2_ID" + Environment.NewLine;
        sRequete += "        WHERE" + Environment.NewLine;
        sRequete += "            CON2.CNT_ID IN" + Environment.NewLine;
        sRequete += "            (" + Environment.NewLine;
        sRequete += "                SELECT" + Environment.NewLine;
        sRequete += "                    C.CNT_ID" + Environment.NewLine;
        sRequete += "                FROM" + Environment.NewLine;
        sRequete += "                    CONTRACT C (NOLOCK)" + Environment.NewLine;
        sRequete += "                WHERE" + Environment.NewLine;
        sRequete += "                    CNT_VIR = 0" + Environment.NewLine;
        sRequete += "            )" + Environment.NewLine;
        sRequete += "    );" + Environment.NewLine;

        return sRequete;
    }
    #endregion sRequeteIdContractForCompany

    #region sRequeteIdContract
    public static string sRequeteIdContract()
    {
        string sRequete = "";

        sRequete += "SELECT TOP 1" + Environment.NewLine;
        sRequete += "    @CNT_ID = contract.CNT_ID";

        return sRequete;
    }
    #endregion sRequeteIdContract

    #region sRequeteGetByCpyId()
    /// <summary>
    /// Lists whole CONTRACT rows ordered by name. With cpyId &gt; 0 it keeps revision 0 of that
    /// company, and also drops virtual contracts unless all is true. With cpyId of 0 or less no
    /// WHERE clause is added, so every row of every company, revision and virtual flag comes back
    /// and all has no effect. E.g. cpyId 7 with all false gives CNT_REV = 0 AND CPY_ID =7 AND
    /// CNT_VIR = 0.
    /// </summary>
    public static string sRequeteGetByCpyId(int cpyId, bool all = false)
    {
        string sRequete = "";

        sRequete += "SELECT" + Environment.NewLine;
        sRequete += "    CONTRACT.*" + Environment.NewLine;
        sRequete += "FROM" + Environment.NewLine;
        sRequete += "    CONTRACT (NOLOCK)" + Environment.NewLine;

        if (cpyId > 0)
        {
            sRequete += "WHERE" + Environment.NewLine;
            sRequete += "    CNT_REV           = 0" + Environment.NewLine;
            sRequete += "    AND CPY_ID        =" + cpyId.ToString() + Environment.NewLine;
            if (!all)
            {
                sRequete += "    AND CNT_VIR       = 0" + Environment.NewLine;
            }
        }
        sRequete += "ORDER BY" + Environment.NewLine;
        sRequete += "    CNT_NAM" + Environment.NewLine;

        return sRequete;
    }
    #endregion sRequeteGetByCpyId

    #region GetAllContractWithoutType1
    /// <summary>
    /// Builds a single-line SELECT of non-virtual contracts whose CNT_TYP is not 1. The company
    /// abbreviation comes from a LEFT JOIN, so contracts without a company still appear with
    /// CPY_NAM null. The two .If calls, driven by companyCount, decide whether COUNT(*) AS NB_CPT
    /// and a trailing CONTRACT.CNT_ID column enter the select list.
    /// </summary>
    public static string sRequeteGetAllWithoutType1(bool OnlyWithPhase, int? companyFilter = null, string virtualFilter = null, bool companyCount = false)
    {
        string CMD = string.Format("SELECT CNT_ID, CNT_VER, CNT_REV, CNT_NAM, CNT_DES, CNT_VIR, {0}CPY_CNT.ABR_NAM AS CPY_NAM{1} FROM CONTRACT LEFT JOIN COMPANY CPY_CNT ON CPY_CNT.CPY_ID=CONTRACT.CPY_ID WHERE CNT_VIR=0 AND CNT_TYP <> 1", "COUNT(*) AS NB_CPT, ".If(companyCount), ", CONTRACT.CNT_ID".If(companyCount));

        // Keeps only contracts that have at least one FASE row. Each appended fragment starts with
        // spaces because the base text above has no trailing newline, and the AND would otherwise
        // run into the previous word.
        if (OnlyWithPhase)
        {
            CMD += "    AND EXISTS(" + Environment.NewLine;
            CMD += "        SELECT" + Environment.NewLine;
            CMD += "            FAS_ID" + Environment.NewLine;
            CMD += "        FROM" + Environment.NewLine;
            CMD += "            FASE (NOLOCK)" + Environment.NewLine;
            CMD += "        WHERE" + Environment.NewLine;
            CMD += "            FASE.CNT_ID=CONTRACT.CNT_ID" + Environment.NewLine;
            CMD += "    )" + Environment.NewLine;
        }
        // The company ID is inlined as a number, e.g. 3 appends AND CONTRACT.CPY_ID=3, with no
        // trailing newline. The next fragment therefore again relies on its own leading spaces.
        if (companyFilter != null)
        {
            CMD += string.Format("    AND CONTRACT.CPY_ID={0}", companyFilter.Value, companyFilter.Value);
        }
        // virtualFilter is SQL text appended verbatim after AND. Null and the empty string both
        // add nothing; e.g. CNT_DES LIKE 'A%' appends AND CNT_DES LIKE 'A%'.
        if (virtualFilter!=null)
        {
            if(virtualFilter!=string.Empty)
            {
                CMD += "    AND " + virtualFilter;
            }
        }
        // With companyCount, every non-aggregated select column is grouped so that the COUNT(*)
        // column is valid SQL. This column list must be kept in step with the select list built
        // above.
        if (companyCount)
        {
            CMD += " GROUP BY CNT_ID, CNT_VER, CNT_REV, CNT_NAM, CNT_DES, CNT_VIR, CPY_CNT.ABR_NAM, CONTRACT.CNT_ID";
        }

        return CMD;
    }

    /// <summary>
    /// Returns contract names, aliased through {0}, whose CNT_TYP is not 1. Unlike
    /// sRequeteGetAllWithoutType1 it has no CNT_VIR test, so virtual contracts are kept; the
    /// COMPANY join contributes no column here.
    /// </summary>
    public static string sRequestGetAllContractNameWithoutType1(string prefix, string resultColumnName)
    {
        string CMD = string.Empty;

        CMD = CMD + "SELECT" + Environment.NewLine;
        CMD = CMD + "CNT_NAM AS {0}" + Environment.NewLine;
        CMD = CMD + "FROM" + Environment.NewLine;
        CMD = CMD + "    CONTRACT WITH (NOLOCK)" + Environment.NewLine;
        CMD += "    LEFT JOIN COMPANY CPY_CNT ON CPY_CNT.CPY_ID=CONTRACT.CPY_ID" + Environment.NewLine;
        CMD = CMD + "WHERE" + Environment.NewLine;
        CMD = CMD + "CNT_TYP <> 1" + Environment.NewLine;
        // When the DrawingStatus setting is on, a contract is excluded if any of its FASE rows has
        // FAS_STA from 20 inclusive up to 60 exclusive. E.g. a phase at 20 or 59 excludes its
        // contract, while one at 60 does not.
        if (ValvoNia.Base.Param.DrawingStatus)
        {
            CMD = CMD + "    AND CNT_ID NOT IN (" + Environment.NewLine;
            CMD = CMD + "        SELECT FASE.CNT_ID FROM FASE WITH (NOLOCK) WHERE FASE.FAS_STA >= " + 20 + " AND FASE.FAS_STA < " + 60 + ")" + Environment.NewLine;
        }
        // As in RequestGetAllContractNameWithoutSubbars, only {0} is a placeholder, so
        // resultColumnName becomes the alias. The DrawingStatus numbers are concatenated before
        // formatting and contain no braces that string.Format could misread.
        if (string.IsNullOrWhiteSpace(prefix))
        {
            return string.Format(CMD, resultColumnName);
        }
        else
        {
            return string.Format(CMD, resultColumnName, prefix);
        }
    }
    #endregion GetAllContractWithoutType1

    #region Get
    /// <summary>
    /// Loads the contracts of one company, ordered by name, with no revision or virtual filter. The
    /// projection is key, ABR_NAM as CNT_ABR, name, description and CNT_FIX; the company ID is
    /// inlined as a number.
    /// </summary>
    public static DataTable GetDataTableContractProjectForCompany(int iCompany)
    {
        SP_DataTable dataProject = null;
        DbCommand myCommand = null;
        // *** Variable qui contiendra toute les commandes SQL que l'on va executer ***
        string sRequete = "";
        sRequete += "SELECT" + Environment.NewLine;
        sRequete += "CPY_ID" + Environment.NewLine;
        sRequete += ",CNT_ID" + Environment.NewLine;
        sRequete += ",ABR_NAM As CNT_ABR" + Environment.NewLine;
        sRequete += ",CNT_NAM" + Environment.NewLine;
        sRequete += ",CNT_DES" + Environment.NewLine;
        sRequete += ",CNT_FIX" + Environment.NewLine;
        sRequete += "FROM" + Environment.NewLine;
        sRequete += "CONTRACT" + Environment.NewLine;
        sRequete += "WHERE" + Environment.NewLine;
        sRequete += "CONTRACT.CPY_ID = " + iCompany.ToString() + Environment.NewLine;
        sRequete += "ORDER BY CNT_NAM" + Environment.NewLine;
        // *** création de la commande SQL ***
        myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);

        dataProject = new SP_DataTable();

        // *** création de la Datatable et du DataAdapter ***
        adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref dataProject);
        // CNT_ID becomes the primary key so callers can look rows up with Rows.Find. Setting it
        // throws if the loaded rows contain duplicate CNT_ID values.
        dataProject.PrimaryKey = new DataColumn[] { dataProject.Columns["CNT_ID"] };
        return dataProject;
    }
    #endregion Get

    #region GetContractByName
    public static DataTable GetProjectByContractName(int cpyId, string cntName)
    {
        SP_DataTable dataContract = null;
        DbCommand myCommand = null;

        // *** Variable qui contiendra toute les commandes SQL que l'on va executer ***
        string sRequete = "";
        sRequete += "SELECT " + Environment.NewLine;
        sRequete += "CPY_ID" + Environment.NewLine;
        sRequete += ",CNT_ID" + Environment.NewLine;
        sRequete += ",ABR_NAM As CNT_ABR" + Environment.NewLine;
        sRequete += ",CNT_NAM" + Environment.NewLine;
        sRequete += ",CNT_DES" + Environment.NewLine;
        sRequete += ",CNT_FIX" + Environment.NewLine;
        sRequete += "FROM " + Environment.NewLine;
        sRequete += "CONTRACT" + Environment.NewLine;
        sRequete += "WHERE " + Environment.NewLine;
        sRequete += "CPY_ID = " + cpyId.ToString() + Environment.NewLine;
        sRequete += "AND CNT_NAM = @CNT_NAM" + Environment.NewLine;
        sRequete += "ORDER BY CNT_NAM";
        // *** création de la commande SQL ***
        myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
        // The name is sent as a parameter, so quotes in cntName need no escaping.
        ConnexionManager.PlmMain.AddParameter(myCommand, "@CNT_NAM", DbType.String, cntName);

        dataContract = new SP_DataTable();

        // *** création de la Datatable et du DataAdapter ***
        adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref dataContract);
        return dataContract;
    }
    #endregion GetContractByName

    #region GetDataRowById()
    /// <summary>
    /// Returns the single CONTRACT row with the given ID, or null when the query yields zero rows
    /// or more than one. The ID itself is formatted into the SQL by sRequeteGetByCntId.
    /// </summary>
    public static DataRow GetDataRowById(int CNT_ID)
    {
        DbCommand myCommand = null;
        SP_DataTable data = null;

        myCommand = ConnexionManager.PlmMain.GetCommand(sRequeteGetByCntId(CNT_ID));
        ConnexionManager.PlmMain.AddParameter(myCommand, "@CNT_ID", DbType.Int32, CNT_ID);
        data = new SP_DataTable();
        adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref data);

        // *** On Vérifie que le Contrat est valide ***
        if (data.Rows.Count != 1)
        {
            return null;
        }

        return data.Rows[0];
    }
    /// <summary>
    /// Selects a fixed list of CONTRACT columns for one ID inlined through string.Format, e.g. 42
    /// ends the text with CNT_ID = 42. No revision or virtual filter applies, so any revision with
    /// that ID is returned.
    /// </summary>
    public static string sRequeteGetByCntId(int CNT_ID)
    {
        string sRequete = "";

        sRequete += "SELECT " + Environment.NewLine;
        sRequete += "CONTRACT.CNT_ID" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_VER" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_REV" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_DAT" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_NAM" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_DES" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_FOL" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_PAT" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_COM" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_MSG" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_LIFO" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_QTE" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_OPEN" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_MIN" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_MAX" + Environment.NewLine;
        sRequete += ",CONTRACT.CNT_VIR" + Environment.NewLine;
        sRequete += ",CONTRACT.DAT_CRE" + Environment.NewLine;
        sRequete += ",CONTRACT.DAT_MOD" + Environment.NewLine;
        sRequete += ",CONTRACT.USR_ID" + Environment.NewLine;
        sRequete += ",CONTRACT.CPY_ID" + Environment.NewLine;
        sRequete += "FROM " + Environment.NewLine;
        sRequete += "CONTRACT " + Environment.NewLine;
        sRequete += "WHERE" + Environment.NewLine;
        sRequete += "CNT_ID = {0}";

        return string.Format(sRequete, CNT_ID);
    }
    #endregion GetDataRowById

    #region GetById()
    /// <summary>
    /// Reads the CONTRACT row with this CNT_ID through GetSPById, which receives the static adapter
    /// by ref. Unlike the other loaders here, a missing connection defaults to
    /// ConnexionManager.Default rather than PlmMain.
    /// </summary>
    public static Contract_Table GetById(int cntId, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;

        return new Contract_Table(cnxObject.GetSPById("CNT_ID", "CONTRACT", cntId, ref adapter, ""));
    }
    #endregion GetById

    #region GetByIds()
    /// <summary>
    /// Loads the revision-0 contracts whose IDs are in cntIds, ordered by name. The set is sent as
    /// the table parameter IDS and read in SQL through its item column. Only an MS SQL connection
    /// is accepted; any other kind throws ArgumentOutOfRangeException before a query runs.
    /// </summary>
    public static Contract_Table GetByIds(HashSet<int> cntIds, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

        string cmd = null;
        DbCommand selectCommand = null;
        SP_DataTable data = null;

        cmd = @"SELECT * FROM CONTRACT";
        cmd += " WHERE CNT_ID IN (SELECT item FROM @IDS) AND CNT_REV=0 ORDER BY CNT_NAM";
        selectCommand = cnxObject.GetCommand(cmd);
        if (cnxObject is ConnectionMsSqlBase)
        {
            ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(selectCommand, cntIds, "IDS");
        }
        else throw new System.ArgumentOutOfRangeException("cnxObject");

        // data starts null and is passed by ref, so the table wrapped by Contract_Table is
        // whatever this call leaves in it.
        adapter = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref data);
        return new Contract_Table(data);
    }
    #endregion GetByIds


    #region GetByComId()
    /// <summary>
    /// Returns the contracts referenced by COMPONENT rows with this COM_ID, every revision and
    /// virtual flag included. Any exception is logged with the prefix GetByComId -&gt; and turned
    /// into a null result, so callers must test for null rather than catch.
    /// </summary>
    public static Contract_Table GetByComId(int comId)
    {
        SP_DataTable table = null;
        try
        {
            string cmd = "";

            cmd += "SELECT" + Environment.NewLine;
            cmd += "    CONTRACT.*" + Environment.NewLine;
            cmd += "FROM" + Environment.NewLine;
            cmd += "    CONTRACT" + Environment.NewLine;
            cmd += "    WHERE CNT_ID IN" + Environment.NewLine;
            cmd += "(" + Environment.NewLine;
            cmd += "    SELECT CNT_ID" + Environment.NewLine;
            cmd += "    FROM   COMPONENT" + Environment.NewLine;
            cmd += "    WHERE COM_ID=@COM_ID" + Environment.NewLine;
            cmd += ")" + Environment.NewLine;

            DbCommand cmdSelect = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddIntParameter(cmdSelect, "@COM_ID", comId);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdSelect, ref table);
            return new Contract_Table(table);
        }
        catch (Exception ex)
        {
            ValvoNia.Base.Log.WriteLog(ex, "GetByComId -> ");
            return null;
        }
    }
    #endregion GetByComId

    #region GetByComIds()
    /// <summary>
    /// Set-based form of GetByComId: returns the contracts of every component in comIds, restricted
    /// to revision 0 and ordered by name. The same MS SQL-only table-parameter rule as GetByIds
    /// applies, and exceptions are not caught here.
    /// </summary>
    public static Contract_Table GetByComIds(HashSet<int> comIds, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

        string cmd = null;
        DbCommand selectCommand = null;
        SP_DataTable data = null;

        cmd = @"SELECT  CONTRACT.* FROM CONTRACT";
        cmd += " WHERE CNT_ID IN (SELECT CNT_ID FROM COMPONENT WHERE COM_ID IN ( SELECT item FROM @IDS )) AND CNT_REV=0 ORDER BY CNT_NAM";
        selectCommand = cnxObject.GetCommand(cmd);
        if (cnxObject is ConnectionMsSqlBase)
        {
            ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(selectCommand, comIds, "IDS");
        }
        else throw new System.ArgumentOutOfRangeException("cnxObject");

        adapter = cnxObject.GetSPTableEtDataAdapter(selectCommand, ref data);
        return new Contract_Table(data);
    }
    #endregion GetByComIds
    #region GetByNam()

    /// <summary>
    /// Finds the revision-0, non-virtual contract with exactly this name; the result may hold no
    /// row, and on error the method logs and returns null. bContractExiste below matches virtual
    /// contracts too, so the two can disagree for a virtual name.
    /// </summary>
    public static Contract_Table GetByNam(string CNT_NAM)
    {
        SP_DataTable table = null;
        try
        {
            string cmd = "";

            cmd += "SELECT" + Environment.NewLine;
            cmd += "    CONTRACT.*" + Environment.NewLine;
            cmd += "FROM" + Environment.NewLine;
            cmd += "    CONTRACT" + Environment.NewLine;
            cmd += "    WHERE CNT_REV=0 AND CNT_VIR=0 AND CNT_NAM=@CNT_NAM" + Environment.NewLine;

            DbCommand cmdSelect = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddParameter(cmdSelect, "@CNT_NAM", DbType.String, CNT_NAM);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdSelect, ref table);
            return new Contract_Table(table);
        }
        catch (Exception ex)
        {
            ValvoNia.Base.Log.WriteLog(ex, "GetByNam -> ");
            return null;
        }
    }
    #endregion GetByNam

    #region GetByCpyId()

    /// <summary>
    /// Runs sRequeteGetByCpyId on the given connection, PlmMain by default; that builder decides
    /// how cpyId &lt;= 0 and all shape the filter. Errors are logged under the tag GetAll -&gt; and
    /// yield null.
    /// </summary>
    public static Contract_Table GetByCpyId(int cpyId, bool all = false, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
        SP_DataTable table = null;
        // *** Variable qui contiendra toute les commandes SQL que l'on va executer ***
        try
        {
            string sRequete = sRequeteGetByCpyId(cpyId, all);
            // *** création de la commande SQL ***
            DbCommand myCommand = cnxObject.GetCommand(sRequete);

            // *** création de la Datatable et du DataAdapter ***
            adapter = cnxObject.GetSPTableEtDataAdapter(myCommand, ref table);
            return new Contract_Table(table);
        }
        catch (Exception ex)
        {
            ValvoNia.Base.Log.WriteLog(ex, "GetAll -> ");
            return null;
        }
    }
    #endregion GetByCpyId
    #region GetAll()

    /// <summary>
    /// Loads every CONTRACT row via GetSPAll, with no filter, ordering or error handling; the
    /// static adapter is passed by ref.
    /// </summary>
    public static Contract_Table GetAll()
    {
        return new Contract_Table(ConnexionManager.PlmMain.GetSPAll("CONTRACT", ref adapter));
    }
    #endregion
    #region GetWithoutType1

    /// <summary>
    /// Runs sRequeteGetAllWithoutType1 without the phase condition, passing through the company
    /// filter, the raw SQL filter and the count switch. Errors are logged and null is returned.
    /// </summary>
    public static Contract_Table GetWithoutType1(int? companyFilter = null, string virtualFilter = null, bool companyCount = false, ConnectionFlavorBase connection = null)
    {
        if (connection == null) connection = ConnexionManager.PlmMain;
        SP_DataTable table = null;
        try
        {
            string sRequete = sRequeteGetAllWithoutType1(false, companyFilter,virtualFilter, companyCount);
            // *** création de la commande SQL ***
            // *** création de la Datatable et du DataAdapter ***
            DbCommand myCommand = connection.GetCommand(sRequete);
            adapter = connection.GetSPTableEtDataAdapter(myCommand, ref table);
            return new Contract_Table(table);
        }
        catch (Exception ex)
        {
            ValvoNia.Base.Log.WriteLog(ex, "GetAll -> ");
            return null;
        }
    }
    #endregion
    #region GetAllContractWithPhaseWithoutType1
    /// <summary>
    /// Same as GetWithoutType1, but only for contracts that have at least one FASE row. It takes no
    /// raw filter and always runs on PlmMain.
    /// </summary>
    public static Contract_Table GetAllContractWithPhaseWithoutType1(int? companyFilter = null, bool companyCount = false)
    {
        SP_DataTable table = null;
        try
        {
            string sRequete = sRequeteGetAllWithoutType1(true, companyFilter, null, companyCount);
            DbCommand myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref table);
            return new Contract_Table(table);
        }
        catch (Exception ex)
        {
            ValvoNia.Base.Log.WriteLog(ex, "GetAll -> ");
            return null;
        }
    }
    #endregion

    #region GetForImport()
    /// <summary>
    /// Reads the distinct rows of one import sequence from #ARTEMIS#, ordered by UNIT. Rows are
    /// kept only if CLIENT, PROJECT, UNIT and PLAN_WEEKDATE are all non-null and non-empty. The
    /// returned table carries import columns rather than CONTRACT columns.
    /// </summary>
    public static Contract_Table GetForImport(int iNoImport)
    {
        SP_DataTable data = null;


        try
        {
            String cmd = "";
            cmd += "SELECT DISTINCT" + Environment.NewLine;
            cmd += "#ARTEMIS#.REFERENCE,#ARTEMIS#.PROJECT,#ARTEMIS#.CLIENT,#ARTEMIS#.CLIENTCODE," + Environment.NewLine;
            cmd += "#ARTEMIS#.PRE_ASSEMBLY,#ARTEMIS#.ASSEMBLY_NO,#ARTEMIS#.UNIT," + Environment.NewLine;
            cmd += "#ARTEMIS#.PLAN_WEEKDATE," + Environment.NewLine;
            // Derived contract name: PROJNAME and UNIT joined by an underscore, e.g. P10 and U2
            // give P10_U2. UNIT is filtered as non-null below but PROJNAME is not; with SQL
            // Server's default null concatenation, a null PROJNAME makes this column null.
            cmd += "#ARTEMIS#.PROJNAME + '_' + #ARTEMIS#.UNIT CONTRACT" + Environment.NewLine;
            cmd += "FROM #ARTEMIS#" + Environment.NewLine;

            cmd += "WHERE #ARTEMIS#.NoSequenceImport = @NoSequenceImport" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.CLIENT IS NOT NULL" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.CLIENT <> ''" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.PROJECT IS NOT NULL" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.PROJECT <> ''" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.UNIT IS NOT NULL" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.UNIT <> ''" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.PLAN_WEEKDATE IS NOT NULL" + Environment.NewLine;
            cmd += "AND #ARTEMIS#.PLAN_WEEKDATE <> ''" + Environment.NewLine;
            cmd += "ORDER BY UNIT";


            DbCommand myCmdSelect = ConnexionManager.PlmMain.GetCommand(cmd);

            ConnexionManager.PlmMain.AddParameter(myCmdSelect, "@NoSequenceImport", DbType.Int32, iNoImport);

            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCmdSelect, ref data, false, false);
            return new Contract_Table(data);
        }
        catch
        {
            // Rethrows with the original stack trace, so import failures reach the caller
            // unlogged.
            throw;
        }
    }
    #endregion GetForImport

    #region GetWithBooking()

    /// <summary>
    /// Runs the stored procedure SP_CONTRACT_GET_WITH_BOOKING with no parameters and wraps its
    /// result; the static adapter is passed by ref.
    /// </summary>
    public static Contract_Table GetWithBooking()
    {
        string sProcName = "SP_CONTRACT_GET_WITH_BOOKING";
        return new Contract_Table(ConnexionManager.PlmMain.GetSP(ref adapter, sProcName));
    }
    #endregion

    #region Save
    private static DbCommand DeleteCommand()
    {

        DbCommand myCommand = ConnexionManager.PlmMain.GetCommand("SP_CONTRACT_DELETE");
        // DataRowVersion.Original is needed because a deleted DataRow only exposes its original
        // values; reading the current version of a deleted row throws.
        ConnexionManager.PlmMain.AddParameter(myCommand, "@CNT_ID", DbType.Int32, "CNT_ID", System.Data.DataRowVersion.Original);
        // ADO.NET command timeouts are in seconds, so this allows five minutes per call.
        myCommand.CommandTimeout = 300;

        // *** On indique que c'est une procédure stockée ***
        myCommand.CommandType = CommandType.StoredProcedure;



        return myCommand;
    }

    /// <summary>
    /// Sends the pending changes of tblContract through the static adapter after giving it the
    /// delete command above. The adapter comes from the last fetch in this class, so call Save
    /// after loading tblContract and before any other fetch. If nothing has been loaded yet, the
    /// field is null and the first line throws NullReferenceException.
    /// </summary>
    public static void Save(Contract_Table tblContract)
    {
        adapter.DeleteCommand = Contract_Factory.DeleteCommand();
        ConnexionManager.PlmMain.SaveTable(adapter, tblContract);
    }
    #endregion

    #region TryRestoreShipmentAutoNumCounter()
    /// <summary>
    /// Calls SP_CONTRACT_TRY_RESTORE_SHIPMENT_AUTONUM_COUNTER for one contract, passing the value
    /// the caller expects to be current and the value to restore. The result is true only when the
    /// call reports more than zero affected rows. A procedure that suppresses row counts makes
    /// ADO.NET report -1, which also yields false.
    /// </summary>
    public static bool TryRestoreShipmentAutoNumCounter(int cntId, int expectedCurrentValue, int restoredValue, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

        DbCommand cmd = null;
        string cmdText = "SP_CONTRACT_TRY_RESTORE_SHIPMENT_AUTONUM_COUNTER";
        cmd = cnxObject.GetCommand(cmdText);
        cnxObject.AddIntParameter(cmd ,"@CNT_ID", cntId);
        cnxObject.AddIntParameter(cmd, "@CURRENT_VALUE", expectedCurrentValue);
        cnxObject.AddIntParameter(cmd, "@RESTORED_VALUE", restoredValue);
        return (cnxObject.ExecDbCommandNonQuery(cmd, false) > 0);
    }
    #endregion

    #region GetContractLevelMax()
    /// <summary>
    /// Computes a maximum tree level from the distinct PAR_TYP values visible for the current
    /// selection; -1 in CNT_ID, DWG_ID or ASS_ID means that item is not selected. In contract mode,
    /// AfficheContract with CNT_ID other than -1, it reads PAR_PART; otherwise it reads
    /// #PART_LIST#. There, WHERE 1=1 lets every later filter start with AND.
    /// </summary>
    public static Level GetContractLevelMax(bool AfficheContract, int CPY_ID, int CNT_ID, int COM_ID, int DWG_ID, int ASS_ID, int PCE_ID)
    {
        string sRequete = "";
        DbCommand myCommand = null;

        if ((AfficheContract) && (CNT_ID != -1))
        {
            sRequete += "SELECT DISTINCT PAR_TYP FROM PAR_PART (NOLOCK)" + Environment.NewLine;
            // In contract mode only PAR_TYP values up to 2 can be read, so the counted run below
            // can include at most the values 1 and 2.
            sRequete += "WHERE PAR_TYP <= 2" + Environment.NewLine;
        }
        else
        {
            sRequete += "SELECT DISTINCT PAR_TYP FROM #PART_LIST# (NOLOCK)" + Environment.NewLine;
            sRequete += "WHERE 1=1" + Environment.NewLine;
        }

        // The four combinations of DWG_ID and ASS_ID being -1 or not cover every case, so exactly
        // one branch creates myCommand. Neither selected filters by part, drawing only by DWG_ID,
        // assembly only by ASS_ID on both ASSM and PART_ASSEMBLY, and both by drawing and
        // PART_ASSEMBLY.ASS_ID.
        if ((DWG_ID == -1) && (ASS_ID == -1))
        {
            sRequete += "AND PCE_ID = @PCE_ID" + Environment.NewLine;
            myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_ID", DbType.Int32, COM_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@PCE_ID", DbType.Int32, PCE_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CPY_ID);
        }
        else
        {
            if ((DWG_ID != -1) && (ASS_ID == -1))
            {
                sRequete += "AND DWG_ID = @DWG_ID" + Environment.NewLine;
                myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
                ConnexionManager.PlmMain.AddParameter(myCommand, "@PCE_ID", DbType.Int32, PCE_ID);
                ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CPY_ID);
                ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_ID", DbType.Int32, COM_ID);
                ConnexionManager.PlmMain.AddParameter(myCommand, "@DWG_ID", DbType.Int32, DWG_ID);
            }
            else
            {
                if ((DWG_ID == -1) && (ASS_ID != -1))
                {
                    sRequete += "AND ASSM.ASS_ID = @ASS_ID" + Environment.NewLine;
                    sRequete += "AND PART_ASSEMBLY.ASS_ID = @ASS_ID" + Environment.NewLine;
                    myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
                    ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_ID", DbType.Int32, COM_ID);
                    ConnexionManager.PlmMain.AddParameter(myCommand, "@ASS_ID", DbType.Int32, ASS_ID);
                    ConnexionManager.PlmMain.AddParameter(myCommand, "@PCE_ID", DbType.Int32, PCE_ID);
                    ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CPY_ID);
                }
                else
                {
                    if ((DWG_ID != -1) && (ASS_ID != -1))
                    {
                        sRequete += "AND DWG_ID = @DWG_ID" + Environment.NewLine;
                        sRequete += "AND PART_ASSEMBLY.ASS_ID = @ASS_ID" + Environment.NewLine;
                        myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
                        ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_ID", DbType.Int32, COM_ID);
                        ConnexionManager.PlmMain.AddParameter(myCommand, "@DWG_ID", DbType.Int32, DWG_ID);
                        ConnexionManager.PlmMain.AddParameter(myCommand, "@ASS_ID", DbType.Int32, ASS_ID);
                        ConnexionManager.PlmMain.AddParameter(myCommand, "@PCE_ID", DbType.Int32, PCE_ID);
                        ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CPY_ID);
                    }
                }
            }
        }
        // @CNT_ID is bound only under the same contract-mode condition that chose PAR_PART above.
        if ((AfficheContract) && (CNT_ID != -1))
        {
            ConnexionManager.PlmMain.AddParameter(myCommand, "@CNT_ID", DbType.Int32, CNT_ID);
        }
        try
        {
            // iLevel is the PAR_TYP value expected first: 1 in contract mode, 2 otherwise.
            // iLevelMax grows while each value read equals iLevelMax + iLevel, so the values must
            // arrive as a consecutive run from that start, and the first value that breaks the run
            // ends the scan.
            int iLevelMax = 0;
            int iLevel = 1;
            if ((!AfficheContract) || (CNT_ID == -1))
            {
                iLevel = 2;
            }
            System.Data.Common.DbDataReader data1 = myCommand.ExecuteReader();

            while (data1.Read() == true)
            {
                // A PAR_TYP of 2 adds 3 when neither drawing nor assembly is selected, and 2 when
                // only an assembly is. A PAR_TYP of 3 adds 2 when only a drawing is selected, and
                // any other match adds 1. E.g. contract mode with nothing selected and values 1
                // then 2: 1 = 0+1 adds 1, then 2 = 1+1 adds 3, giving 4.
                if (Convert.ToInt32(data1["PAR_TYP"]) == iLevelMax + iLevel)
                {
                    if ((DWG_ID == -1) && (ASS_ID == -1) && (Convert.ToInt32(data1["PAR_TYP"]) == 2))
                    {
                        iLevelMax = iLevelMax + 3;
                    }
                    else
                    {
                        if ((DWG_ID == -1) && (ASS_ID != -1) && (Convert.ToInt32(data1["PAR_TYP"]) == 2))
                        {
                            iLevelMax = iLevelMax + 2;
                        }
                        else
                        {
                            if ((DWG_ID != -1) && (ASS_ID == -1) && (Convert.ToInt32(data1["PAR_TYP"]) == 3))
                            {
                                iLevelMax = iLevelMax + 2;
                            }
                            else
                            {
                                iLevelMax = iLevelMax + 1;
                            }
                        }
                    }
                }
                else
                {
                    // A value off the run ends the scan with the count so far; e.g. non-contract
                    // mode reading 3 first returns 0, since 3 is not 0+2.
                    data1.Close();
                    return (Level)Convert.ToInt32(iLevelMax);
                }
            }
            data1.Close();
            // The count is cast directly to Level. E.g. non-contract mode with a drawing only and
            // values 2 then 3: 2 = 0+2 adds 1, then 3 = 1+2 adds 2, giving 3.
            return (Level)Convert.ToInt32(iLevelMax);
        }
        catch (Exception ex)
        {
            // Any failure, including a failing reader call, is logged and reported as Level.Null
            // instead of being thrown.
            ValvoNia.Base.Log.WriteLog(ex, "PAR_PARTS.GetLevelMax() -> ");
            return ValvoNia.Base.Enums.Level.Null;
        }
    }
    #endregion	

    #region GetPhaseLevelMax()
    public static Level GetPhaseLevelMax(bool AfficheContract, int CPY_ID, int CNT_ID, int COM_ID, int FAS_ID, int JOB_ID, int LAN_ID)
    {
        string sRequete = "";
        DbCommand myCommand = null;

        if (AfficheContract)
        {
            sRequete += "SELECT DISTINCT PAR_TYP FROM PAR_PART (NOLOCK)" + Environment.NewLine;
            sRequete += "WHERE PAR_TYP <= 2" + Environment.NewLine;
        }
        else
        {
            sRequete += "SELECT DISTINCT PAR_TYP FROM #PART_LIST# (NOLOCK)" + Environment.NewLine;
            sRequete += "WHERE 1=1" + Environment.NewLine;
        }

        if (FAS_ID != -1)
        {
            sRequete += "AND FAS_ID = @FAS_ID" + Environment.NewLine;
            myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@LAN_ID", DbType.Int32, LAN_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_ID", DbType.Int32, COM_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@JOB_ID", DbType.Int32, JOB_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@FAS_ID", DbType.Int32, FAS_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CPY_ID);
        }
        else
        {

            sRequete += "AND REC_ID = @CPY_ID" + Environment.NewLine;
            myCommand = ConnexionManager.PlmMain.GetCommand(sRequete);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@LAN_ID", DbType.Int32, LAN_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_ID", DbType.Int32, COM_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@JOB_ID", DbType.Int32, JOB_ID);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CPY_ID);

        }
        // @CNT_ID is bound whenever AfficheContract is set, even when CNT_ID is -1.
        if (AfficheContract)
        {
            ConnexionManager.PlmMain.AddParameter(myCommand, "@CNT_ID", DbType.Int32, CNT_ID);
        }
        try
        {
            int iLevelMax = 0;
            // Uses the same run rule as GetContractLevelMax: the start is 1 in contract mode and 2
            // otherwise, and iLevelMax grows only while values follow on.
            int iLevel = 1;
            if (!AfficheContract)
            {
                iLevel = 2;
            }
            System.Data.Common.DbDataReader data1 = myCommand.ExecuteReader();

            while (data1.Read() == true)
            {
                if (Convert.ToInt32(data1["PAR_TYP"]) == iLevelMax + iLevel)
                {
                    // The only special step: PAR_TYP 2 adds 2 when no phase is selected, and any
                    // other match adds 1. E.g. contract mode with no phase and values 1 then 2: 1
                    // adds 1, then 2 adds 2, giving 3.
                    if ((FAS_ID == -1) && (Convert.ToInt32(data1["PAR_TYP"]) == 2))
                    {
                        iLevelMax = iLevelMax + 2;
                    }
                    else
                    {
                        iLevelMax = iLevelMax + 1;
                    }
                }
                else
                {
                    data1.Close();
                    // Counts 2, 3 and 4 are shifted to 6, 7 and 8 before the cast, so the example
                    // count 3 returns Level 7; 0, 1 and anything above 4 pass unchanged. The same
                    // mapping is written again after the loop, and both copies must stay
                    // identical.
                    if (iLevelMax == 2)
                    {
                        iLevelMax = 6;
                    }
                    else if (iLevelMax == 3)
                    {
                        iLevelMax = 7;
                    }
                    else if (iLevelMax == 4)
                    {
                        iLevelMax = 8;
                    }
                    return (Level)Convert.ToInt32(iLevelMax);
                }
            }
            // The reader ran out without a break in the run; the remap below matches the
            // early-exit one.
            data1.Close();
            if (iLevelMax == 2)
            {
                iLevelMax = 6;
            }
            else if (iLevelMax == 3)
            {
                iLevelMax = 7;
            }
            else if (iLevelMax == 4)
            {
                iLevelMax = 8;
            }
            return (Level)Convert.ToInt32(iLevelMax);
        }
        catch (Exception ex)
        {
            // Errors are logged and reported as Level.Null instead of being thrown.
            ValvoNia.Base.Log.WriteLog(ex, "Arbre.GetAffectationLevelMax() -> ");
            return ValvoNia.Base.Enums.Level.Null;
        }
    }
    #endregion

    #region bContractExiste()

    /// <summary>
    /// Retourne faux si le Contrat n'existe pas
    /// </summary>
    public static bool bContractExiste(string sCntNam)
    {
        // Any revision-0 row with this exact name counts, virtual or not. Only whether the first
        // Read succeeds matters, so none of the SELECT * columns are read.
        string cmd = null;
        DbCommand selectCommand = null;
        bool retour = false;
        cmd = @"SELECT * FROM CONTRACT";
        cmd += " WHERE CNT_NAM=@CNT_NAM AND CNT_REV=0";
        selectCommand = ConnexionManager.PlmMain.GetCommand(cmd);
        ConnexionManager.PlmMain.AddParameter(selectCommand, "@CNT_NAM", DbType.String, sCntNam);
        System.Data.Common.DbDataReader myReader = ConnexionManager.PlmMain.GetReader(selectCommand);
        retour = myReader.Read();
        // The reader is closed and disposed here; if Read throws, both steps are skipped and the
        // exception propagates.
        myReader.Close();
        myReader.Dispose();
        return retour;
    }
    #endregion bContractExiste()

    #region CopieContractElements()
    public static void CopieContractElements(ContractElement ElementSource, ContractElement ElementDest, string Name, int Quantity, bool CopyParameters = false, ConnectionFlavorBase cnxObject = null, int cpyId=-1)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
        if (cpyId <= 0)
        {
            cpyId = CurrentCompany.ID;
        }
        DbCommand myCommand = cnxObject.GetCommand("SP_CONTRACT_ASSEMBLE");
        myCommand.CommandType = CommandType.StoredProcedure;

        cnxObject.AddParameter(myCommand, "@CPY_ID", DbType.Int32, cpyId);
        cnxObject.AddParameter(myCommand, "@USR_ID", DbType.Int32, CurrentUser.ID);
        cnxObject.AddParameter(myCommand, "@COM_LEV", DbType.Int32, ElementDest.Level);
        cnxObject.AddParameter(myCommand, "@PCE_ID_ORI", DbType.Int32, ElementSource.ID);
        // @KEEP_REV is 1 or 0 following the GestionRevision setting, while @VER_NUM is always 0
        // here. PartCopyCommandRow instead passes a revision number or -1.
        if (ValvoNia.Base.Param.GestionRevision)
        {
            cnxObject.AddParameter(myCommand, "@KEEP_REV", DbType.Int32, 1);
        }
        else
        {
            cnxObject.AddParameter(myCommand, "@KEEP_REV", DbType.Int32, 0);
        }
        cnxObject.AddParameter(myCommand, "@VER_NUM", DbType.Int32, 0);
        cnxObject.AddParameter(myCommand, "@ADD_PARAM", DbType.Int32, CopyParameters);
        cnxObject.AddParameter(myCommand, "@PCE_ID_DES", DbType.Int32, ElementDest.ID);
        cnxObject.AddParameter(myCommand, "@COM_NAM", DbType.String, Name);
        cnxObject.AddParameter(myCommand, "@COM_QTE", DbType.Int32, Quantity);
        cnxObject.AddParameter(myCommand, "@COM_LEV_ORI", DbType.Int32, ElementSource.Level);
        cnxObject.AddParameter(myCommand, "@DES_ID", DbType.Int32, -1);
        cnxObject.AddParameter(myCommand, "@CPY_NAM", DbType.String, Env.MachineID);
        cnxObject.AddBooleanParameter(myCommand, "@GESTION_GUID", ValvoNia.Base.Param.GestionGuid);
        cnxObject.AddBooleanParameter(myCommand, "@GESTION_CONTRACT", ValvoNia.Base.Param.Contract);

        // The copy runs synchronously with a 300-second timeout, so this call blocks until the
        // procedure ends or the timeout is reached.
        myCommand.CommandTimeout = 300;
        cnxObject.ExecDbCommandNonQuery(myCommand, true);
    }
    #endregion CopieContractElements

    #region PartCopyCommandRow()
    public static DbRowCommand PartCopyCommandRow(int pceId,Row assemblyRow, string partName, int partQuantity, bool masterPart, int revNumber = -1)
    {
        DbCommand myCommand = ConnexionManager.PlmMain.GetCommand("SP_CONTRACT_ASSEMBLE");
        // StoredProcedure makes the text be sent as a procedure name; CopieContractElements and
        // DeleteCommand set it the same way.
        myCommand.CommandType = CommandType.StoredProcedure;

        ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@USR_ID", DbType.Int32, CurrentUser.ID);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_LEV", DbType.Int32, Level.Assembly);
        if (ValvoNia.Base.Param.GestionRevision)
        {
            ConnexionManager.PlmMain.AddParameter(myCommand, "@KEEP_REV", DbType.Int32, 1);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@VER_NUM", DbType.Int32, revNumber);
        }
        else
        {
            ConnexionManager.PlmMain.AddParameter(myCommand, "@KEEP_REV", DbType.Int32, 0);
            ConnexionManager.PlmMain.AddParameter(myCommand, "@VER_NUM", DbType.Int32, -1);
        }
        ConnexionManager.PlmMain.AddBooleanParameter(myCommand, "@GESTION_GUID", ValvoNia.Base.Param.GestionGuid);
        ConnexionManager.PlmMain.AddBooleanParameter(myCommand, "@GESTION_CONTRACT", ValvoNia.Base.Param.Contract);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@PCE_ID_ORI", DbType.Int32, pceId);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@DWG_NUM", DbType.Int32, false);
        // @PCE_ID_DES is bound to the PCE_ID column, current version, rather than given a fixed
        // value. The destination is therefore whatever PCE_ID the bound row holds when the command
        // executes, not when it is built.
        ConnexionManager.PlmMain.AddParameter(myCommand, "@PCE_ID_DES", DbType.Int32, "PCE_ID", DataRowVersion.Current);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_NAM", DbType.String, partName);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_QTE", DbType.Int32, partQuantity);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@COM_LEV_ORI", DbType.Int32, Level.Part);
        ConnexionManager.PlmMain.AddParameter(myCommand, "@CPY_NAM", DbType.String, Env.MachineID);
        ConnexionManager.PlmMain.AddBooleanParameter(myCommand, "@PCE_MASTER_ORI", masterPart);

        return new DbRowCommand(myCommand, assemblyRow);
    }
    #endregion PartCopyCommandRow

    #region HasFeedback()
    /// <summary>
    /// Checks #NCR# for entries tied to the contract. ExecuteScalar returns the first column of the
    /// first row, so only the first NCR_ID found is converted by ToInt32(0), and the result is true
    /// when that number is above 0.
    /// </summary>
    public static bool HasFeedback(int cntId)
    {
        DbCommand cmd = null;

        string cmdText = "";

        cmdText += "SELECT" + Environment.NewLine;
        cmdText += "NCR_ID" + Environment.NewLine;
        cmdText += "FROM #NCR#" + Environment.NewLine;
        cmdText += "WHERE CNT_ID = @CNT_ID" + Environment.NewLine;
        cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
        ConnexionManager.PlmMain.AddParameter(cmd, "@CNT_ID", DbType.Int32, cntId);
        return cmd.ExecuteScalar().ToInt32(0) > 0;
    }
    #endregion HasFeedback

    public static Contract_Table GetWithShipment()
    {
        string sProcName = "SP_CONTRACT_GET_WITH_SHIPMENT";
        return new Contract_Table(ConnexionManager.PlmMain.GetSP(ref adapter, sProcName,
            "@CPY_ID", CurrentCompany.ID
            ));
    }
    /// <summary>
    /// Same as GetWithShipment, but through SP_CONTRACT_GET_WITH_PACKAGE.
    /// </summary>
    public static Contract_Table GetWithPackage()
    {
        string sProcName = "SP_CONTRACT_GET_WITH_PACKAGE";
        return new Contract_Table(ConnexionManager.PlmMain.GetSP(ref adapter, sProcName,
            "@CPY_ID", CurrentCompany.ID
            ));
    }
    #region GetAdditionalsInformationForContracts()
    /// <summary>
    /// Aggregates machining and tooling figures over the parts of the listed contracts, one row per
    /// pair of pitch diameter (EXT_DIA) and part-weight field from PART_INFO_EFFECTIVE. Each
    /// machining family gets a _MACHINING_COUNT sum and a _TOOLING_COUNT sum. Each family's USI_TYP
    /// list comes from Tooling_Row.GetListForMainTooling, cast to integers and joined with commas.
    /// The filled table is returned as a DataView.
    /// </summary>
    public static DataView GetAdditionalsInformationsForContracts(List<int> idList,
        ConnectionMsSql connection = null)
    {
        if (connection == null) connection = ConnexionManager.PlmMain;

        string cmdText = default;
        DbCommand cmd = default;
        SP_DataTable data = null;

        {
            cmdText = "SELECT PART_INFO_EFFECTIVE.EXT_DIA AS PITCH_DIAMETER" + Environment.NewLine;
            cmdText += "," + Tools.PartWeight.DbField("PART_INFO_EFFECTIVE", false) + Environment.NewLine;
            // The multiplication binds to the second SUM only, so TOOLING.TLG_LEC is counted once
            // and TLG_MAN, with null read as 0, is multiplied by 60. E.g. one row with TLG_LEC 3
            // and TLG_MAN 2 gives 3 + 120 = 123.
            cmdText += ",SUM(TOOLING.TLG_LEC)+SUM(COALESCE(TOOLING.TLG_MAN,0))*60 AS TOOLING_COUNT" + Environment.NewLine;
            // Turn, Mill, DeepHole and Other share one formula. Machining is CYC_TIM*2/60, so
            // CYC_TIM 90 gives 3. Tooling adds 60 per joined row, or TOOLING_STEP.TLG_LEC*60 when
            // TOOLING.TLG_MAN is positive, so TLG_LEC 2 then gives 120.
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN (" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Turn, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN(TOOLING_STEP.CYC_TIM*2)/60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS TURN_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Turn, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN CASE WHEN TOOLING.TLG_MAN>0" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC ELSE 1 END*60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS TURN_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Mill, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN(TOOLING_STEP.CYC_TIM*2)/60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS MILL_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Mill, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN CASE WHEN TOOLING.TLG_MAN>0" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC ELSE 1 END*60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS MILL_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.DeepHole, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN(TOOLING_STEP.CYC_TIM*2)/60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS DEEPHOLE_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.DeepHole, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN CASE WHEN TOOLING.TLG_MAN>0" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC ELSE 1 END*60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS DEEPHOLE_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Other, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN (TOOLING_STEP.CYC_TIM*2)/60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS OTHER_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Other, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN CASE WHEN TOOLING.TLG_MAN>0" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC ELSE 1 END*60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS OTHER_TOOLING_COUNT" + Environment.NewLine;
            // Hob and every family after it use (CYC_TIM + CYC_NTM)/60 for machining, e.g. 100 +
            // 20 gives 2. For tooling they use TOOLING_STEP.TLG_LEC*60, with no TLG_MAN condition.
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Hob, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN (TOOLING_STEP.CYC_TIM+TOOLING_STEP.CYC_NTM)/60" + Environment.NewLine;
            cmdText += " ELSE 0 END ) AS HOB_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Hob, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60 ELSE 0 END)" + Environment.NewLine;
            cmdText += " AS HOB_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Shaping, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN( TOOLING_STEP.CYC_TIM + TOOLING_STEP.CYC_NTM )" + Environment.NewLine;
            cmdText += " /60 ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS SHAPING_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Shaping, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS SHAPING_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Serration, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN (TOOLING_STEP.CYC_TIM+TOOLING_STEP.CYC_NTM)" + Environment.NewLine;
            cmdText += " /60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS SERRATION_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Serration, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS SERRATION_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(" + Environment.NewLine;
            cmdText += " CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Broaching, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN (TOOLING_STEP.CYC_TIM+TOOLING_STEP.CYC_NTM)/60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS BROACH_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Broaching, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS BROACH_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.GearHob, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN (TOOLING_STEP.CYC_TIM+TOOLING_STEP.CYC_NTM)" + Environment.NewLine;
            cmdText += " /60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS GEARHOB_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.GearHob, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS GEARHOB_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.GearShaping, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN (TOOLING_STEP.CYC_TIM + TOOLING_STEP.CYC_NTM)" + Environment.NewLine;
            cmdText += " /60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS GEARSHAPING_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM( CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.GearShaping, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS GEARSHAPING_TOOLING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Generation, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN(TOOLING_STEP.CYC_TIM + TOOLING_STEP.CYC_NTM)" + Environment.NewLine;
            cmdText += " /60 ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS GENERATION_MACHINING_COUNT" + Environment.NewLine;
            cmdText += ",SUM(" + Environment.NewLine;
            cmdText += " CASE WHEN TOOLING.USI_TYP IN(" + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.Generation, true).ToArray(), value => (int)value)) + ")" + Environment.NewLine;
            cmdText += " THEN TOOLING_STEP.TLG_LEC*60" + Environment.NewLine;
            cmdText += " ELSE 0 END )" + Environment.NewLine;
            cmdText += " AS GENERATION_TOOLING_COUNT" + Environment.NewLine;
            // PART_INFO_EFFECTIVE is inner-joined, so parts without a row there are dropped.
            // TOOLING_STEP and TOOLING are left-joined, but the TOOLING.CPY_ID test in WHERE then
            // keeps only rows whose tooling belongs to the current company.
            cmdText += "FROM PART(NOLOCK)" + Environment.NewLine;
            cmdText += "INNER JOIN PART_INFO_EFFECTIVE(NOLOCK)" + Environment.NewLine;
            cmdText += " ON PART_INFO_EFFECTIVE.PCE_ID=PART.PCE_ID" + Environment.NewLine;
            cmdText += "LEFT JOIN TOOLING_STEP ON TOOLING_STEP.PCE_ID=PART.PCE_ID" + Environment.NewLine;
            cmdText += "LEFT JOIN TOOLING ON TOOLING.TLG_ID=TOOLING_STEP.TLG_ID" + Environment.NewLine;
            // Contract IDs are inlined as integers. An empty list becomes IN(NULL), which matches
            // nothing, so the result is an empty view rather than a syntax error.
            cmdText += "WHERE PART.CNT_ID IN(" + (idList.Count > 0 ? string.Join(",", idList) : "NULL") + ") AND TOOLING.CPY_ID=@CPY_ID" + Environment.NewLine;
            // GROUP BY must repeat the two non-aggregated expressions of the select list, which is
            // why Tools.PartWeight.DbField is called with the same arguments in both places.
            cmdText += "GROUP BY PART_INFO_EFFECTIVE.EXT_DIA," + Tools.PartWeight.DbField("PART_INFO_EFFECTIVE", false);

            cmd = connection.GetCommand(cmdText);
            connection.AddIntListParameter(cmd, "CNT_IDS", idList);
            // @CPY_ID always uses the current company, whatever connection is passed in.
            connection.AddParameter(cmd, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
            // data is filled by ref, and the static adapter is replaced as in the other loaders.
            adapter = connection.GetSPTableEtDataAdapter(cmd, ref data, false);
        }

        return new DataView(data);
    }
    #endregion GetAdditionalsInformationForContracts()

    #region ExisteContractForCompany()
    /// <summary>
    /// Vérifie si un Contract existe.
    /// </summary>
    /// <returns>true si il existe, false sinon.</returns>
    public static bool ExisteContractForCompany(string name, out string message)
    {
        string cmdText = null;
        DbCommand cmd = null;
        message = null;

        // Looks in the SQL Server catalog view sys.tables for a table with exactly this name; no
        // CONTRACT row is queried.
        cmdText = "SELECT" + Environment.NewLine;
        cmdText += "    NAME" + Environment.NewLine;
        cmdText += "FROM" + Environment.NewLine;
        cmdText += "    sys.tables" + Environment.NewLine;
        cmdText += "WHERE" + Environment.NewLine;
        cmdText += "    NAME=@NAME" + Environment.NewLine;
        cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
        ConnexionManager.PlmMain.AddStringParameter(cmd, "@NAME", name);
        DbDataReader dr = null;
        try
        {
            dr = ConnexionManager.PlmMain.GetReader(cmd);
            // HasRows alone decides the answer, and the Read only advances the reader; a found
            // table sets the already-used message.
            if (!dr.HasRows)
            {
                message = null;
            }
            else
            {
                dr.Read();
                message = "This name is already used.";
            }
        }
        catch
        {
            // A failed check also sets a message, so the method returns true as if the name were
            // taken. Callers can tell the two cases apart only through the message text.
            message = "Unable to check the name.";
        }
        finally
        {
            // dr stays null when GetReader itself throws, hence the test before closing.
            if (dr != null)
            {
                dr.Close();
                dr.Dispose();
            }
        }
        // Returns true exactly when a message was set, meaning the name was found or the check
        // failed. False, with message null, means no table of that name exists.
        return message != null;
    }
    #endregion ExisteContractForCompany
}
}
