/*
 * Reads feedback_feedbackequivassembly into FeedbackEquivAssembly_Table objects and saves them
 * back. The stored-procedure loaders follow the other feedback factories. GetByCpyID and
 * GetValidatedByCpyId build select text, optionally filtered by company, then clear ReadOnly on
 * six columns and cap FEA_NAM at 32 characters before wrapping the data. Those two log any
 * exception and return null instead of throwing. Every load overwrites the single static adapter
 * that Save uses.
 */
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackEquivAssembly
{
    public static class FeedbackEquivAssembly_Factory
    {
        #region Private Members

        /// <summary>
        /// Replaced by each load; Save writes through whichever adapter the latest load left.
        /// </summary>
        private static DbDataAdapter m_DataAdapter;
     
        #endregion Private Members

        #region Factory Methods

        //GetAll
        public static FeedbackEquivAssembly_Table GetAll()
        {
            return new FeedbackEquivAssembly_Table(ConnexionManager.PlmMain.GetSPAll("Feedback_FeedbackEquivAssembly_Get", out m_DataAdapter));
        }

        //GetById
        public static FeedbackEquivAssembly_Table GetById(int iIdFeedbackEquivAssembly)
        {
            return new FeedbackEquivAssembly_Table(ConnexionManager.PlmMain.GetSPById("Feedback_FeedbackEquivAssembly_GetById", "", iIdFeedbackEquivAssembly, out m_DataAdapter));
        }

        public static FeedbackEquivAssembly_Table GetByCpyID(int CpyID)
        {
            try
            {
                // With CpyID 5 the text is "select * from feedback_feedbackequivassembly where
                // CPY_ID=@CpyId".
                string SQL = "select * from feedback_feedbackequivassembly" + (CpyID != -1 ? " where CPY_ID=@CpyId" : "") + Environment.NewLine;

                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(SQL);
                FeedbackEquivAssembly_Table tbl = null;
                SP_DataTable data = null;
                // With -1 no parameter is added and the SQL carries no CPY_ID filter.
                if (CpyID != -1)
                {
                    ConnexionManager.PlmMain.AddParameter(dbCommand, "CpyId", DbType.Int32, CpyID);
                }
                m_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand,out data);
                
                // Makes these six columns writable so loaded rows can be edited and saved; FEA_STA
                // and FEA_DATV keep the settings the load gave them. If a named column is missing
                // from the result, the indexer returns null and the catch below turns that into a
                // null result.
                data.Columns["FEA_ID"].ReadOnly = false;
                data.Columns["FEA_NAM"].ReadOnly = false;
                // With MaxLength 32, the DataTable rejects FEA_NAM strings longer than 32
                // characters when they are assigned.
                data.Columns["FEA_NAM"].MaxLength = 32;
                data.Columns["COM_ID"].ReadOnly = false;
                data.Columns["ASS_ID"].ReadOnly = false;
                data.Columns["FEA_LIB"].ReadOnly = false;
                data.Columns["FEA_CHOSEN"].ReadOnly = false;

                tbl = new FeedbackEquivAssembly_Table(data);

                return tbl;
            }
            catch (Exception excp)
            {
                // The exception is logged and swallowed, so callers must check for a null table.
                ValvoNia.Base.Log.WriteLog(excp);
                return null;
            }
        }

        public static FeedbackEquivAssembly_Table GetValidatedByCpyId(int CpyID)
        {
            try
            {
                // This always filters on FEA_CHOSEN = 1: for CpyID 5 the condition reads
                // "CPY_ID=@CpyId AND FEA_CHOSEN = 1", and for -1 it is just "FEA_CHOSEN = 1".
                string SQL = "select * from feedback_feedbackequivassembly where " + (CpyID != -1 ? "CPY_ID=@CpyId AND " : "") + "FEA_CHOSEN = 1" + Environment.NewLine;
                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(SQL);
                FeedbackEquivAssembly_Table tbl = null;
                SP_DataTable data = null;
                if (CpyID != -1)
                {
                    ConnexionManager.PlmMain.AddParameter(dbCommand, "CpyId", DbType.Int32, CpyID);
                }
                m_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand,out data);
                
                // Same column setup as in GetByCpyID, so rows from either loader can be edited the
                // same way.
                data.Columns["FEA_ID"].ReadOnly = false;
                data.Columns["FEA_NAM"].ReadOnly = false;
                data.Columns["FEA_NAM"].MaxLength = 32;
                data.Columns["COM_ID"].ReadOnly = false;
                data.Columns["ASS_ID"].ReadOnly = false;
                data.Columns["FEA_LIB"].ReadOnly = false;
                data.Columns["FEA_CHOSEN"].ReadOnly = false;

                tbl = new FeedbackEquivAssembly_Table(data);

                return tbl;
            }
            catch (Exception excp)
            {
                ValvoNia.Base.Log.WriteLog(excp);
                return null;
            }
        }

        //SetAll
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("Feedback_FeedbackEquivAssembly_Get", out m_DataAdapter));
        }

        //DeleteAll
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("Feedback_FeedbackEquivAssembly_DeleteAll");
        }

        //NbEnregistrement
        public static int NbEnregistrement()
        {
            // Counts the whole table by name, with no company filter.
            return ConnexionManager.PlmMain.GetRowCount("feedback_feedbackequivassembly");
        }

        //Save
        public static void Save(FeedbackEquivAssembly_Table tblFeedbackEquivAssembly)
        {
            ConnexionManager.PlmMain.SaveTable(m_DataAdapter, tblFeedbackEquivAssembly);
        }

        #endregion Factory Methods
    }
}
