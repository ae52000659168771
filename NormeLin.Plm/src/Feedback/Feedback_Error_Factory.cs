/*
 * Loads and saves Feedback_Error_Table data through stored procedures, on a connection each method
 * picks when none is given. The read methods fall back to ConnexionManager.PlmMain, while
 * DeleteAll and Save fall back to ConnexionManager.Default.
 */
using NormeLin.Base;

namespace NormeLin.Plm.Feedback
{
    public static class Feedback_Error_Factory
    {
        #region Fields

        /// <summary>
        /// Shared by every call: each read passes it by ref to the connection, and Save hands it to
        /// SaveTable, so a Save relies on an adapter left by an earlier read.
        /// </summary>
        private static System.Data.Common.DbDataAdapter adapter;

        #endregion Fields

        #region Methods

        public static Feedback_Error_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.PlmMain;
            return new Feedback_Error_Table(cnxObject.GetSPAll("usp_fbk_feedbackerrors", ref adapter));
        }
        public static Feedback_Error_Table GetById(int fbkErrorId, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.PlmMain;
            return new Feedback_Error_Table(cnxObject.GetSPById("usp_fbk_feedbackersrors_with_id", "@feedbackersrors_id", fbkErrorId, ref adapter));
        }
        public static Feedback_Error_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.PlmMain;
            return new Feedback_Error_Table(cnxObject.GetEmptyDataTable("usp_fbk_feedbackerrors_empty", ref adapter));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;
            // DeleteAll takes no adapter and works apart from the shared one.
            cnxObject.DeleteAll("usp_fbk_feedbackerrors_deleteall");
        }
        public static void Save(Feedback_Error_Table fbkErrorTable, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;
            cnxObject.SaveTable(adapter, fbkErrorTable);
        }

        #endregion Methods
    }
}
