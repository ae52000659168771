/*
 * Builds OperationType_Table instances from stored-procedure or command results through a
 * ConnectionFlavorBase, and sends such a table back through SaveTable. Every method falls back to
 * a ConnexionManager connection when none is passed. GetAll, GetById, DeleteAll, NbEnregistrement
 * and Save fall back to Default, while GetHasOperationsActives, GetAllActive and GetEmptyTable
 * fall back to PlmMain. A single static dataAdapter is passed by ref to each table-loading call
 * and is the one Save later hands to SaveTable, so every caller shares it.
 */
using System.Data.Common;

namespace NormeLin.Base.OperationType
{
    public static class OperationType_Factory
    {
        #region Fields

        /// <summary>
        /// Save passes whatever adapter is held here to SaveTable. The field is null until one of
        /// the ref calls assigns it.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        #endregion Fields

        #region Methods

        public static OperationType_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new OperationType_Table(cnxObject.GetSPAll(ed.azm(468935), ref dataAdapter));
        }

        public static bool GetHasOperationsActives(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string sCommand = ed.azm(468867);
            DbCommand dbCommand = cnxObject.GetCommand(sCommand);

            // Gives true whenever the scalar result is not null, so any first value the command
            // returns counts, whatever it is.
            return cnxObject.ExecDbCommandScalar(dbCommand) != null;
        }

        public static OperationType_Table GetAllActive(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string sCommand = ed.azm(468166);

            return new OperationType_Table(cnxObject.GetSP(ref dataAdapter, sCommand));
        }

        public static OperationType_Table GetById(int idOperationType, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new OperationType_Table(cnxObject.GetSPById(ed.azm(468475), ed.azm(468413), idOperationType, ref dataAdapter));
        }

        public static OperationType_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            return new OperationType_Table(cnxObject.GetEmptyDataTable(ed.azm(468356), ref dataAdapter));
        }

        /// <summary>
        /// Returns only the command text, without running it or touching a connection.
        /// </summary>
        public static string GetQueryAllActive()
        {
            return ed.azm(468301);
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.DeleteAll(ed.azm(467534));
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The count comes from GetRowCount on the chosen connection, and no table is loaded.
            return cnxObject.GetRowCount(ed.azm(467545));
        }

        public static void Save(OperationType_Table tblOperationType, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Uses the shared adapter, not one tied to the table passed in.
            cnxObject.SaveTable(dataAdapter, tblOperationType);
        }

        #endregion Methods
    }
}
