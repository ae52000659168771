/*
 * Loads WorkshopDisplay records joined with their Company into WorkshopDisplay_Table objects and
 * writes them back. Every loader stores its data adapter in the one static _dataAdapter field, and
 * Save hands that same adapter to SaveTable. A table is therefore saved through the adapter of
 * whichever load ran last, across all callers. Load a table, then save it before any other load
 * replaces the adapter. GetByCpyId and GetByIds append the expand columns only when the Workshop
 * flag is set, and GetByCpyId adds its WHERE clause only for a positive company id.
 */
using System;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.WorkshopDisplay;
using Jalvavel.Fnc;
using System.Data.Common;
using System.Collections.Generic;

namespace NormeLin.Plm.WorkshopDisplay
{
    public static class WorkshopDisplay_Factory
    {
        #region fileds private
        /// <summary>
        /// Shared by every method and every caller; each load overwrites it and Save reads it, so
        /// the order of load and save calls decides which adapter writes the changes.
        /// </summary>
        private static DbDataAdapter _dataAdapter;
        #endregion fileds private

        #region Methods Query...

        /// <summary>
        /// Only builds the text and runs nothing; cpyId goes straight into the string, so 5 ends
        /// the query with "WHERE Company.CPY_ID = 5", and the NewLine on each line keeps the
        /// keywords apart.
        /// </summary>
        public static string QueryGetByCpyId(int cpyId)
        {
            string sQuery = "SELECT WorkshopDisplay.WKD_ID, WorkshopDisplay.WKD_NAM, WorkshopDisplay.WKD_OPT, Company.CPY_ID, Company.CPY_NAM, Company.CPY_DES" + System.Environment.NewLine;
            sQuery += "FROM Company" + System.Environment.NewLine;
            sQuery += "INNER JOIN WorkshopDisplay ON Company.CPY_ID = WorkshopDisplay.CPY_ID" + System.Environment.NewLine;
            sQuery += "WHERE Company.CPY_ID = " + cpyId;

            return sQuery;
        }
        #endregion Methods Query...

        #region Methods GetAll...

        public static WorkshopDisplay_Table GetAll()
        {

            // The stored procedure fills the table, and the ref argument puts its adapter into the
            // shared field for a later Save.
            SP_DataTable dataTable = ConnexionManager.PlmMain.GetSPAll("WorkshopDisplay_SP_SelectAll", ref _dataAdapter);

            return new WorkshopDisplay_Table(dataTable);
        }
        #endregion Methods GetAll...

        #region Methods GetById...

        public static WorkshopDisplay_Table GetById(int idWorkshopDisplay)
        {
            // The id is passed as the WKD_ID argument of the procedure, and the adapter again
            // replaces the shared one.
            SP_DataTable dataTable = ConnexionManager.PlmMain.GetSPById("WorkshopDisplay_SP_SelectWhereId", "WKD_ID", idWorkshopDisplay, ref _dataAdapter);
            return new WorkshopDisplay_Table(dataTable);
        }
        #endregion Methods GetById...

        #region Methods GetByCpyId...
        /// <summary>
        /// return un datatable en fonction de L'ID de la cpy contenant toutes les infos concernant le workshopdisplay. Si aucun ID n'est donn?, retourne tout
        /// </summary>
        public static WorkshopDisplay_Table GetByCpyId(Int32 cpyId = -1, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None, ConnectionMsSqlBase connection = null)
        {
            DbCommand command;
            SP_DataTable dataTable = null;
            // With no connection given, the query runs on the main PLM connection.
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            // Each of the three column fragments is tied to the Workshop flag, and the WHERE
            // clause to cpyId > 0, so the default -1 queries every company, as the summary states.
            string sQuery = string.Format(@"SELECT
WKD_ID, WorkshopDisplay.CPY_ID, WKD_NAM, WKD_OPT, CPY_NAM, CPY_DES
{0}
{1}
{2}
FROM
WorkshopDisplay
INNER JOIN Company ON Company.CPY_ID = WorkshopDisplay.CPY_ID
{3}"
                , ",WS_ID,WS_SHORT_NAM,WS_LIB".If(expand.HasFlag(WorkshopDisplayExpandMode.Workshop))
                , ",WPO_ID,WPO_NAM".If(expand.HasFlag(WorkshopDisplayExpandMode.Workshop))
                , ",WPA_ID".If(expand.HasFlag(WorkshopDisplayExpandMode.Workshop))
                , "WHERE Company.CPY_ID = @cpyid".If(cpyId > 0));

            command = connection.GetCommand(sQuery);

            // Uses the same test as the WHERE fragment, so @cpyid is added exactly when the query
            // text refers to it.
            if (cpyId > 0)
                connection.AddIntParameter(command, "@cpyid", cpyId);

            // dataTable is filled through ref, and the returned adapter replaces the shared one
            // that Save will use.
            _dataAdapter = connection.GetSPTableEtDataAdapter(command, ref dataTable);

            return new WorkshopDisplay_Table(dataTable);
        }
        #endregion Methods GetByCpyId...

        #region Methods GetByIds...
        /// <summary>
        /// return un datatable en fonction des id d'une liste donn?e
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static WorkshopDisplay_Table GetByIds(HashSet<Int32> ids, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None, ConnectionMsSqlBase connection = null)
        {
            string sQuery;
            DbCommand command;

            if (connection == null)
                connection = ConnexionManager.PlmMain;

            SP_DataTable dataTable = null;

            // The filter reads WKD_ID values from @ids as a table, so the id set must arrive as a
            // table-style list parameter rather than as a scalar.
            sQuery =  string.Format(@"SELECT
WKD_ID, WorkshopDisplay.CPY_ID, WKD_NAM, WKD_OPT, CPY_NAM, CPY_DES
{0}
{1}
{2}
FROM
WorkshopDisplay
INNER JOIN Company ON Company.CPY_ID = WorkshopDisplay.CPY_ID
WHERE WKD_ID IN (SELECT * FROM @ids)"
, ",WS_ID,WS_SHORT_NAM,WS_LIB".If(expand.HasFlag(WorkshopDisplayExpandMode.Workshop))
, ",WPO_ID,WPO_NAM".If(expand.HasFlag(WorkshopDisplayExpandMode.Workshop))
, ",WPA_ID".If(expand.HasFlag(WorkshopDisplayExpandMode.Workshop)))

+ Environment.NewLine;
            command = connection.GetCommand(sQuery);
            // Binds the whole HashSet to @ids; duplicates cannot occur because the set holds each
            // id once.
            connection.AddIdListParameter(command, ids, "@ids");

            // As in GetByCpyId, this load becomes the one Save writes back through.
            _dataAdapter = connection.GetSPTableEtDataAdapter(command, ref dataTable);

            return new WorkshopDisplay_Table(dataTable);
        }
        #endregion Methods GetByIds...

        #region Methods GetAllWithCpyName...
        /// <summary>
        /// retourne la liste de tous les workshopdisplay intégrant le nom de la company en tant que propriété ajoutée
        /// </summary>
        public static WorkshopDisplay_Table GetAllWithCpyName()
        {
            DbCommand command;

            SP_DataTable dataTable = null;

            // Any exception while building or running the query returns null, so callers must
            // check for null, which the other loaders never return.
            try
            {
                string sQuery = string.Empty;

                sQuery += "SELECT WKD_ID, WorkshopDisplay.CPY_ID, WKD_NAM, WKD_OPT, CPY_NAM, CPY_DES" + System.Environment.NewLine;
                sQuery += "FROM WorkshopDisplay" + System.Environment.NewLine;
                sQuery += "INNER JOIN Company ON Company.CPY_ID = WorkshopDisplay.CPY_ID" + System.Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(sQuery);

                // Always uses the main connection and sets the shared adapter.
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
                return new WorkshopDisplay_Table(dataTable);
            }
            catch
            {
                return null;
            }
        }
        #endregion Methods GetAllWithCpyName...

        #region Methods Save...

        /// <summary>
        /// Writes the table through the adapter of the most recent load, not one tied to this
        /// table.
        /// </summary>
        public static void Save(WorkshopDisplay_Table tblWorkshopDisplay)
        {
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblWorkshopDisplay);
        }
        #endregion Methods Save...
    }
}
