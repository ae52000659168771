/*
 * Loads rows of CHECKING_PRODUCTION_DETAIL into CheckingProductionDetail_Table objects, through
 * named stored procedures or inline parameterised SQL, and writes edits back. Every loader stores
 * the data adapter it used in one static field, and Save writes through whichever adapter was
 * stored last, so a table should be saved before another load replaces that adapter.
 * EditCheckingProductionJobDetailQuantities loads a job's detail rows, applies the quantities
 * entered on feedback view rows, may drop matching guid rows, and saves both tables through one
 * SP_Database. When no connection is passed, each method picks ConnexionManager.Default or
 * ConnexionManager.PlmMain, and the two differ from method to method.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using NormeLin.Plm.Feedback.View_Feedback_Man;

namespace NormeLin.Plm.Feedback
{
    public static class CheckingProductionDetail_Factory
    {
        // The parameter names the stored procedures take, as their callers name them.
        private enum eParam { CHJ_ID, CHD_ID }

        /// <summary>
        /// Shared by every call in the process; each GetXxx overwrites it, and Save reuses it as
        /// the adapter for the table it is given.
        /// </summary>
        static DbDataAdapter adapter;

        public static CheckingProductionDetail_Table GetAll( ConnectionFlavorBase cnxObject=null)
        {
             if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Falls back to ConnexionManager.Default, the same default Save uses, whereas
            // GetEmptyTable falls back to PlmMain.
            return new CheckingProductionDetail_Table(cnxObject.GetSPAll("SP_CHECKING_PRODUCTION_DETAIL_GET_ALL",out adapter));
        }

        public static CheckingProductionDetail_Table GetEmptyTable( ConnectionFlavorBase cnxObject =null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            // Returns the table schema with no rows and keeps the adapter, so new rows added to it
            // can be inserted by a later Save.
            return new CheckingProductionDetail_Table(cnxObject.GetEmptyDataTable("SP_CHECKING_PRODUCTION_DETAIL_GET_EMPTY", out adapter));
        }

        public static CheckingProductionDetail_Table GetActivesByEmpId(int empId, ConnectionFlavorBase cnxObject = null)
        {
            // Builds a query for detail rows, joined to their job, that are still open for empId
            // on the job's date; the employee id is sent as a parameter rather than pasted into
            // the text.
            var sql = string.Empty;

            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;

            sql += "SELECT" + Environment.NewLine;
            sql += "CH_D.CHD_ID," + Environment.NewLine;
            sql += "CH_D.CHJ_ID," + Environment.NewLine;
            sql += "CH_D.PCS_ID," + Environment.NewLine;
            sql += "CH_D.CHD_QTY," + Environment.NewLine;
            sql += "CH_D.CHD_TRA," + Environment.NewLine;
            sql += "CH_D.CHD_SUPPLIER," + Environment.NewLine;
            sql += "CH_D.CHD_DES" + Environment.NewLine;
            sql += "FROM " + Environment.NewLine;
            sql += "CHECKING_PRODUCTION_DETAIL CH_D" + Environment.NewLine;
            sql += "INNER JOIN CHECKING_PRODUCTION_JOB CH_J ON CH_D.CHJ_ID=CH_J.CHJ_ID" + Environment.NewLine;
            sql += "WHERE " + Environment.NewLine;
            sql += "(" + Environment.NewLine;
            // A row is kept when no absence period of the employee covers the job date, or when
            // more periods cover it than periods flagged MAP_IS_MOD_TRAY=1. For example, two
            // covering periods with one flagged gives 2 > 1 and keeps the row, while one flagged
            // period alone gives 1 > 1 and drops it.
            sql += "(select ISNULL(count(*),0) from MODE_ABSENCE_PERIOD where MAP_START<=CH_J.CHJ_DATE and MAP_END>=CH_J.CHJ_DATE and MAP_EMP_ID=@EmpId)=0" + Environment.NewLine;
            sql += "OR" + Environment.NewLine;
            sql += "(select ISNULL(count(*),0) from MODE_ABSENCE_PERIOD where MAP_START<=CH_J.CHJ_DATE and MAP_END>=CH_J.CHJ_DATE and MAP_EMP_ID=@EmpId) > (select ISNULL(count(*),0) from MODE_ABSENCE_PERIOD where MAP_START<=CH_J.CHJ_DATE and MAP_END>=CH_J.CHJ_DATE and MAP_EMP_ID=@EmpId AND MAP_IS_MOD_TRAY=1)" + Environment.NewLine;
            sql += ")" + Environment.NewLine;
            // The IS NOT NULL filter matters: under SQL NOT IN semantics, a single NULL
            // WSCT_CHD_ID in the subquery would make the condition unknown for every row and
            // return nothing.
            sql += "AND CH_D.CHD_ID NOT IN (SELECT WSCT_CHD_ID FROM WORKSHOP_CATEGORIE_TEMPERATURE WHERE WSCT_CHD_ID IS NOT NULL)" + Environment.NewLine;
            // Oldest job date first, then by detail id within a date.
            sql += "ORDER BY CHJ_DATE,CHD_ID" + Environment.NewLine;

            DbCommand dataCommand = cnxObject.GetCommand(sql);
            cnxObject.AddParameter(dataCommand,"@EmpId",DbType.Int32,empId);
            adapter=cnxObject.GetSPTableEtDataAdapter(dataCommand, out tbl, true, false);
            return new CheckingProductionDetail_Table(tbl);
        }

        public static CheckingProductionDetail_Table GetByJobId(int idJob, ConnectionFlavorBase cnxObject = null)
        {
             if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
           
             string nomSp = "SP_CHECKING_PRODUCTION_DETAIL_GET_BY_JOB_ID";

            // The enum name gives the stored procedure parameter name "CHJ_ID".
            return new CheckingProductionDetail_Table(cnxObject.GetSP(out adapter,nomSp,eParam.CHJ_ID.ToString(),idJob));
        }

        public static CheckingProductionDetail_Table GetById(int id)
        {
            string nomSp = "SP_CHECKING_PRODUCTION_DETAIL_GET_BY_ID";
            // Always runs on PlmMain, and no connection can be passed in.
            return new CheckingProductionDetail_Table(ConnexionManager.PlmMain.GetSP(out adapter, nomSp, eParam.CHD_ID.ToString(), id));
        }

        public static CheckingProductionDetail_Table GetByMefId(int mefId)
        {
            // Always runs on ConnexionManager.Default and returns every column of the matching
            // rows.
            string sql = @"SELECT * FROM CHECKING_PRODUCTION_DETAIL WHERE MEF_ID = @MefId" + Environment.NewLine;
            SP_DataTable tbl = null;

            DbCommand dataCommand = ConnexionManager.Default.GetCommand(sql);
            ConnexionManager.Default.AddParameter(dataCommand, "@MefId", DbType.Int32, mefId);
            adapter = ConnexionManager.Default.GetSPTableEtDataAdapter(dataCommand, out tbl);

            CheckingProductionDetail_Table retour = new CheckingProductionDetail_Table(tbl);

            return retour;
        }

        public static CheckingProductionDetail_Table GetByMefIdWithOtherDetail(int mefId)
        {
            string nomSp = "SP_CHECKING_PRODUCTION_DETAIL_GET_WITH_OTHER_DETAIL_BY_MEF_ID";
            // Here the parameter name is passed as the literal "MEF_ID" instead of through eParam.
            return new CheckingProductionDetail_Table(ConnexionManager.PlmMain.GetSP(out adapter, nomSp, "MEF_ID", mefId));
        }

        public static CheckingProductionDetail_Table GetPartialProdByPcsId(int pcsId, ConnectionFlavorBase cnxObject = null)
        {
            var sql = string.Empty;

            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;

            // Filters on the MOPC_PCS_ID column, not on PCS_ID.
            sql += "SELECT * FROM CHECKING_PRODUCTION_DETAIL WHERE MOPC_PCS_ID = @PcsId" + Environment.NewLine;

            DbCommand dataCommand = cnxObject.GetCommand(sql);
            cnxObject.AddParameter(dataCommand, "@PcsId", DbType.Int32, pcsId);
            adapter = cnxObject.GetSPTableEtDataAdapter(dataCommand, out tbl, true, false);
            return new CheckingProductionDetail_Table(tbl);
        }

        public static void EditCheckingProductionJobDetailQuantities(int chjId, List <View_Feedback_Man_Row> bradavanViewFeedbackManRow, bool paramGestionGuid, ConnectionFlavorBase cnxObject=null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Loads on cnxObject and replaces the shared adapter.
            var cpdTable = CheckingProductionDetail_Factory.GetByJobId(chjId, cnxObject);
            CheckingProductionGuid_Table cpgTable = null;

            // With no detail rows for the job, nothing is saved and the feedback rows keep their
            // state.
            if (cpdTable != null && cpdTable.Count > 0)
                using (var sp = new NormeLin.SP_Database())
                {
                    // Registering the table makes sp.Save write its changes; the guid table is
                    // added later, only when needed.
                    sp.Add(cpdTable);

                    foreach (var viewFeedbackManRow in bradavanViewFeedbackManRow)
                    {
                        // A feedback row counts as guid-tracked only when paramGestionGuid is
                        // false and both its KEYDI and KEYRI ids are positive.
                        bool isGuidTracked = !paramGestionGuid && viewFeedbackManRow.PART_KEYDI_ID.ToInt32() > 0 && viewFeedbackManRow.PART_KEYRI_ID.ToInt32() > 0;
                        if (isGuidTracked)
                        {
                            // The guid table is loaded once, on the first tracked row, and linked
                            // to the detail table on CHJ_ID and PCS_ID so the two are saved
                            // together.
                            if (cpgTable == null)
                            {
                                sp.Add(cpgTable = Plm.Feedback.CheckingProductionGuid_Factory.GetByJobId(chjId, cnxObject));
                                sp.AddDependency(cpgTable, new[] { CheckingProductionDetail_Table.CHJ_ID, CheckingProductionDetail_Table.PCS_ID }, cpdTable, new[] { CheckingProductionDetail_Table.CHJ_ID, CheckingProductionDetail_Table.PCS_ID }, "CheckingProductionDetailGuid");
                            }

                            // Matches a guid row on piece, KEYDI, KEYRI and PREASSI ids; only the
                            // first match is removed, so each feedback row removes at most one
                            // guid.
                            var arrCpgRows = cpgTable.Select(string.Format(@"{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}", CheckingProductionGuid_Table.PCS_ID, viewFeedbackManRow.PCS_ID.ToInt32(), CheckingProductionGuid_Table.KEYDI_ID, viewFeedbackManRow.PART_KEYDI_ID.ToInt32(), CheckingProductionGuid_Table.KEYRI_ID, viewFeedbackManRow.PART_KEYRI_ID.ToInt32(), CheckingProductionGuid_Table.PREASSI_ID, viewFeedbackManRow.PART_PREASSI_ID.ToInt32()));
                            if (arrCpgRows.Length > 0)
                                cpgTable.Remove(arrCpgRows[0]);
                        }

                        // The detail row is found by piece id alone, and feedback rows whose piece
                        // has no detail row leave the quantities untouched.
                        var cpdRow = cpdTable.SelectFirst(CheckingProductionDetail_Table.PCS_ID + " = " + viewFeedbackManRow.PCS_ID.ToInt32());
                        if (cpdRow != null)
                        {
                            // A zero or negative input means removal. A tracked row loses one unit
                            // per feedback row, so CHD_QTY 3 becomes 2 and stays, and CHD_QTY 1
                            // becomes 0 and is removed. An untracked row is removed whatever its
                            // quantity.
                            if (viewFeedbackManRow.INPUT_QTY.ToInt32() <= 0)
                            {
                                if (isGuidTracked)
                                    cpdRow.CHD_QTY = cpdRow.CHD_QTY.ToInt32() - 1;

                                if (!isGuidTracked || cpdRow.CHD_QTY.ToInt32() <= 0)
                                    cpdTable.Remove(cpdRow);

                                // The feedback row is marked Delete only when a matching detail
                                // row was found.
                                viewFeedbackManRow.CheckingState = Core.Base.Enums.CheckingState.Delete;
                            }
                            else
                                cpdRow.CHD_QTY = viewFeedbackManRow.INPUT_QTY.ToInt32();
                        }
                    }
                    // Writes all registered tables, then empties the SP_Database before the using
                    // block disposes it.
                    sp.Save();
                    sp.Clear();
                } // IDisposable
        }



        public static void DeleteAll( ConnectionFlavorBase cnxObject=null)
        {
             if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Removes every row of the table through the truncate procedure, on Default unless a
            // connection is given.
            cnxObject.DeleteAll("SP_CHECKING_PRODUCTION_DETAIL_TRUNCATE");
        }


        public static int NbEnregistrement( ConnectionFlavorBase cnxObject=null)
        {
             if (cnxObject == null) cnxObject = ConnexionManager.Default;
            
            // Returns the count from the count procedure, without loading any rows.
            return cnxObject.GetRowCount("SP_CHECKING_PRODUCTION_DETAIL_COUNT_ALL");
        }

        public static void Save(CheckingProductionDetail_Table tblCheckingProductionDetail, ConnectionFlavorBase cnxObject = null)
        {
             if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Uses the adapter left by the last load, so the table saved should come from the most
            // recent GetXxx call.
            cnxObject.SaveTable(adapter, tblCheckingProductionDetail);
        }
    }
}
