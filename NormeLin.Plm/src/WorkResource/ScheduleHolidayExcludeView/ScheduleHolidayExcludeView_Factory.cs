/*
 * Loads holiday exclusion rows from the PlmMain connection into ScheduleHolidayExcludeView_Table
 * objects and writes edits back. GetAll, GetById, GetBySCD_IDnCPY_ID and SetAll each replace the
 * one static data adapter, and Save reuses whichever adapter is stored there. Save should
 * therefore follow a load of the same table, with no other load from this factory in between.
 * DeleteAll and NbEnregistrement go straight to the connection and leave the adapter alone.
 */
namespace NormeLin.Plm.WorkResource.ScheduleHolidayExcludeView
{
    using ValvoNia.Base;
    using System;
    using System.Data;
    using System.Data.Common;

    public static class ScheduleHolidayExcludeView_Factory
    {
        /// <summary>
        /// Shared by every call in this class. It is null until a load has run, so Save needs a
        /// load first, and each new load discards the previous adapter.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static ScheduleHolidayExcludeView_Table GetAll()
        {
            return new ScheduleHolidayExcludeView_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll(lm.iwe(510888), ref dataAdapter));
        }

        public static ScheduleHolidayExcludeView_Table GetById(int iIdScheduleHolidayExcludeView)
        {
            return new ScheduleHolidayExcludeView_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById(lm.iwe(510906), lm.iwe(510860), iIdScheduleHolidayExcludeView, ref dataAdapter, ""));
        }

        /// <summary>
        /// Any exception while building the command, running it or reading the columns makes this
        /// return null instead of throwing, so callers must check for null. On success, the adapter
        /// kept for Save is the one built for this query.
        /// </summary>
        public static ScheduleHolidayExcludeView_Table GetBySCD_IDnCPY_ID(int SCD_ID, int CPY_ID)
        {
            DbCommand command = null;
            SP_DataTable dt = null;

            try
            {
                // The query text is ten pieces appended in order, each followed by a line break.
                // The two Int32 parameters added after it carry SCD_ID and CPY_ID.
                string text = string.Concat(lm.iwe(510851), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510716), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510633), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510785), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510653), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510759), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510875), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510738), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510728), Environment.NewLine);
                text = string.Concat(text, lm.iwe(510664), Environment.NewLine);
                command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(text);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(510793), DbType.Int32, SCD_ID);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(510833), DbType.Int32, CPY_ID);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, ref dt);
                // These two result columns are made writable so rows can edit them and Save can
                // send them back, even if the loaded schema marked them read-only.
                dt.Columns[lm.iwe(510814)].ReadOnly = false;
                dt.Columns[lm.iwe(510674)].ReadOnly = false;
                return new ScheduleHolidayExcludeView_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fills a table the caller already has instead of returning a new one. Like the getters,
        /// it replaces the shared adapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll(lm.iwe(510538), ref dataAdapter));
        }

        public static void DeleteAll()
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).DeleteAll(lm.iwe(510547));
        }

        public static int NbEnregistrement()
        {
            return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetRowCount(lm.iwe(510501));
        }

        public static void Save(ScheduleHolidayExcludeView_Table tblScheduleHolidayExcludeView)
        {
            // Both commands are rebuilt on every Save, so the user parameter takes CurrentUser.ID
            // as it is at save time. With ContinueUpdateOnError false, the first row that fails
            // stops the update with an exception rather than being flagged and skipped.
            dataAdapter.UpdateCommand = GetUpdateCommand();
            dataAdapter.DeleteCommand = GetDeleteCommand();
            dataAdapter.ContinueUpdateOnError = false;
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, (SOLVEVAN_Table)tblScheduleHolidayExcludeView);
        }

        private static string GetUpdateQuery()
        {
            // Twelve pieces, each ending in a line break. The first is joined with +, and each
            // enclosing Concat appends one more piece and its break.
            return string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(lm.iwe(510519) + Environment.NewLine, lm.iwe(510492), Environment.NewLine), lm.iwe(511417), Environment.NewLine), lm.iwe(511386), Environment.NewLine), lm.iwe(511326), Environment.NewLine), lm.iwe(511317), Environment.NewLine), lm.iwe(511265), Environment.NewLine), lm.iwe(511271), Environment.NewLine), lm.iwe(511168), Environment.NewLine), lm.iwe(511137), Environment.NewLine), lm.iwe(511326), Environment.NewLine), lm.iwe(511317), Environment.NewLine);
        }

        private static DbCommand GetUpdateCommand()
        {
            // The first three parameters get a second name and DataRowVersion.Default. The fourth
            // gets CurrentUser.ID as a plain value, so every row saved in this call receives the
            // same user ID.
            DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(GetUpdateQuery());
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(511053), DbType.Int32, lm.iwe(511045), DataRowVersion.Default);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(511133), DbType.Int32, lm.iwe(511125), DataRowVersion.Default);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(511084), DbType.Int32, lm.iwe(511097), DataRowVersion.Default);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(511093), DbType.Int32, CurrentUser.ID);
            return command;
        }

        private static string GetDeleteQuery()
        {
            // Five pieces, each ending in a line break.
            return string.Concat(string.Concat(string.Concat(string.Concat(lm.iwe(511016) + Environment.NewLine, lm.iwe(511937), Environment.NewLine), lm.iwe(511905), Environment.NewLine), lm.iwe(511900), Environment.NewLine), lm.iwe(511890), Environment.NewLine);
        }

        private static DbCommand GetDeleteCommand()
        {
            // Like the first three update parameters, both parameters get a second name and
            // DataRowVersion.Default.
            DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(GetDeleteQuery());
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(511853), DbType.Int32, lm.iwe(511845), DataRowVersion.Default);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, lm.iwe(511868), DbType.Int32, lm.iwe(511839), DataRowVersion.Default);
            return command;
        }
    }
}
