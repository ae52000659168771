/*
 * Static data access for checking-production break rows. It loads them by production, by MEF_ID or
 * as an empty schema table, counts, deletes and saves them, and records pauses and resumes. Each
 * method runs through a ConnectionFlavorBase and falls back to ConnexionManager.PlmMain or
 * ConnexionManager.Default when none is given. One static data adapter is shared by the table
 * loads and by Save, so Save works with the adapter left by the latest load. PauseChecking opens a
 * pause with a start time and no end time, ResumeChecking closes the first such open row, and
 * GetTotalBreakTime sums the spans.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Base;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NormeLin.Plm.Feedback
{
    public static class CheckingProductionBreak_Factory
    {
        /// <summary>
        /// Shared by every table load here and by Save. The loads pass it by reference to the
        /// connection calls and GetByMefId assigns it directly, so a Save that follows a different
        /// load works with that later adapter.
        /// </summary>
        private static System.Data.Common.DbDataAdapter m_dbDataAdapter;

        #region StandardTableFactory

        /// <summary>
        /// Unlike most reads in this class, this one falls back to ConnexionManager.Default rather
        /// than PlmMain.
        /// </summary>
        public static CheckingProductionBreak_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            return new CheckingProductionBreak_Table(cnxObject.GetSPAll(TableNames.APP_CHECKING_PRODUCTION_BREAK, ref m_dbDataAdapter));
        }

        /// <summary>
        /// Returns a table with the break schema but no rows; PauseChecking and
        /// AfterwardsPauseChecking add their new break row to it.
        /// </summary>
        public static CheckingProductionBreak_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            return new CheckingProductionBreak_Table(cnxObject.GetEmptyDataTable(TableNames.APP_CHECKING_PRODUCTION_BREAK, ref m_dbDataAdapter));
        }

        /// <summary>
        /// The table name itself is passed to GetSP as the procedure to run, with no parameters.
        /// </summary>
        public static CheckingProductionBreak_Table GetAllActives(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            string sp = TableNames.APP_CHECKING_PRODUCTION_BREAK;

            return new CheckingProductionBreak_Table(cnxObject.GetSP(ref m_dbDataAdapter, sp));
        }

        #endregion

        #region Procedure specific
        /// <summary>
        /// Runs the on-break procedure with the production id as the ChpId parameter;
        /// GetActiveBreakJobByProd takes the first row of its result.
        /// </summary>
        public static CheckingProductionBreak_Table GetOnBreakByCheckingProductionId(int idCheckingProduction, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            var storedProcedure = TableNames.CheckingProductionBreak_GetOnBreakByCheckingProductionId;

            return new CheckingProductionBreak_Table(cnxObject.GetSP(ref m_dbDataAdapter, storedProcedure, CheckingProductionBreak_Table.ChpId, idCheckingProduction));
        }

        public static int GetNbBreakForProductionId(int idCheckingProduction, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            // The id is appended as text to the query prefix held in TableNames, so 42 gives that
            // prefix followed by "42", run as a plain text command.
            var query = TableNames.CheckingProductionBreak_getNbBreakForProductionId +
                        idCheckingProduction.ToString();

            var command = cnxObject.GetCommand(query);
            command.CommandType = System.Data.CommandType.Text;

            // A null or non-numeric result yields 0, so a new pause then takes number 0; a failed
            // query is passed on to the caller.
            return cnxObject.ExecDbCommandScalar(command, false).ToInt32(0);
        }

        public static CheckingProductionBreak_Table GetByProductionId(int idCheckingProduction, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            var storedProcedure = TableNames.CheckingProductionBreak_GetCheckingProductionBreakByCheckingProductionId;

            return new CheckingProductionBreak_Table(cnxObject.GetSP(ref m_dbDataAdapter, storedProcedure, CheckingProductionBreak_Table.ChpId, idCheckingProduction));
        }

        /// <summary>
        /// Builds one text query that joins breaks to their checking production and keeps those
        /// whose production has the given MEF_ID, always on ConnexionManager.Default.
        /// </summary>
        public static CheckingProductionBreak_Table GetByMefId(int mefId)
        {
            String query = "";
            query += "SELECT " +
                        "CHK_BRK.[CHB_ID]" +
                        ",CHK_BRK.[CHB_NUM]" +
                        ",CHK_BRK.[CHB_DAT_DEB]" +
                        ",CHK_BRK.[CHB_DAT_FIN]" +
                        ",CHK_BRK.[CHP_ID]" +
                        ",CHK_BRK.[SYS_CREATION_USER]" +
                        ",CHK_BRK.[SYS_CREATION_DATE]" +
                        ",CHK_BRK.[SYS_UPDATER_USER]" +
                        ",CHK_BRK.[SYS_UPDATED_DATE]" +
                        ",CHK_BRK.[FBR_ID]" +
                        ",CHK_BRK.[CHB_STATUSBAR_ARGB]";
            query += "FROM " + TableNames.APP_CHECKING_PRODUCTION_BREAK + " as CHK_BRK ";
            query += "INNER JOIN  " + TableNames.APP_CHECKING_PRODUCTION + " as CHK_P ";
            query += "ON CHK_BRK.CHP_ID = CHK_P.CHP_ID ";
            query += "WHERE CHK_P.MEF_ID = " + mefId + Environment.NewLine;

            var command = ConnexionManager.Default.GetCommand(query);
            SP_DataTable table = null;
            // The adapter that filled this table replaces m_dbDataAdapter, so a following Save
            // goes through it.
            m_dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref table);
            table.TableName = TableNames.APP_CHECKING_PRODUCTION_BREAK;
            return new CheckingProductionBreak_Table(table);
        }
        #endregion

        #region Write
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            cnxObject.DeleteAll(TableNames.APP_CHECKING_PRODUCTION_BREAK);
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            return cnxObject.GetRowCount(TableNames.APP_CHECKING_PRODUCTION_BREAK);
        }

        /// <summary>
        /// Writes the table's pending changes through m_dbDataAdapter, which holds whatever the
        /// latest load in this class left there.
        /// </summary>
        public static void Save(CheckingProductionBreak_Table tblCheckingProductionBreak, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            cnxObject.SaveTable(m_dbDataAdapter, tblCheckingProductionBreak);
        }

        /// <summary>
        /// Opens a pause as a new break row that starts now and has no end date. Its CHB_NUM is the
        /// count from GetNbBreakForProductionId, so if that returns 2 the row gets 2. The
        /// connection is used only for the count and the empty table, while the insert goes through
        /// a new SP_Database.
        /// </summary>
        public static void PauseChecking(CheckingProduction_Row checkingProductionRow, Int32? idFeedbackBreak, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            var nextBreakNumber = GetNbBreakForProductionId(checkingProductionRow.CHP_ID.ToInt32(), cnxObject);

            var newCheckingProductionBreakTable = GetEmptyTable(cnxObject);

            var newBreakRow = newCheckingProductionBreakTable.AddNew();

            newBreakRow.CHP_ID = checkingProductionRow.CHP_ID.ToInt32();
            newBreakRow.CHB_DAT_DEB = DateTime.Now;
            newBreakRow.CHB_NUM = nextBreakNumber;

            // FBR_ID is set only when a feedback break id is given; otherwise it keeps the new
            // row's default.
            if (idFeedbackBreak != null)
            {
                newBreakRow.FBR_ID = idFeedbackBreak.Value;
            }

            using (var db = new SP_Database())
            {
                db.Add(newCheckingProductionBreakTable);
                db.Save();
            }
        }

        /// <summary>
        /// Records a break that is already closed, spanning from the production's CHP_DAT_FIN to
        /// now, with no FBR_ID. For example, a production that ended at 10:00 with this called at
        /// 10:20 stores a 20-minute break.
        /// </summary>
        public static void AfterwardsPauseChecking(CheckingProduction_Row checkingProductionRow, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            var nextBreakNumber = GetNbBreakForProductionId(checkingProductionRow.CHP_ID.ToInt32(), cnxObject);

            var newCheckingProductionBreakTable = GetEmptyTable(cnxObject);

            var newBreakRow = newCheckingProductionBreakTable.AddNew();

            newBreakRow.CHP_ID = checkingProductionRow.CHP_ID.ToInt32();
            newBreakRow.CHB_DAT_DEB = checkingProductionRow.CHP_DAT_FIN;
            newBreakRow.CHB_DAT_FIN = DateTime.Now;
            newBreakRow.CHB_NUM = nextBreakNumber;

            using (var db = new SP_Database())
            {
                db.Add(newCheckingProductionBreakTable);
                db.Save();
            }
        }

        /// <summary>
        /// Works on the break table already loaded on the row and does not reload it from the
        /// database.
        /// </summary>
        public static void ResumeChecking(CheckingProduction_Row checkingProductionRow)
        {
            var checkingProductionBreakTable = checkingProductionRow.CheckingProductionBreakTable;

            // An open pause is the first row whose end date is null or DBNull, as PauseChecking
            // leaves it; if there is none, nothing is changed or saved.
            var brkOnPause = checkingProductionBreakTable.FirstOrDefault(c => c.CHB_DAT_FIN.IsNullOrDbNull());

            if (brkOnPause == null) return;

            brkOnPause.CHB_DAT_FIN = DateTime.Now;

            using (var db = new SP_Database())
            {
                db.Add(checkingProductionRow.CheckingProductionBreakTable);
                db.Save();
            }
        }



        /// <summary>
        /// Returns the production's current break, or null. Without a table it asks the on-break
        /// procedure; with one it only matches CHP_ID, taking that production's first row whatever
        /// its end date, and a CHP_ID that can't be read as a number compares as 0.
        /// </summary>
        public static CheckingProductionBreak_Row GetActiveBreakJobByProd(int prodId, CheckingProductionBreak_Table breakTable = null, ConnectionFlavorBase sqlConnection = null)
        {
            CheckingProductionBreak_Row currentJob = null;
            if (breakTable == null)
            {

                var table = GetOnBreakByCheckingProductionId(prodId, sqlConnection);

                if (table.HasData())
                {
                    currentJob = table.FirstOrDefault();
                }
            }
            else
            {
                currentJob = breakTable.FirstOrDefault(prodB => prodB.CHP_ID.ToInt32(0).Equals(prodId));
            }

            return currentJob;
        }
        #endregion

        /// <summary>
        /// Sums the span of every break of the production in seconds, reloading the breaks with the
        /// by-production procedure. For example, breaks of 10:00:00–10:05:30 and 11:00:00–11:01:00
        /// give 330 + 60 = 390.
        /// </summary>
        public static Double GetTotalBreakTime(Int32 idCheckingProduction, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            var storedProcedure = TableNames.CheckingProductionBreak_GetCheckingProductionBreakByCheckingProductionId;

            var checkingProductionBreakTable = new CheckingProductionBreak_Table(cnxObject.GetSP(ref m_dbDataAdapter, storedProcedure, CheckingProductionBreak_Table.ChpId, idCheckingProduction));

            var totalTimeInSeconds = 0.00;

            foreach (CheckingProductionBreak_Row row in checkingProductionBreakTable)
            {
                totalTimeInSeconds += (row.CHB_DAT_FIN.ToDateTime(true) - row.CHB_DAT_DEB.ToDateTime(true)).TotalSeconds;
            }
            return totalTimeInSeconds;
        }
    }





}
