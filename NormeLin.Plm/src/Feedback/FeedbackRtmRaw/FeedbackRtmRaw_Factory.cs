using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Plm.Feedback.FeedbackRtmRaw
{
    /// <summary>
    /// All loads store their data adapter in the shared static dataAdapter field, and Save reuses whichever
    /// adapter the most recent load left behind.
    /// </summary>
    public static class FeedbackRtmRaw_Factory
    {
        /// <summary>
        /// Shared across every call and every table instance, so loading one set between loading
        /// and saving another changes which adapter Save uses.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static FeedbackRtmRaw_Table GetAll()
        {
            return new FeedbackRtmRaw_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(2418111), ref dataAdapter));
        }

        public static FeedbackRtmRaw_Table GetById(int iIdFeedbackRtmRaw)
        {
            // Reassigns dataAdapter by reference, so a later Save goes through this adapter.
            return new FeedbackRtmRaw_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(2417929), lm.iwe(2418528), iIdFeedbackRtmRaw, ref dataAdapter));
        }

        /// <summary>
        /// Vérifie si une ligne existe avec les paramètres donnés, retourne cette ligne
        /// </summary>
        public static FeedbackRtmRaw_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
        {
            DbCommand cmd;
            FeedbackRtmRaw_Table tblRow = null;
            SP_DataTable tableTmp = null;
            try
            {
                #region Get the row concerned
                // The query text is built line by line from lm.iwe pieces, and each parameter
                // added below must match a name used in it.
                string sSql = lm.iwe(2418535) + Environment.NewLine;
                sSql += lm.iwe(2419091) + Environment.NewLine;
                sSql += lm.iwe(2419158) + Environment.NewLine;
                sSql += lm.iwe(2418479) + Environment.NewLine;
                sSql += lm.iwe(2418521) + Environment.NewLine;
                sSql += lm.iwe(2419080);
                cmd = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(2419066), DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(2419123), DbType.Int32, dat);
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(2419102), DbType.Int32, tim);
                // The machine value is passed as a string parameter and is not concatenated into
                // the query text.
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(2419134), DbType.String, cnc);

                // Overwrites the shared adapter, so a Save after this call uses the adapter tied
                // to this query.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tableTmp);
                #endregion
                tblRow = new FeedbackRtmRaw_Table(tableTmp);
            }
            catch
            {
                tblRow = null;
            }

            return tblRow;
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a caller's table with its own adapter, leaving dataAdapter for later Save calls on
            // raw feedback tables.
            DbDataAdapter hydTmp = null;
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(lm.iwe(2420008), ref hydTmp));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(lm.iwe(2420017));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(lm.iwe(2419970));
        }
        
        public static void Save(FeedbackRtmRaw_Table tblFeedbackRtmRaw)
        {
            // Needs dataAdapter to be set by an earlier load; the adapter used is whichever load ran last.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFeedbackRtmRaw);
        }

    }
}
