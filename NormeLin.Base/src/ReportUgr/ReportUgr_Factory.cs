using System.Data.Common;

namespace NormeLin.Base.ReportUgr
{
    /// <summary>
    /// The by-report and by-group loads use one shared static adapter, so Save writes with the last
    /// adapter loaded.
    /// </summary>
    public static class ReportUgr_Factory
    {
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Retourne tous les enregistrements
        /// </summary>
        public static ReportUgr_Table GetAll()
        {
            return new ReportUgr_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(89170), ref dataAdapter));
        }

        /// <summary>
        /// Retourne un enregistrement par son ID
        /// </summary>
        public static ReportUgr_Table GetByREP_ID(int iIdReport)
        {
            return new ReportUgr_Table(
                ConnexionManager.PlmMain.GetSPById(ed.azm(170419), ed.azm(170430), iIdReport, ref dataAdapter, ""));
        }

        /// <summary>
        /// Retourne un enregistrement par son ID
        /// </summary>
        public static ReportUgr_Table GetByUGR_ID(int iIdUgr)
        {
            return new ReportUgr_Table(
                ConnexionManager.PlmMain.GetSPById(ed.azm(170369), ed.azm(173292), iIdUgr, ref dataAdapter, ""));
        }

        /// <summary>
        /// Retourne les REPORT UGR de l'usine ( par groupe utilisateur )
		/// <para>***** ATTENTION PEUT RETOURNER UNE TABLE VIDE ****</para>
        /// </summary>
        public static ReportUgr_Table GetAllByCompany(int cpyId)
        {
            // The company id is passed as a name and value pair in one array, so the order of the
            // name and the value matters.
            var sTable = ed.azm(173303);

            // --------- Execute la stored proc
            return new ReportUgr_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, sTable, new object[] { ed.azm(176019), cpyId }));
        }

        /// <summary>
        /// SetAll fills a table the caller already owns instead of creating one, and it still
        /// replaces the shared adapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(ed.azm(175995), ref dataAdapter));
        }

        /// <summary>
        /// Supprime tous les enregistrements de la base.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every row through PlmMain, whatever connection the table was read from.
            ConnexionManager.PlmMain.DeleteAll(ed.azm(175958));
        }

        /// <summary>
        /// Retourne le nombre d'enregistrements de la base.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(175965));
        }

        /// <summary>
        /// Sauvegarde le tableau REPORT UGR dans la base de données.
        /// </summary>
        public static void Save(ReportUgr_Table tblReportUgr)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblReportUgr);
        }
    }
}
