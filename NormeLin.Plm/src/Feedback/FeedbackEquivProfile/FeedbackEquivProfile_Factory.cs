using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackEquivProfile
{
    /// <summary>
    /// Static factory for profile equivalences. The adapter is shared across all callers and
    /// threads without locking.
    /// </summary>
    public static class FeedbackEquivProfile_Factory
    {
        private static DbDataAdapter _dbDataAdapter;
        /// <summary>
        /// Retourne la table de tous les enregistrements
        /// </summary>
        public static FeedbackEquivProfile_Table GetAll()
        {
            return new FeedbackEquivProfile_Table(ConnexionManager.PlmMain.GetSPAll(global::lm.iwe(1571147), ref _dbDataAdapter));
        }


        /// <summary>
        /// Retourne la table en fonction de la colonne clé
        /// </summary>
        public static FeedbackEquivProfile_Table GetById(int iIdFeedbackEquivProfile)
        {
            // This lookup passes a named id column where the project factory passes an empty
            // string.
            return new FeedbackEquivProfile_Table(ConnexionManager.PlmMain.GetSPById(global::lm.iwe(1571062), global::lm.iwe(1571015), iIdFeedbackEquivProfile, ref _dbDataAdapter));
        }

        /// <summary>
        /// Get data in datatable by CpyId
        /// </summary>
        public static FeedbackEquivProfile_Table GetByCpyId(int cpyId)
        {
            // Failures are logged and the method returns null.
            try
            {
                string sSql = global::lm.iwe(1571038) + System.Environment.NewLine;

                sSql = sSql + global::lm.iwe(1572797) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1570950) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1572818) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1572808) + System.Environment.NewLine;

                DbCommand command = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(command, global::lm.iwe(1570828), DbType.Int32, cpyId);

                SP_DataTable dt = null;

                // Replaces the shared adapter, so a profile table read earlier will then save
                // through this command.
                _dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                // Unlocked and limited to 32 characters so edits pass validation before Save.
                dt.Columns[global::lm.iwe(1570958)].ReadOnly = false;
                dt.Columns[global::lm.iwe(1570958)].MaxLength = 32;
                dt.Columns[global::lm.iwe(1572861)].ReadOnly = false;

                return new FeedbackEquivProfile_Table(dt);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            // Reached only on an exception.
            return null;
        }


        /// <summary>
        /// Met à jour la table
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(global::lm.iwe(1572743), ref _dbDataAdapter));
        }

        /// <summary>
        /// Supprime tous les enregistrements
        /// </summary>
        public static void DeleteAll()
        {
            // Clears the whole table.
            ConnexionManager.PlmMain.DeleteAll(global::lm.iwe(1547115));
        }


        /// <summary>
        /// Retourne le nombre d'enregistrements de la table
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(global::lm.iwe(1547132));
        }

        /// <summary>
        /// Sauvegarde en base les données de la table indiquée avec l'adapter par défaut
        /// </summary>
        public static void Save(FeedbackEquivProfile_Table tblFeedbackEquivProfile)
        {
            // The adapter comes from the latest read or SetAll, whichever ran last.
            ConnexionManager.PlmMain.SaveTable(_dbDataAdapter, tblFeedbackEquivProfile);
        }

    }
}
