/*
 * Loads FED_FeedbackEquivDrawing rows into FeedbackEquivDrawing_Table objects through
 * ConnexionManager.PlmMain, using stored procedures or inline SQL filtered by company, and writes
 * changes back with Save. Every loader stores the data adapter it gets in the one static
 * dataAdapters field, replacing the previous one. Save passes that last stored adapter to
 * SaveTable, so a table should be saved before any other load through this factory runs. The two
 * company queries catch every exception, log it and return null, so callers must check for null.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivDrawing
{
    using System.Data;
    using System.Data.Common;
    using NormeLin;

    /// <summary>
    /// Summary description for FeedbackEquivDrawing_Factory.
    /// </summary>
    
    public static class FeedbackEquivDrawing_Factory
    {

        /// <summary>
        /// This field is shared by all callers and threads, and it holds only the adapter from the
        /// last load that reached its assignment.
        /// </summary>
        static DbDataAdapter dataAdapters;


        /// <summary>
        /// Retourne le contenu de la table
        /// </summary>
        public static FeedbackEquivDrawing_Table GetAll()
        {
            return new FeedbackEquivDrawing_Table(ConnexionManager.PlmMain.GetSPAll("lmc_FED_getAll", out dataAdapters));
        }
        /// <summary>
        /// Retourne le contenu de la table par Id
        /// </summary>
        public static FeedbackEquivDrawing_Table GetById(int iIdFeedbackEquivDrawing)
        {
            return new FeedbackEquivDrawing_Table(ConnexionManager.PlmMain.GetSPById("lmc_FED_getById", "", iIdFeedbackEquivDrawing, out dataAdapters, ""));
        }

        /// <summary>
        /// Returns the drawing rows whose order (COM_ID) belongs to the company, using a subquery
        /// on COM_Commande because FED rows have no company column. For CpyID 5, the subquery
        /// yields company 5's order ids and the outer query keeps the rows with those COM_IDs.
        /// </summary>
        public static FeedbackEquivDrawing_Table GetByCpyID(int CpyID)
        {
            FeedbackEquivDrawing_Table oRetour;
            SP_DataTable objTable = null;
            try
            {
                string sQuery = "SELECT * FROM FED_FeedbackEquivDrawing";
                sQuery += System.Environment.NewLine;
                sQuery += "WHERE COM_ID IN (SELECT COM_ID FROM COM_Commande WHERE CPY_ID = @CPY_ID)";
                sQuery += System.Environment.NewLine;
                DbCommand objCommand = ConnexionManager.PlmMain.GetCommand(sQuery);
                ConnexionManager.PlmMain.AddParameter(objCommand, NormeLin.Plm.Production.ProdCtrl.sCPY_ID, DbType.Int32, CpyID);
                // The shared adapter is replaced before the column edits, so if a later line
                // throws, the adapter has already changed even though null is returned.
                dataAdapters = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCommand, out objTable);
                // Opens FED_ID and FED_NAM for editing and caps FED_NAM at 32 characters, so the
                // DataTable refuses longer names when they are set.
                objTable.Columns["FED_ID"].ReadOnly = false;
                objTable.Columns["FED_NAM"].MaxLength = 32;
                objTable.Columns["FED_NAM"].ReadOnly = false;
                oRetour = new FeedbackEquivDrawing_Table(objTable);
            }
            catch (System.Exception ex)
            {
                // A failure in building, running or adjusting the query is only logged, and the
                // caller gets null instead of an exception.
                ValvoNia.Base.Log.WriteLog(ex);
                oRetour = null;
            }

            return oRetour;
        }

        /// <summary>
        /// Works like GetByCpyID but joins COM_Commande and keeps only rows with FED_CHOSEN = 1. It
        /// selects only FED columns, so the result keeps the FED table's shape.
        /// </summary>
        public static FeedbackEquivDrawing_Table GetValidatedByCpyId(int CpyID)
        {
            FeedbackEquivDrawing_Table oRetour;
            SP_DataTable objTable = null;
            try
            {
                string sQuery = "SELECT FED_FeedbackEquivDrawing.* FROM FED_FeedbackEquivDrawing";
                sQuery += System.Environment.NewLine;
                sQuery += "INNER JOIN COM_Commande";
                sQuery += System.Environment.NewLine;
                sQuery += "ON FED_FeedbackEquivDrawing.COM_ID = COM_Commande.COM_ID";
                sQuery += System.Environment.NewLine;
                sQuery += "WHERE FED_CHOSEN = 1";
                sQuery += System.Environment.NewLine;
                sQuery += "AND CPY_ID = @CPY_ID";
                sQuery += System.Environment.NewLine;
                DbCommand objCommand = ConnexionManager.PlmMain.GetCommand(sQuery);
                ConnexionManager.PlmMain.AddParameter(objCommand,  NormeLin.Plm.Production.ProdCtrl.sCPY_ID, DbType.Int32, CpyID);
                dataAdapters = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(objCommand, out objTable);
                // Only FED_NAM is opened for editing and capped here, and FED_ID keeps the
                // read-only state it was loaded with.
                objTable.Columns["FED_NAM"].ReadOnly = false;
                objTable.Columns["FED_NAM"].MaxLength = 32;
                objTable.Columns["FED_NAM"].ReadOnly = false;
                oRetour = new FeedbackEquivDrawing_Table(objTable);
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
            // Fills a table the caller supplies instead of creating one, and it also replaces the
            // shared adapter used by the next Save.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("lmc_FED_getAll", out dataAdapters));
        }
        
        public static void AddWithComId(SOLVEVAN_Table tbl, int comId)
        {

        }

        /// <summary>
        /// Efface tous les enregistrements de la table
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("lmc_FED_deleteAll");
        }

        /// <summary>
        /// Nombre d'enregistrements dans la table
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("lmc_FED_nbEnregistrement");
        }

        /// <summary>
        /// Sauvegarder les modifications.
        /// </summary>
        public static void Save(FeedbackEquivDrawing_Table tblFeedbackEquivDrawing)
        {
            // Uses whatever adapter the last load left in dataAdapters, so calling Save before any
            // load passes null.
            ConnexionManager.PlmMain.SaveTable(dataAdapters, tblFeedbackEquivDrawing);
        }
    }
}
