/*
 * Loads rows of feedback_feedbackalrraw into FeedbackAlrRaw_Table objects and writes changes back
 * with Save. Rows come either from stored procedures or from built select statements, filtered by
 * company or by a company, CNC, date and time key. Every loading method stores its data adapter in
 * the one static field that Save then uses. A table is therefore written through the adapter of
 * the most recent load, whichever table that load produced.
 */
using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackAlrRaw
{
    public static class FeedbackAlrRaw_Factory
    {
        #region Private Members

        /// <summary>
        /// Shared by all loads and by Save; each GetAll, GetById, GetByCpyId, SetAll or
        /// GetExistingRawKey call replaces it.
        /// </summary>
        private static System.Data.Common.DbDataAdapter m_DataAdapter;

        #endregion Private Members

        #region Factory Methods

        //GetAll
        public static FeedbackAlrRaw_Table GetAll()
        {
            return new FeedbackAlrRaw_Table(ConnexionManager.PlmMain.GetSPAll("Feedback_FeedbackAlrRaw_Get", out m_DataAdapter));
        }

        //GetById
        public static FeedbackAlrRaw_Table GetById(int iIdFeedbackAlrRaw)
        {
            return new FeedbackAlrRaw_Table(ConnexionManager.PlmMain.GetSPById("Feedback_FeedbackAlrRaw_GetById", "Feedback_FeedbackAlrRaw_Get", iIdFeedbackAlrRaw, out m_DataAdapter));
        }


        //GetByCpyId
        public static FeedbackAlrRaw_Table GetByCpyId(int CpyId)
        {
            try
            {
                string SQL = "select * from feedback_feedbackalrraw" + System.Environment.NewLine;
                // A CpyId of -1 leaves out the WHERE clause and returns rows of every company; for
                // CpyId 7 the select line is followed by "where CPY_ID = @CpyId".
                if (CpyId != -1)
                {
                    SQL += "where CPY_ID = @CpyId" + System.Environment.NewLine;
                }

                System.Data.Common.DbCommand oDbCommand= ConnexionManager.PlmMain.GetCommand(SQL);
                FeedbackAlrRaw_Table tbl = null;
                SP_DataTable  dta = null;

                // This repeats the test above, so the @CpyId parameter exists exactly when the SQL
                // refers to it.
                if (CpyId != -1)
                {
                    ConnexionManager.PlmMain.AddParameter(oDbCommand, "CpyId", DbType.Int32, CpyId);
                }

                m_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oDbCommand, out dta);
                tbl = new FeedbackAlrRaw_Table(dta);

                return tbl;
            }
            catch (System.Exception excp)
            {
                throw;
            }
        }

        //SetAll
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("Feedback_FeedbackAlrRaw_Get", out m_DataAdapter));
        }

        //DeleteAll
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("Feedback_FeedbackAlrRaw_DeleteAll");
        }

        //NbEnregistrement
        public static int NbEnregistrement()
        {
            // Counts the whole table by name, with no company filter.
            return ConnexionManager.PlmMain.GetRowCount("feedback_feedbackalrraw");
        }

        //Save
        public static void Save(FeedbackAlrRaw_Table tblFeedbackAlrRaw)
        {
            // Uses the adapter left by the last load of this factory, so save a table before
            // another load replaces that adapter.
            ConnexionManager.PlmMain.SaveTable(m_DataAdapter, tblFeedbackAlrRaw);
        }
        public static FeedbackAlrRaw_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
        {
            try
            {
                string SQL = "select * from feedback_feedbackalrraw" + System.Environment.NewLine;
                // All four values must match; when no row does, the returned table is empty and
                // its adapter still becomes the one Save uses.
                SQL += "where CPY_ID = @cpyId and FAR_CNC = @cnc and FAR_DAT = @dat and FAR_TIM = @tim" + System.Environment.NewLine;
                System.Data.Common.DbCommand oDbCommand = ConnexionManager.PlmMain.GetCommand(SQL);
                FeedbackAlrRaw_Table tbl = null;
                SP_DataTable dta = null;

                ConnexionManager.PlmMain.AddParameter(oDbCommand, "cpyId", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(oDbCommand, "cnc", DbType.String, cnc);
                ConnexionManager.PlmMain.AddParameter(oDbCommand, "dat", DbType.Int32, dat);
                ConnexionManager.PlmMain.AddParameter(oDbCommand, "tim", DbType.Int32, tim);

                m_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oDbCommand, out dta);
                tbl = new FeedbackAlrRaw_Table(dta);

                return tbl;
            }
            catch (System.Exception excp)
            {
                throw;
            }
        }

        #endregion Factory Methods
    }
}
