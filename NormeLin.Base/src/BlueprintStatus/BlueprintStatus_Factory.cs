/*
 * Data access for blueprint status rows. Reads run stored procedures through
 * ConnexionManager.PlmMain, wrap the results in BlueprintStatus_Table, and pass or assign the
 * shared m_adapter. Save writes a table back through the adapter that field holds.
 * ExisteStatusForCompany runs a parameterised count directly.
 */
using System.Data.Common;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.BlueprintStatus
{
    public static class BlueprintStatus_Factory
    {
        private static DbDataAdapter m_adapter;
        /// <summary>
        /// Formatted once, when the class is first initialised, so it keeps the CurrentCompany.ID
        /// of that moment. When run, it executes the default-creation procedure only if that
        /// company has no BLUEPRINT_STATUS rows.
        /// </summary>
        public static readonly string BluePrintStatus4CpyQry = string.Format(@"IF ((SELECT COUNT(*) FROM BLUEPRINT_STATUS WHERE CPY_ID = {0}) = 0) EXEC BCKTEST_COLORS_CREATE_DEFAULT_4_CPY {0}", 
                                                                                 CurrentCompany.ID);
        public static BlueprintStatus_Table GetAll()
        {
            return new BlueprintStatus_Table(ConnexionManager.PlmMain.GetSPAll("BCKTEST_COLORS_GET", ref m_adapter));
        }
		
        public static BlueprintStatus_Table GetById(int id)
        {
            return new BlueprintStatus_Table(ConnexionManager.PlmMain.GetSPById("BCKTEST_COLORS_GET", "BST_ID", id, ref m_adapter, ""));
        }

		public static BlueprintStatus_Table GetBySomeParam(int someParam)
        {
            try
            {
                string sQuery = "@GET_BY_SOME_TABLE_PARAM";
                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sQuery);

                SP_DataTable table = null;
                // Passes someParam as the Int32 parameter ANSWER.
                ConnexionManager.PlmMain.AddParameter(dbCommand, "ANSWER", DbType.Int32, someParam);
                // Replaces m_adapter, so a later Save writes through this query's adapter.
                m_adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref table);

                //C'est le résulat de cette proc. stocké, placé dans dataTable, que l'on  va renvoyer. 
                return new BlueprintStatus_Table(table);
            }
            catch
            {
                // Any exception is swallowed and reported to the caller as null.
                return null;
            }
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("DELETE_ALL_BLUEPRINT_STATUS");
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("BLUEPRINT_STATUS");
        }
        public static void Save(BlueprintStatus_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(m_adapter, table);
        }

        /// <summary>
        /// The return value shows only that the count came back: false when the scalar is null or
        /// DBNull, and true otherwise. Whether the status exists is carried by the message.
        /// </summary>
        public static bool ExisteStatusForCompany(int cpyId, string bstNam, out string message)
        {
            message = null; 

            string sQuery = @"SELECT COUNT(*) FROM BLUEPRINT_STATUS WHERE BST_NAM = @BST_NAM AND CPY_ID = @CPY_ID";
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sQuery);

            ConnexionManager.PlmMain.AddParameter(dbCommand, "BST_NAM", DbType.String, bstNam);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "CPY_ID", DbType.Int32, cpyId);

            var resultat = dbCommand.ExecuteScalar();
            if (resultat.IsNullOrDbNull())
                return false; 

            // A count of 0 gives "n'existe pas". Any other count, such as 2, gives "existe déjà".
            // In both cases the method returns true.
            message = resultat.ToInt32(0) == 0 ? "Le statut n'existe pas pour cette entreprise" : "Le statut existe déjà pour cette entreprise";
            return true; 
        }

    }
}
