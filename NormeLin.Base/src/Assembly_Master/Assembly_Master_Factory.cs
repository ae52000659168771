/*
 * Static data access for the ASSEMBLY_MASTER rows. Each read runs a stored procedure through
 * ConnexionManager.PlmMain and wraps the result in an Assembly_Master_Table. Every read receives
 * the shared m_adapter by ref, and Save writes through whatever adapter that field holds at that
 * moment.
 */
using System.Data.Common;


namespace NormeLin.Base.Assembly_Master
{
    public static class Assembly_Master_Factory
    {
        /// <summary>
        /// Shared by every method of the factory, so it links a saved table to the adapter of the
        /// most recent read.
        /// </summary>
        private static DbDataAdapter m_adapter;
        public static Assembly_Master_Table GetAll()
        {
            return new Assembly_Master_Table(ConnexionManager.PlmMain.GetSPAll("ASSEMBLY_MASTER_GET", ref m_adapter));
        }

        public static Assembly_Master_Table GetById(int id)
        {
            return new Assembly_Master_Table(ConnexionManager.PlmMain.GetSPById("ASSEMBLY_MASTER_GET", "ASS_MST_ID", id, ref m_adapter, ""));
        }
        public static Assembly_Master_Table GetByCategory(int id)
        {
            return new Assembly_Master_Table(ConnexionManager.PlmMain.GetSPById("ASSEMBLY_MASTER_GET_BY_CATEGORY", "ASS_CAT_ID", id, ref m_adapter, ""));
        }
        public static Assembly_Master_Table GetEmpty()
        {
            return new Assembly_Master_Table(ConnexionManager.PlmMain.GetEmptyDataTable("ASSEMBLY_MASTER_EMPTY", ref m_adapter));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("DELETE_ALL_ASSEMBLY_MASTER");
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("ASSEMBLY_MASTER");
        }
        public static void Save(Assembly_Master_Table table)
        {
            // Uses the adapter left by the latest read, not one tied to this table.
            ConnexionManager.PlmMain.SaveTable(m_adapter, table);
        }
    }
}
