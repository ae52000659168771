/*
 * Loads FEM_FeedbackEquivMaterial rows into FeedbackEquivMaterial_Table objects through
 * ConnexionManager.PlmMain and saves them back. Each load replaces the single static dataAdapters
 * field, and Save passes the last stored adapter to SaveTable, so a table should be saved before
 * another load through this factory runs.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivMaterial
{
    using System.Data;
    using System.Data.Common;
    using NormeLin;
    
    /// <summary>
    /// Summary description for FeedbackEquivMaterial_Factory.
    /// </summary>
    public static class FeedbackEquivMaterial_Factory
    {
        /// <summary>
        /// This field is shared by every caller, and it holds only the adapter from the most recent
        /// load that assigned it.
        /// </summary>
        static DbDataAdapter dataAdapters;

        /// <summary>
        /// Retourne le contenu de la table
        /// </summary>
        public static FeedbackEquivMaterial_Table GetAll()
        {
            return new FeedbackEquivMaterial_Table(ConnexionManager.PlmMain.GetSPAll("lmc_FeedbackEquivMaterial_getAll", out dataAdapters));
        }

        /// <summary>
        /// Retourne le contenu de la table par Id
        /// </summary>
        public static FeedbackEquivMaterial_Table GetById(int iIdFeedbackEquivMaterial)
        {
            return new FeedbackEquivMaterial_Table(ConnexionManager.PlmMain.GetSPById("lmc_FeedbackEquivMaterial_getById","", iIdFeedbackEquivMaterial, out dataAdapters, ""));
        }

        /// <summary>
        /// Material rows carry CPY_ID themselves, so the company filter is a plain WHERE with no
        /// join to orders. Any exception is logged and the method returns null.
        /// </summary>
        public static FeedbackEquivMaterial_Table GetByCpyId(int CpyId)
        {
            FeedbackEquivMaterial_Table oRetour;
            SP_DataTable objTable = null;
            try
            {
                string sQuery = "SELECT * FROM FEM_FeedbackEquivMaterial";
                sQuery += System.Environment.NewLine;
                sQuery += "WHERE CPY_ID = @CPY_ID";
                sQuery += System.Environment.NewLine;
                DbCommand objCommand = ConnexionManager.PlmMain.GetCommand(sQuery);
                // The parameter name here is the literal "CPY_ID" rather than the ProdCtrl
                // constant that the drawing factory uses.
                ConnexionManager.PlmMain.AddParameter(objCommand, "CPY_ID", DbType.Int32, CpyId);
                dataAdapters = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCommand, out objTable);
                // Opens FEM_ID and FEM_NAM for editing and caps FEM_NAM at 32 characters, so
                // longer names are refused when they are set on the table.
                objTable.Columns["FEM_ID"].ReadOnly = false;
                objTable.Columns["FEM_NAM"].MaxLength = 32;
                objTable.Columns["FEM_NAM"].ReadOnly = false;
                oRetour = new FeedbackEquivMaterial_Table(objTable);
            }
            catch (System.Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                oRetour = null;
            }

            return oRetour;
        }

        /// <summary>
        /// Charge tous les enregistrements
        /// dans un DataTable.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a table the caller supplies, and the adapter from this stored procedure
            // replaces the stored one for the next Save.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("lmc_FeedbackEquivMaterial_getAll", out dataAdapters));
        }


        /// <summary>
        /// Efface tous les enregistrements de la table
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("lmc_FeedbackEquivMaterial_deleteAll");
        }

        /// <summary>
        /// Nombre d'enregistrements dans la table
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("lmc_FeedbackEquivMaterial_nbEnregistrement");
        }

        /// <summary>
        /// Sauvegarder les modifications.
        /// </summary>
        public static void Save(FeedbackEquivMaterial_Table tblFeedbackEquivMaterial)
        {
            // Saves through whatever adapter the last load stored, which is null if nothing has
            // been loaded yet.
            ConnexionManager.PlmMain.SaveTable(dataAdapters, tblFeedbackEquivMaterial);
        }
    }
}
