/*
 * Loads and saves the rows of ADR_EXETOOL.USP_IMP_CSV_ASSEMBLY as Bridador_Assembly_Table objects.
 * Each of the three loaders builds a table from a query result and stores the data adapter it gets
 * back in the shared static field. Save passes that adapter to SaveTable. A loader must therefore
 * run before Save, and Save writes through whichever adapter the most recent load left behind,
 * whatever table it is given.
 */
using NormeLin.Plm.Assembly;
using System.Data.Common;

namespace NormeLin.Plm.Import.Bridador_Assembly
{
    /// <summary>
    /// Be a DB-Factory.
    /// Manage a Bridador_Assembly_Table.
    /// </summary>
    public static class Bridador_Assembly_Factory
    {
        /// <summary>
        /// Shared by every method and every caller of this class. It is null until a loader has run
        /// and is replaced by each later load.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        #region GetTable by ImportId
        public static Bridador_Assembly_Table GetByImportId(int iIdImport)
        {
            // GetSPById hands the adapter back through the ref argument, so a Save after this call
            // writes through the adapter of this query.
            return new Bridador_Assembly_Table(ConnexionManager.PlmMain.GetSPById("USP_IMP_CSV_ASSEMBLY", "IMPORT_ID", iIdImport, ref dataAdapter, ""));
        }

        #endregion

        #region GetTable empty
        /// <summary>
        /// Une table vide sans les champs ID. Elle a le squelette du SP.
        /// </summary>
        public static Bridador_Assembly_Table GetTblEmpty()
        {
            System.Data.Common.DbCommand cmd = null;
            Bridador_Assembly_Table ldnAssembly = null;
            SP_DataTable dt = null;

            try
            {
                string sql = "SELECT * FROM " + " ADR_EXETOOL." + "USP_IMP_CSV_ASSEMBLY" + System.Environment.NewLine;

                // The condition 1=2 is never true, so the query returns the column layout with
                // zero rows: an empty table that new rows can be added to and then saved.
                sql += " WHERE 1=2 " + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

                ldnAssembly = new Bridador_Assembly_Table(dt);
            }
            catch
            {
                throw;
            }

            return ldnAssembly;
        }

        #endregion

        #region GetTable
        public static Bridador_Assembly_Table GetByImportIdWithComId(int iImport)
        {
            DbCommand cmd = null;
            Bridador_Assembly_Table lKeyAssGuid = null;
            SP_DataTable dt = null;

            try
            {
                string sql = "SELECT * FROM " + " ADR_EXETOOL." + "USP_IMP_CSV_ASSEMBLY" + System.Environment.NewLine;

                sql += " WHERE IMPORT_ID = :IMPORT_ID " + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // IMPORT_ID is bound as an int parameter instead of being written into the SQL
                // text.
                ConnexionManager.PlmMain.AddIntParameter(cmd, "IMPORT_ID", iImport);

                dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

                // The table wraps whatever dt the call above filled, so an import id with no rows
                // gives an empty table, not null.
                lKeyAssGuid = new Bridador_Assembly_Table(dt);
            }
            catch
            {
                throw;
            }

            return lKeyAssGuid;
        }

        #endregion

        #region Save
        public static void Save(Bridador_Assembly_Table tblAssembly)
        {
            // The table is written with the adapter from the last load, so the loader that
            // produced or shaped this table should be the most recent one called.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblAssembly);
        }

        #endregion
    }
}
