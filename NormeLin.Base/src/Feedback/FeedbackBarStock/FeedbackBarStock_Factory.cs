using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Feedback;
using static ed;
using System.Linq;
using NormeLin.Base.Filter;

namespace NormeLin.Base.Feedback.FeedbackBarStock
{
    /// <summary>
    /// Loaders share one static data adapter; each load replaces it, and Save uses whichever
    /// adapter was set last. Saving a table therefore requires that no other load ran since that
    /// table was loaded, and concurrent use from several threads is not coordinated.
    /// </summary>
    public static class FeedbackBarStock_Factory
    {
        static DbDataAdapter dataAdapter;

        /// <summary>
        /// Renvoie une table sans aucune ligne
        /// </summary>
        /// <returns></returns>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static FeedbackBarStock_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Loading the empty table also sets the adapter, so rows added to it can be saved with
            // Save.
            return new FeedbackBarStock_Table(cnxObject.GetEmptyDataTable(azm(574466), ref dataAdapter));
        }

        /// <summary>
        /// Renvoi les éléments de la table, tous.
        /// </summary>
        /// <returns></returns>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static FeedbackBarStock_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new FeedbackBarStock_Table(cnxObject.GetSPAll(azm(574481), ref dataAdapter));
        }

        /// <summary>
        /// Renvoi l'élément dont l'id est idFeedbackBarStock
        /// </summary>
        /// <returns></returns>
        /// <param name="idFeedbackBarStock">Identifiant</param>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static FeedbackBarStock_Table GetById(int idFeedbackBarStock, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Returns a table rather than a single row; it is empty when the id does not exist.
            return new FeedbackBarStock_Table(cnxObject.GetSPById(azm(574948), azm(574971), idFeedbackBarStock, ref dataAdapter));
        }
        /// <summary>
        /// Renvoi les lignes non traitées
        /// </summary>
        /// <returns></returns>
        /// <param name="cpyId">Identifiant du Comptoir</param>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static FeedbackBarStock_Table GetNotProcessed(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            // Shortcut for the NotProcessed filter on one company.
            return GetFeedbackBarStocks(cpyId, FeedbackBarStockStatusFilter.NotProcessed, cnxObject);
        }
        /// <summary>
        /// Renvoi les éléments suivant le filtre
        /// </summary>
        /// <returns></returns>
        /// <param name="cpyId">Identifiant de la Préférence</param>
        /// <param name="feedbackBarStockStatusFilter">Filtre</param>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static FeedbackBarStock_Table GetFeedbackBarStocks(int cpyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // With the None filter, flg stays empty and no status restriction is inserted, so all
            // statuses for the company are returned.
            var flg = "";
            if (feedbackBarStockStatusFilter != FeedbackBarStockStatusFilter.None)
            {
                var bradavanFlg = ZalneBex.Enums.EnumExtensions.ToFeedbackBarStockStatusList(feedbackBarStockStatusFilter);
                // The statuses are joined as their integer values into the SQL text, not passed as
                // parameters; they come from the enum only, so no user text reaches the query.
                flg = flg + azm(574914) + string.Join(azm(574865), bradavanFlg.Select(sta => (int)sta)) + azm(574868) +
                    Environment.NewLine;
            }

            // The same status clause is inserted in two places of the query text, so both parts of
            // the query are filtered identically.
            string cmdText = azm(576432) + flg + azm(580590) + flg + azm(582223);
            DbCommand cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddIntParameter(cmd, azm(581695), cpyId);
            // This second parameter is always 8; the count method uses the same constant and must
            // stay in step with it.
            cnxObject.AddIntParameter(cmd, azm(576498), 8);

            SP_DataTable tbl = null;
            // Replaces the shared adapter with the one bound to this query.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
            return new FeedbackBarStock_Table(tbl);
        }


        /// <summary>
        /// perf: Count feedbackbarstocks
        /// </summary>
        public static int GetNumberOfFeedbackBarStocksInError(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            var flg = "";
            // Only the Error status is counted, built the same way as the filter clause in
            // GetFeedbackBarStocks.
            var bradavanFlg = new List<FeedbackBarStockStatus>() { FeedbackBarStockStatus.Error };
            flg = flg + azm(581901) + string.Join(azm(585418), bradavanFlg.Select(sta => (int)sta)) + azm(585417) +
                Environment.NewLine;
            var str = azm(585423) + flg + azm(584743) + flg + azm(584370);
            var cmd = cnxObject.GetCommand(str);
            cnxObject.AddIntParameter(cmd, azm(584193), cpyId);
            cnxObject.AddIntParameter(cmd, azm(584242), 8);
            // Runs the scalar directly without filling a table, so the shared adapter is left
            // untouched.
            return cmd.ExecuteScalar().ToInt32();
        }

        /// <summary>
        /// Récupère les FeedbackBarStocks de la liste
        /// </summary>
        /// <returns>dataTable map FfcTable</returns>
        /// <param name="bradavanId">Liste d'id d'input</param>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la Connexion par défaut</param>
        public static FeedbackBarStock_Table GetFeedbackBarStocksList(int[] bradavanId, ConnectionFlavorBase cnxObject = null)
        {
            // cnxObject only fills the table; the command itself is always built on
            // ConnexionManager.PlmMain, which must be an MS SQL connection or the cast throws.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            try
            {
                string cmdText = string.Empty;
                DbCommand cmd;
                SP_DataTable tblRes = null;
                FeedbackBarStock_Table tbl;

                #region Requête

                cmdText = cmdText + azm(584497) + Environment.NewLine;
                cmdText = cmdText + azm(584510) + Environment.NewLine;
                cmdText = cmdText + azm(584686) + Environment.NewLine;
                cmdText = cmdText + azm(584201) + Environment.NewLine;
                cmdText = cmdText + azm(584458) + Environment.NewLine;

                #endregion

                cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
                // Timeout raised to 300 seconds for large id lists.
                cmd.CommandTimeout = 300; // secondes
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, new HashSet<int>(bradavanId), azm(584677));

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tblRes, false, false);
                tbl = new FeedbackBarStock_Table(tblRes);

                // Sets the primary key so rows can be found and updated by key.
                tbl.SetPrimaryKey(azm(584689));

                return tbl;
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown unchanged.
                Log.WriteLog(ex, azm(583838));
                throw;
            }
        }

        /// <summary>
        /// Supprime tout
        /// </summary>
        /// <returns></returns>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Removes every record of the table with no company filter.
            cnxObject.DeleteAll(azm(584162));
        }
        /// <summary>
        /// Renvoie le nombre d'enregistrements dans la table
        /// </summary>
        /// <returns></returns>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount(azm(584073));
        }


        /// <summary>
        /// Enregistre le tableau dans la base de données
        /// </summary>
        /// <returns></returns>
        /// <param name="tblFeedbackBarStock">Tbl feedback bar stock.</param>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static void Save(FeedbackBarStock_Table tblFeedbackBarStock, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Saves through the shared adapter from the last load; with no prior load it is null.
            cnxObject.SaveTable(dataAdapter, tblFeedbackBarStock);
        }

        /// <summary>
        /// Renvoi les lignes de l'id
        /// </summary>
        /// <returns></returns>
        /// <param name="ffcIds">Identifiants des FFC</param>
        /// <param name="cnxObject">Si null, on se connecte automatiquement à la PLMv6Main</param>
        public static FeedbackBarStock_Table GetByIds(HashSet<Int32> ffcIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            string cmdText;
            DbCommand cmd;

            cmdText = azm(583992);

            cmd = cnxObject.GetCommand(cmdText);

            // Id list parameters exist only on MS SQL connections; any other connection type
            // raises ArgumentOutOfRangeException.
            if (cnxObject is ConnectionMsSqlBase)
            {
                // En MsSQL, je peux utiliser les id list params
                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, ffcIds, azm(587397));
            }
            else
            {
                throw new ArgumentOutOfRangeException(azm(587406));
            }

            SP_DataTable tbl = null;
            // Uses the default options of GetSPTableEtDataAdapter, unlike the other loaders, which
            // pass false, false.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new FeedbackBarStock_Table(tbl);
        }

        /// <summary>
        /// Default status for new rows, read from Param.StockFeedbackAuto on each call.
        /// </summary>
        public static FeedbackBarStockStatus GetFbsFlagDefaultValue()
        {
            return ValvoNia.Base.Param.StockFeedbackAuto ? FeedbackBarStockStatus.None : FeedbackBarStockStatus.ToBeProcessed;
        }
    }
}
