/*
 * Builds SQL text and database commands for fabjob work: a status-filtered fabjob query, a
 * production progress update, closed-state and subcontracting feedback commands, a
 * stored-procedure merge of Mef lists, a stock-change check and two per-Mef existence checks.
 * Query text is put together by joining fragments returned by lm.iwe. Integer lists are usually
 * sent as list parameters, but GetQueryFabjobWithStatus formats each excluded id straight into the
 * text. Most methods take an optional connection and fall back to ConnexionManager.PlmMain or
 * ConnexionManager.Default when it is null. Methods that return a DbCommand or a string only build
 * it and leave execution to the caller, while the others run their SQL themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Base.Enums;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;
using NormeLin.Base.Project;

namespace NormeLin.Plm.Fabjob;

public static partial class Fabjob_Factory
{

    /// <summary>
    /// Joins the pieces in a fixed order: optional status prefix, base fragment, excluded-Mef
    /// lines, fragment, optional join, fragment, optional status clause, closing fragment. Null
    /// pieces concatenate as empty, so with Param.DrawingStatus off and no exclusions only the
    /// fixed fragments remain.
    /// </summary>
    public static string GetQueryFabjobWithStatus(IEnumerable<int> exludedMef, ValvoNia.Base.Enums.DrawingStatus? status = null)
    {
        string statusClause = null, tableJoin = null;
        string sql = null;

        if (Param.DrawingStatus)
        {
            // When drawing status is enabled a status must be given, so calling without one throws
            // instead of building an unfiltered query.
            if (!status.HasValue) throw new ArgumentException(lm.iwe(951415));
            sql = sql + string.Format(lm.iwe(951376), 0, 10, 30, 40, 50);
            tableJoin = lm.iwe(952015);
            // The cast puts the enum's integer value into the clause after the constants 40 and
            // 50.
            statusClause = string.Format(lm.iwe(951990), 40, 50, (int)status);
        }
        string excludedMefs = null;

        if (exludedMef != null)
        {
            // Each id becomes its own formatted line, so ids 5 and 9 give two lines, one formatted
            // with 5 and one with 9. An empty sequence leaves excludedMefs null, which adds
            // nothing.
            foreach (var exludedMefId in exludedMef)
            {
                excludedMefs = excludedMefs + string.Format(lm.iwe(951884), exludedMefId) + Environment.NewLine;
            }
        }
        sql = sql + lm.iwe(951847) + excludedMefs + lm.iwe(952793) + tableJoin + lm.iwe(954878) + statusClause + lm.iwe(954577);
        return sql;
    }


    /// <summary>
    /// Builds the progress command and runs it as a non-query. A null connection is resolved to
    /// PlmMain twice, once inside the builder when the command is created and again here for
    /// execution.
    /// </summary>
    public static void CalcProdProgressBar(List<int> bradavanId, ProgressBarLevel level,bool updateCalcProd,ConnectionMsSql connection=null)
    {
        DbCommand dbCommandUpdateProdProgress = DbCommandUpdateProdProgress(bradavanId, level, updateCalcProd, connection);
        if (connection == null) connection = ConnexionManager.PlmMain;
        connection.ExecDbCommandNonQuery(dbCommandUpdateProdProgress);
    }

    /// <summary>
    /// Builds one batch. A non-empty id list limits the work to those ids through a list parameter.
    /// A null or empty list takes the company-wide branch, which is limited to CurrentCompany.ID
    /// only when the company is not multi.
    /// </summary>
    public static DbCommand DbCommandUpdateProdProgress(List<int> bradavanId, ProgressBarLevel level=ProgressBarLevel.MMGccuOpera,bool updateCalcProd=true,ConnectionMsSql connection = null)
    {
        if (connection == null) connection = ConnexionManager.PlmMain;

        // -1 means no company restriction. It stays -1 when ids are given or when the company is
        // multi.
        var restrictCpyId = -1;

        bool bradavanIdNotEmpty = bradavanId != null && bradavanId.Count > 0;


        string query=lm.iwe(954386)+ Environment.NewLine;
        List<string> fcty=new List<string>();


        #region Create command

        query = query + lm.iwe(954376) + Environment.NewLine;
        fcty = new List<string>() { lm.iwe(956321) };

        if (bradavanIdNotEmpty)
        {
            query = query + lm.iwe(956351) + Environment.NewLine;
        }
        else
        {
            if(!CurrentCompany.Multi) restrictCpyId = CurrentCompany.ID; 
            query = query + lm.iwe(956277) + Environment.NewLine;
        }

        // The level's integer value is spliced into the text and also passed to the production
        // monitor builder below.
        query = query + lm.iwe(956186) + ((int)level).ToString() + lm.iwe(956140) + Environment.NewLine;

        query += Environment.NewLine;
        string where = lm.iwe(956142) + Environment.NewLine;

        // The -1 and empty arguments leave those filters unrestricted; results are grouped per
        // Mef, and bradavanIdNotEmpty tells the builder to filter on the id list.
        query += NormeLin.Base.Project.Project_Factory.GetRequestProductionMonitorCalc((int)level, restrictCpyId, -1, -1, -1, -1, -1, -1, "",fcty, NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.Mef,true, bradavanIdNotEmpty,-1,where);

        query = query + lm.iwe(956140) + Environment.NewLine;

        // The optional second part makes the same three-way choice as above: id list, a single
        // company, or all.
        if (updateCalcProd)
        {
            query = query + lm.iwe(955910) + Environment.NewLine;

            if (bradavanIdNotEmpty)
                query = query + lm.iwe(956921) + Environment.NewLine;
            else
            {
                // restrictCpyId is positive only when it was set from CurrentCompany.ID, so this
                // branch matches the company filter chosen earlier.
                if (restrictCpyId>0)
                    query += string.Format(lm.iwe(956858), CurrentCompany.ID);
                else
                    query += lm.iwe(956818);
            }
        }


        DbCommand dbCmd = connection.GetCommandOnProgressConnection(query);

        // The list parameter is added only on the id-list branch, matching the fragments chosen
        // there.
        if (bradavanIdNotEmpty)
            connection.AddIntListParameter(dbCmd, lm.iwe(956793), bradavanId);

        // CommandTimeout is in seconds, so this allows 500 seconds.
        dbCmd.CommandTimeout = 500;
        #endregion


        return dbCmd;
    }


    public static string QueryFabJobClosedState()
    {
        return lm.iwe(957342);
    }

    /// <summary>
    /// Puts the closed-state query ahead of a second fragment so both run in one command.
    /// </summary>
    public static DbCommand DbCommandUpdateFabJobStateForFeedback(HashSet<int> mefIds,ConnectionMsSql connection = null)
    {
        if (connection == null)
            connection = ConnexionManager.PlmMain;

        var sql = QueryFabJobClosedState();
        sql = sql + Environment.NewLine;
        sql = sql + lm.iwe(960141);
        
        DbCommand dbCmd = connection.GetCommand(sql);
        // A null or empty set leaves the list parameter off the command.
        if (mefIds != null && mefIds.Count> 0)
            connection.AddIntListParameter(dbCmd, lm.iwe(960795), mefIds);

        dbCmd.CommandTimeout = 500;

        return dbCmd;
    }

    /// <summary>
    /// Puts a fragment formatted with cpyId ahead of the closed-state query and fills a table from
    /// the combined text. The method returns whatever GetSPTableEtDataAdapter placed in dt.
    /// </summary>
    public static DataTable GetFabJobClosedState(int cpyId,ConnectionMsSql connection = null)
    {
        if (connection == null)
            connection = ConnexionManager.PlmMain;

        //Create a declaration of output variable
        SP_DataTable dt = null;

        var sql = lm.iwe(960695);
        sql = string.Format(lm.iwe(960579), cpyId) + Environment.NewLine;
        sql = sql + QueryFabJobClosedState() + Environment.NewLine;
        connection.GetSPTableEtDataAdapter(sql, out dt);

        return dt;
    }

    public static DbCommand DbCommandUpdateSubContractingFeedback(List<int> mefIds, ConnectionMsSql connection = null)
    {
        if (connection == null)
            connection = ConnexionManager.PlmMain;

        var sql = QueryFabJobSubContractingFeedback();
        sql = sql + Environment.NewLine;

        DbCommand dbCmd = connection.GetCommand(sql);
        // The list is passed as an array, and only when it has entries.
        if (mefIds != null && mefIds.Count > 0)
            connection.AddIntListParameter(dbCmd, lm.iwe(962010), mefIds.ToArray());

        return dbCmd;
    }


    public static string QueryFabJobSubContractingFeedback()
    {
        return lm.iwe(961876);
    }


    /// <summary>
    /// Runs a stored procedure with the current user, the target Mef, the revision-management
    /// setting and the Mef list. mefIdList must not be null, because ToArray is called on it
    /// directly.
    /// </summary>
    public static void MergeMefList(int mefId, List<int> mefIdList)
    {

        DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(lm.iwe(966100));

        ConnexionManager.PlmMain.AddParameter(dbCommand, lm.iwe(966022), DbType.Int32, CurrentUser.ID);
        ConnexionManager.PlmMain.AddParameter(dbCommand, lm.iwe(999643), DbType.Int32, mefId);
        ConnexionManager.Default.AddBooleanParameter(dbCommand, lm.iwe(965678), Param.MefGestionRevision);
        ConnexionManager.PlmMain.AddIntListParameter(dbCommand, lm.iwe(965642), mefIdList.ToArray());
        dbCommand.CommandType = CommandType.StoredProcedure;
        ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand);


    }

    public static (bool haveWarnDorrevikChange, bool haveBlockDorrevikChange) CheckNestingsHasStockChange(int cpyId, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;

        //Create a declaration of output variable
        SP_DataTable dt = null;

        // The same two column names go into the SQL and are used to read the row, so the text and
        // the lookups stay in step.
        var fldWarn = lm.iwe(1000323);
        var fldBlck = lm.iwe(1000387);        

        string sql = lm.iwe(1000337) + fldWarn + lm.iwe(1000286) + fldBlck + lm.iwe(1000195);

        DbCommand dbCmd = cnxObject.GetCommand(sql);

        cnxObject.AddIntParameter(dbCmd, lm.iwe(1000331), cpyId);
        // The returned value goes to dbDataAdapter and is never read; only the table filled through dt is
        // used.
        dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, out dt);

        bool haveWarnDorrevikChange = false;
        bool haveBlockDorrevikChange = false;

        // Any row count other than one, including zero, leaves both flags false.
        if (dt.Rows.Count == 1)
        {
            haveWarnDorrevikChange = dt.Rows[0][fldWarn].ToBoolean();
            haveBlockDorrevikChange = dt.Rows[0][fldBlck].ToBoolean();
        }

        return (haveWarnDorrevikChange, haveBlockDorrevikChange);
    }

    /// <summary>
    /// Overload that takes the revision flag from Param.MefGestionRevision.
    /// </summary>
    private static DbCommand CreateUpdateStockCommand()
    {
        return CreateUpdateStockCommand(Param.MefGestionRevision);
    }
    private static DbCommand CreateUpdateStockCommand(bool mefRevisionManagment)
    {
        DbCommand dbCommandUpdateDorrevik = ConnexionManager.Default.GetStoredProcedureCommand(lm.iwe(1000763));

        ConnexionManager.Default.AddBooleanParameter(dbCommandUpdateDorrevik, lm.iwe(1000707), mefRevisionManagment);
        // DataRowVersion.Original selects the row's value as first loaded, not its edited value,
        // when rows feed this parameter.
        ConnexionManager.Default.AddParameter(dbCommandUpdateDorrevik, lm.iwe(1000721), DbType.Int32, lm.iwe(1000681), DataRowVersion.Original);
        // 300 seconds.
        dbCommandUpdateDorrevik.CommandTimeout = 300;

        return dbCommandUpdateDorrevik;
    }

    /// <summary>
    /// Builds a five-part query for one Mef and treats any scalar above zero as true.
    /// </summary>
    private static bool HasProcessingMonitor(int mefId)
    {
        string sql = "";
        sql = sql + lm.iwe(1000535) + Environment.NewLine;
        sql = sql + lm.iwe(1000586) + Environment.NewLine;
        sql = sql + lm.iwe(1000496) + Environment.NewLine;
        sql = sql + lm.iwe(1000679) + Environment.NewLine;
        sql = sql + lm.iwe(1000555) + Environment.NewLine;

        DbCommand dbCmd = ConnexionManager.Default.GetCommand(sql);
        ConnexionManager.PlmMain.AddIntParameter(dbCmd, lm.iwe(1000626), mefId);

        return dbCmd.ExecuteScalar().ToInt32() > 0;
    }

    /// <summary>
    /// Same shape as HasProcessingMonitor but with its own fragments. It is public, and any
    /// positive scalar counts as true.
    /// </summary>
    public static bool HasProcessingMonitorMan(int mefId)
    {
        string sql = "";
        sql = sql + lm.iwe(1001244) + Environment.NewLine;
        sql = sql + lm.iwe(1001213) + Environment.NewLine;
        sql = sql + lm.iwe(1002710) + Environment.NewLine;
        sql = sql + lm.iwe(1001448) + Environment.NewLine;
        sql = sql + lm.iwe(1001182) + Environment.NewLine;

        DbCommand dbCmd = ConnexionManager.Default.GetCommand(sql);
        ConnexionManager.PlmMain.AddIntParameter(dbCmd, lm.iwe(1001189), mefId);

        return dbCmd.ExecuteScalar().ToInt32() > 0;
    }
}
