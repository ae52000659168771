/*
 * Loads and saves FeedbackFbkCslInfos records through ConnexionManager.PlmMain and wraps them in
 * FeedbackFbkCslInfos_Table, whose rows expose each column as an object property. GetAll,
 * GetByFfcId, GetByFfcIdList and SetAll each replace the static adapter, and Save writes through
 * whichever adapter was set last. A table should therefore be saved before another of these loads
 * runs. DeleteAll and NbEnregistrement pass the table name directly and leave the adapter
 * unchanged.
 */
using System.Data.Common;
using System;
using System.Data;


namespace NormeLin.Plm.Feedback.FeedbackFbkCslInfos
{
    static public class FeedbackFbkCslInfos_Factory
    {
        /// <summary>
        /// Every loader sets this, SetAll included; it stays null until one of them has run.
        /// </summary>
        static DbDataAdapter adapter;
        static public FeedbackFbkCslInfos_Table GetAll()
        {
            return new FeedbackFbkCslInfos_Table(ConnexionManager.PlmMain.GetSPAll("sp_FeedbackFbkCslInfos_GetAll", ref adapter));
        }

        static public FeedbackFbkCslInfos_Table GetByFfcId(int ffcId)
        {
            return new FeedbackFbkCslInfos_Table(ConnexionManager.PlmMain.GetSPById("sp_FeedbackFbkCslInfos_GetById", 
                "@FFC_ID", ffcId, ref adapter));
        }

        /// <summary>
        /// The ids are sent as one list parameter that the SQL reads as a table with an id column;
        /// DISTINCT drops repeated ids, although IN would match each row only once anyway.
        /// </summary>
        static public FeedbackFbkCslInfos_Table GetByFfcIdList(int[] ffcIdList)
        {
            string query = string.Empty;
            query += "Select * from FeedbackFbkCslInfos" + Environment.NewLine;
            query += "Where FFC_ID in (SELECT DISTINCT Q.id FROM @FfcIdList Q)" + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntListParameter(command, "@FfcIdList", ffcIdList);
            SP_DataTable tbl = null;
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref tbl);

            return new FeedbackFbkCslInfos_Table(tbl);
        }


        /// <summary>
        /// Fills a caller-supplied SOLVEVAN_Table with the same stored-procedure result as GetAll,
        /// and still replaces the adapter that Save uses.
        /// </summary>
        static public void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("sp_FeedbackFbkCslInfos_GetAll", ref adapter));
        }
        static public void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("FeedbackFbkCslInfos");
        }
        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("FeedbackFbkCslInfos");
        }

        static public void Save(FeedbackFbkCslInfos_Table tblFeedback_Type)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblFeedback_Type);
        }

    }
    /// <summary>
    /// Shows both ids in the debugger's views instead of the type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("FFI_ID={this.FFI_ID}, FFC_ID={this.FFC_ID}")]
    public class FeedbackFbkCslInfos_Row : Row
    {
        public object FFI_ID { get { return this["FFI_ID"]; } set { this["FFI_ID"] = value; } }
        public object FFC_ID { get { return this["FFC_ID"]; } set { this["FFC_ID"] = value; } }

        public object CHJ_ID { get { return this["CHJ_ID"]; } set { this["CHJ_ID"] = value; } }
        public object EMP_ID { get { return this["EMP_ID"]; } set { this["EMP_ID"] = value; } }
        public object EMP_NAME { get { return this["EMP_NAME"]; } set { this["EMP_NAME"] = value; } }
        public object FFI_TRA { get { return this["FFI_TRA"]; } set { this["FFI_TRA"] = value; } }

        public object KEYDI_ID { get { return this["KEYDI_ID"]; } set { this["KEYDI_ID"] = value; } }
        public object KEYRI_ID { get { return this["KEYRI_ID"]; } set { this["KEYRI_ID"] = value; } }

        public object FFI_RS { get { return this["FFI_RS"]; } set { this["FFI_RS"] = value; } }
        public object FFI_RS_GUID { get { return this["FFI_RS_GUID"]; } set { this["FFI_RS_GUID"] = value; } }
        public object PREASSI_ID { get { return this["PREASSI_ID"]; } set { this["PREASSI_ID"] = value; } }


        // FFI_ID, FFC_ID, CHJ_ID, EMP_ID, EMP_NAME, FFI_TRA, KEYDI_ID, KEYRI_ID, FFI_RS, FFI_RS_GUID, PREASSI_ID
        public FeedbackFbkCslInfos_Row(DataRow dtRow) : base(dtRow) { }
        public FeedbackFbkCslInfos_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Only calls the base, so these rows get the same defaults as any Row.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
        }
    }
}
