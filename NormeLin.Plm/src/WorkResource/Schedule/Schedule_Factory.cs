/*
 * Loads and saves Schedule rows through ConnexionManager.PlmMain, using either named stored
 * procedures or SQL text built here. GetAll, GetById, GetByCPY_ID, GetSchedules4CpyByRsc and
 * SetAll each store their data adapter in the shared static dad. Save hands that same adapter to
 * SaveTable, so a save writes through whichever adapter the most recent load produced. Call Save
 * only after loading the table it is given, with no other load in between.
 */
using System;
using System.Data.Common;

namespace NormeLin.Plm.WorkResource.Schedule
{
    public static class Schedule_Factory
    {
        #region Fields

        /// <summary>
        /// Adapter shared by all callers; each load replaces it, and Save writes through it.
        /// </summary>
        private static DbDataAdapter dad;

        #endregion

        #region Methods

        /// <summary>
        /// retourne toute la table
        /// </summary>
        /// <returns></returns>
        public static NormeLin.Plm.WorkResource.Schedule.Schedule_Table GetAll()
        {
            return new Schedule_Table(ConnexionManager.PlmMain.GetSPAll("Schedule_SEL", ref dad));

        }

        /// <summary>
        /// retourne une ligne dans la table
        /// </summary>
        /// <param name="iIdSchedule"></param>
        /// <returns></returns>
        public static NormeLin.Plm.WorkResource.Schedule.Schedule_Table GetById(int iIdSchedule)
        {
            SP_DataTable dt = ConnexionManager.PlmMain.GetSPById("Schedule_SEL_By_Id", "SCD_ID", iIdSchedule, ref dad);
            // Makes the SCD_ID column writable on the loaded table before it is wrapped.
            dt.Columns["SCD_ID"].ReadOnly = false;
            return new Schedule_Table((SP_DataTable)dt);

        }

        /// <summary>
        /// retourne tous les schedule pour une company donnée
        /// </summary>
        /// <param name="CPY_ID"></param>
        /// <returns></returns>
        public static NormeLin.Plm.WorkResource.Schedule.Schedule_Table GetByCPY_ID(int CPY_ID)
        {
            System.Data.Common.DbCommand dbCmd;
            NormeLin.Plm.WorkResource.Schedule.Schedule_Table _tbl;

            SP_DataTable dt = null;

            // Any failure while building the command or filling the table is caught and becomes a
            // null result, so callers must check for null rather than expect an exception.
            try
            {
                string requete = "SELECT " + System.Environment.NewLine;

                requete += "Schedule.SCD_ID, " + System.Environment.NewLine;
                requete += "Schedule.SCD_NAM " + System.Environment.NewLine;

                requete += System.Environment.NewLine + " FROM Schedule " + System.Environment.NewLine;

                // The company id is passed as the @CPY_ID parameter rather than written into the
                // text.
                requete += System.Environment.NewLine + "WHERE Schedule.CPY_ID = @CPY_ID ";

                dbCmd = ConnexionManager.PlmMain.GetCommand(requete);

                ConnexionManager.PlmMain.AddParameter(dbCmd, "@CPY_ID", System.Data.DbType.Int32, CPY_ID);

                // Fills dt through the ref argument and replaces the shared adapter, so a later
                // Save writes through this query's adapter.
                dad = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);

                _tbl = new Schedule_Table((SP_DataTable)dt);
            }
            catch
            {
                _tbl = null;
            }

            return _tbl;
        }
        #endregion


        /// <summary>
        /// Renvoit les schedules d'une company
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static SP_DataTable GetSchedules4CpyByRsc(int cpyId)
        {
            System.Data.Common.DbCommand dbCmd;
            SP_DataTable _tbl;
            SP_DataTable dt = null;
            try
            {
                string requete = String.Empty;
                requete += "SELECT DISTINCT" + System.Environment.NewLine;
                requete += "sched.SCD_ID," + System.Environment.NewLine;
                requete += "sched.SCD_NAM," + System.Environment.NewLine;
                requete += "sched.CPY_ID" + System.Environment.NewLine;
                requete += " FROM Schedule [sched]" + System.Environment.NewLine;
                requete += " WHERE " + System.Environment.NewLine;
                requete += " sched.CPY_ID = @CPY_ID " + System.Environment.NewLine;
                requete += " ORDER bY sched.SCD_NAM" + System.Environment.NewLine;
                dbCmd = ConnexionManager.PlmMain.GetCommand(requete);
                ConnexionManager.PlmMain.AddParameter(dbCmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
                dad = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
                // On success the filled table is returned at once; _tbl is reached only through
                // the catch, which yields null.
                return dt;

            }
            catch
            {
                _tbl = null;
            }

            return _tbl;
        }


        #region Method
        /// <summary>
        /// Refills an existing table in place from Schedule_SEL and replaces the shared adapter, as
        /// GetAll does.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("Schedule_SEL", ref dad));

        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("Schedule_DELETE_ALL");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("Schedule_COUNT");
        }

        public static void Save(Schedule_Table tblSchedule)
        {
            ConnexionManager.PlmMain.SaveTable(dad, tblSchedule);
        }

        /// <summary>
        /// Builds the query text only, with the id formatted into it, so 12 gives SELECT * FROM
        /// Schedule WHERE CPY_ID = 12; nothing is executed and the shared adapter is untouched.
        /// </summary>
        public static string ScheduleForCompanyQry(int cpyId)
        {
            return String.Format("SELECT * FROM Schedule WHERE CPY_ID = {0}", cpyId);
        }
        #endregion

    }
}
