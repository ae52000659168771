/*
 * Loads and saves the PROCESSING_MONITOR_MAN_DET table, wrapping each SP_DataTable in a
 * ProcessingMonitorManDetail_Table. A null connection argument falls back to
 * ConnexionManager.Default, and GetByMefId always uses it. One static data adapter is shared by
 * every method. GetAll and GetEmptyTable pass it by ref to the connection, and GetByMefId assigns
 * it directly. Save writes through whichever adapter was stored last, so a save belongs after a
 * load of the same table. Two loads in between can redirect it.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Feedback {
    public static class ProcessingMonitorManDetail_Factory {
        /// <summary>
        /// A single static instance for the whole process, not per table or per connection. Each
        /// load replaces it, and Save depends on it.
        /// </summary>
        private static DbDataAdapter adapteurCommande;

        public static ProcessingMonitorManDetail_Table GetAll(ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            SP_DataTable dataTable = cnxObject.GetSPAll("PROCESSING_MONITOR_MAN_DET", ref ProcessingMonitorManDetail_Factory.adapteurCommande);
            return new ProcessingMonitorManDetail_Table(dataTable);
        }

        public static ProcessingMonitorManDetail_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            SP_DataTable emptyDataTable = cnxObject.GetEmptyDataTable("PROCESSING_MONITOR_MAN_DET", ref ProcessingMonitorManDetail_Factory.adapteurCommande);
            return new ProcessingMonitorManDetail_Table(emptyDataTable);
        }

        public static ProcessingMonitorManDetail_Table GetByMefId(int mefId) {
            // Detail rows have no MEF_ID of their own, so they are reached by joining
            // FEEDBACK_BLOCK_REMNANT_MAN on FBR_ID. The MEF_ID filter is a bound Int32 parameter
            // rather than text inserted into the query.
            string str = string.Empty + "SELECT	  PROCESSING_MONITOR_MAN_DET.* " + Environment.NewLine + "FROM        PROCESSING_MONITOR_MAN_DET " + Environment.NewLine + "INNER JOIN  FEEDBACK_BLOCK_REMNANT_MAN ON " + Environment.NewLine + "          PROCESSING_MONITOR_MAN_DET.FBR_ID = FEEDBACK_BLOCK_REMNANT_MAN.FBR_ID " +
                                Environment.NewLine + "WHERE         (FEEDBACK_BLOCK_REMNANT_MAN.MEF_ID = :MEF_ID)";
            DbCommand selectCommand = ConnexionManager.Default.GetCommand(str);
            ConnexionManager.Default.AddParameter(selectCommand, "MEF_ID", DbType.Int32, (object)mefId);
            SP_DataTable dataTable = null;
            // Replaces the shared adapter with the one built for this SELECT, so a following Save
            // writes back through it.
            ProcessingMonitorManDetail_Factory.adapteurCommande = ConnexionManager.Default.GetSPTableEtDataAdapter(selectCommand, ref dataTable);
            return new ProcessingMonitorManDetail_Table(dataTable);
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll("PROCESSING_MONITOR_MAN_DET");
        }
              
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("PROCESSING_MONITOR_MAN_DET");
        }

        /// <summary>
        /// The adapter used is the last one stored by a load, not one derived from cnxObject, so
        /// the connection given here and the adapter's origin may differ.
        /// </summary>
        public static void Save(ProcessingMonitorManDetail_Table tblProcessingMonitorManDetail, ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable((System.Data.Common.DbDataAdapter)ProcessingMonitorManDetail_Factory.adapteurCommande, (SOLVEVAN_Table)tblProcessingMonitorManDetail);
        }
    }
}
