/*
 * Builds and runs read-only SQL queries against plm.Fabjob and wraps each result in a new
 * Fabjob_Table. Every method follows the same order: compose the query text, get a command from a
 * connection object, add the parameters the text names, then fill an SP_DataTable through
 * GetSPTableEtDataAdapter and hand it to the Fabjob_Table constructor. The adapter returned by
 * each fill is stored in dbDataAdapter, which these methods share and overwrite. GetByFabjobStatus
 * and GetByComId accept a connection and fall back to ConnexionManager.Default, the others use
 * Default directly, and GetByFabjobStatus accepts only a ConnectionMsSqlBase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Fabjob
{
    #region FAbJOB_FACTORY
    public static partial class Fabjob_Factory
    {
        /// <summary>
        /// Read in the MsSql DB all Fabjobs linked to one company whose mefstatus is in a list of status
        /// Used to select OPEN CUT items for a company. 
        /// Synchronize with 3Smefjob Dbtable Brand New Items creation
        /// </summary>
        /// <param name="cpyId">key of company in table company</param>
        /// <param name="mefStatuses"> list if status to keep in extraction (open cut etc...)</param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Fabjob_Table GetByFabjobStatus(int cpyId, MefStatusFilter[] mefStatuses, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to the default, so callers may omit it.
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;


            //Iib :   Id,Nam,  Dim,    Mto,  Prd,  Status,   Siz, Txg, 
            query = @"
                            SELECT 
                            fab.Id, Nam, Dim, Mto, fab.Prd, fab.Status, Siz, Txg, 
                            fab.Cre, fab.Upd,
                             prd.ComId 
                            FROM plm.Fabjob AS fab
                            INNER JOIN plm.NesType AS nty ON nty.Id = fab.NtyIco
                            INNER JOIN plm.Product AS prd ON prd.Id = fab.Prd
                            INNER JOIN plm.Company AS cpy ON cpy.ComId = prd.ComId 
                            WHERE cpy.Id = @desId
                            AND fab.Status IN (
                                SELECT * FROM  dbo.fncTblFromKeysIntList(@mefstatus_table)
                                               ) ";

            // The company filter is on Company.Id, reached through Product.ComId, and all joins
            // are inner, so a Fabjob is found only when its product, nesting type and company rows
            // all exist.
            command = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(command, "@desId", cpyId);


            // The status list goes as one int list parameter that dbo.fncTblFromKeysIntList turns
            // into a table for the IN clause; only the MsSql connection type offers
            // AddIntListParameter, so other connection types are rejected. A null mefStatuses
            // array throws from Select before any query runs.
            if (cnxObject is ConnectionMsSqlBase)
            {
                ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(command, "@mefstatus_table", mefStatuses.Select(sta => (int)sta));
            }
            else
            {
                // Raised after the command has been created but before anything is executed.
                throw new ArgumentOutOfRangeException(nameof(cnxObject), "Expecting MsSQL Connection");

            }
            // The filled table comes back through the out parameter, while the adapter is kept in
            // the shared dbDataAdapter.
            dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out dataTable);

            return new Fabjob_Table(dataTable);


        }


        /// <summary>
        /// Read a Fabjob by its key, together with the icon of its nesting type
        /// </summary>
        /// <param name="mefId">mefId key of MefJob  </param>
        /// <returns></returns>
        public static Fabjob_Table GetByMefIdWithNesTypIco(int mefId)
        {
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;

            // Unlike the other queries, this one also returns LasNesTypIco, the nesting type's Ico
            // under the alias NtyIco, and Qlt, Typ and Opt; because of the inner join, a Fabjob
            // whose NtyIco has no NesType row returns nothing.
            query = @"
                            SELECT 
                            fab.Id, fab.Nam, fab.Dim, fab.Mto, fab.Prd, fab.Status, fab.Siz, fab.Txg, 
                            fab.LasNesTypIco, nty.Ico As NtyIco, 
                            fab.Qlt, fab.Typ, fab.Opt,  fab.Cre, fab.Upd
                            FROM plm.Fabjob AS fab 
                            INNER JOIN  plm.NesType AS nty ON nty.Id = fab.NtyIco 
                            WHERE fab.Id = @fabId ";

            command = ConnexionManager.Default.GetCommand(query);
            // The mefId argument is bound to @fabId and matched against fab.Id, so it is the
            // Fabjob key; the parameter is added through ConnexionManager.PlmMain on a command
            // obtained from ConnexionManager.Default.
            ConnexionManager.PlmMain.AddIntParameter(command, "@fabId", mefId);

            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, out dataTable);

            return new Fabjob_Table(dataTable);


        }



        /// <summary>
        /// Read Fabjob based on its name  and optionnaly from the company 
        /// </summary>
        /// <param name="mefNam"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Fabjob_Table GetByNam(string mefNam, int cpyId = -1)
        {
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;

            query = @"
                            SELECT Id, Nam, Dim, Mto, Prd, Status, Siz, Txg, Cre, Upd 
                            FROM plm.Fabjob  
                            WHERE Nam = @fabNam ";

            // A negative cpyId, the default -1, leaves out the company filter, while 0 and above
            // adds it, so company 0 is still filtered. The same test guards the parameter binding
            // below, and both checks must stay in step or the query names an unbound parameter.
            if (cpyId > -1)
            {
                // The appended text starts on a new line and extends the WHERE clause; for example
                // GetByNam("X", 4) yields WHERE Nam = @fabNam AND Cpy = @cpyId.
                query += @"
                            AND Cpy = @cpyId" + Environment.NewLine;
            }

            command = ConnexionManager.Default.GetCommand(query);
            // The name is bound as a string parameter rather than spliced into the query text.
            ConnexionManager.Default.AddParameter(command, "@fabNam", System.Data.DbType.String, mefNam);
            if (cpyId > -1)
            {
                ConnexionManager.Default.AddParameter(command, "@cpyId", System.Data.DbType.Int32, cpyId);
            }
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, out dataTable);
            return new Fabjob_Table(dataTable);
        }

        /// <summary>
        /// Read Fabjob based on its name 
        /// </summary>
        /// <param name="mefNam"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Fabjob_Table GetByNames(HashSet<string> mefNam, int cpyId = -1)
        {
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;

            // Unlike GetByNam, this selection also returns qty.
            query = @"
                            SELECT Id, Nam, Dim, Mto, Prd, Status, Siz, Txg, Cre, Upd ,qty
                            FROM plm.Fabjob  
                            WHERE Nam IN";

            // The set is copied to a list once, so the placeholder order built next and the
            // binding order in the loop refer to the same names.
            List<string> nameList = mefNam.ToList();
            // Each name gets its own indexed placeholder; for {"A","B"} the text becomes Nam IN(
            // @fabNam0,\n@fabNam1 ). An empty set gives IN( NULL ), which matches no row because a
            // comparison with NULL is never true, so the query stays valid and returns an empty
            // table.
            query += @"( " + (nameList.Count == 0 ? "NULL" : String.Join(",\n", nameList.Select((s, i) => $"@fabNam{i}"))) + @" ) ";

            if (cpyId > -1)
            {
                query += @"
                            AND Cpy = @cpyId" + Environment.NewLine;
            }

            command = ConnexionManager.Default.GetCommand(query);
            for (int idx = 0; idx < nameList.Count; idx++)
            {
                // Binds nameList[idx] to the placeholder of the same index built above, so the two
                // loops must use identical naming.
                ConnexionManager.Default.AddParameter(command, $"@fabNam{idx}", System.Data.DbType.String, nameList[idx]);
            }
            if (cpyId > -1)
            {
                ConnexionManager.Default.AddParameter(command, "@cpyId", System.Data.DbType.Int32, cpyId);
            }
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, out dataTable);
            return new Fabjob_Table(dataTable);
        }


        /// <summary>
        /// Read PLm Fabjob with the given company Id, for test purpose with database search
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Fabjob_Table GetByCpyIdForDbSearchTextBox(int cpyId)
        {
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;

            // The text comes from QueryGetByCpyIdForDbSearchTextBox, and no parameter is added
            // before execution, so the returned text is run as it is.
            query = QueryGetByCpyIdForDbSearchTextBox(cpyId);
            command = ConnexionManager.Default.GetCommand(query);
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, out dataTable);

            return new Fabjob_Table(dataTable);
        }

        /// <summary>
        /// Read Fabjob  with given ComId  
        /// </summary>
        /// <param name="comId">Sofimport fraction </param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Fabjob_Table GetByComId(int comId, ConnectionFlavorBase cnxObject = null)
        {
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;
            // An empty Fabjob_Table is created only to read its column name lists.
            Fabjob_Table dummyinsTable = new Fabjob_Table();
            // Union merges the data and key columns without duplicates, Upd is dropped, and each
            // name gets the mef alias; for example columns Id, Nam, Upd with key Id give "mef.Id,
            // mef.Nam".
            string columnsList = string.Join(", ", dummyinsTable.BradavanColumns.Union(dummyinsTable.BradavanKeyColumns)
                                                        .Where(col => col != "Upd")
                                                        .Select(col => $"mef.{col}"));

            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;

            }
            // ComId and PrdIco are appended after the generated list; the filter is on prd.ComId
            // directly, yet the Company and NesType inner joins still drop Fabjobs without
            // matching rows.
            query = @"
                            SELECT " + columnsList + @"
                            ,prd.ComId, mef.PrdIco
                            FROM plm.Fabjob AS mef
                            INNER JOIN plm.NesType AS nty ON nty.Id = mef.NtyIco
                            INNER JOIN plm.Product AS prd ON prd.Id = mef.Prd
                            INNER JOIN plm.Company AS cpy ON cpy.ComId = prd.ComId 
                            WHERE prd.ComId = @comId ";

            command = cnxObject.GetCommand(query);
            cnxObject.AddParameter(command, "@comId", System.Data.DbType.String, comId);

            dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out dataTable);

            return new Fabjob_Table(dataTable);
        }



        /// <summary>
        /// Read the products of the Fabjobs of a company with their status code (Control Global edit)
        /// </summary>
        /// <param name="cpyId">key of company in table company</param>
        /// <returns></returns> 
        public static Fabjob_Table GetForControlGlobal(int cpyId)
        {
            string query;
            DbCommand command;
            SP_DataTable dataTable = null;

            // DISTINCT collapses Fabjobs with identical selected values into one row. Ico joins
            // the two keys with a dash, e.g. Prd 12 and PrdIco 5 give "12-5". StaCod maps status 0
            // to O, 1 to 3 to P, 10 to 1, 80 to T, and any other status to ERR.
            query = @"
                            SELECT DISTINCT prd.Id PrdId, prd.Cat PrdCat, mef.PrdIco, CONCAT(prd.Id, '-', mef.PrdIco ) AS Ico, prd.ComId , mef.Status, 
                            CASE mef.Status
                                WHEN 0 THEN 'O' WHEN 1 THEN 'P' WHEN 2 THEN 'P' WHEN 3 THEN 'P' WHEN 10 THEN '1' WHEN 80 THEN  'T' ELSE 'ERR'
                                                    END As StaCod
                            FROM plm.Fabjob As mef
                            INNER JOIN plm.Product As prd ON prd.Id = mef.Prd
                            INNER JOIN plm.Company AS cpy ON cpy.ComId = prd.ComId
                            WHERE cpy.Id = @cpyId
            ";

            // Appended after the company filter, this limits the rows further to two fixed PrdIco
            // values.
            query += @" AND mef.PrdIco IN(71474,72502) ";


            command = ConnexionManager.Default.GetCommand( query);
            // @cpyId is matched against Company.Id, not ComId; as in GetByMefIdWithNesTypIco, the
            // parameter is added through PlmMain on a command from Default.
            ConnexionManager.PlmMain.AddIntParameter(command, "@cpyId", cpyId);
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, out dataTable);

            return new Fabjob_Table(dataTable);


        }


    }


    #endregion
}
