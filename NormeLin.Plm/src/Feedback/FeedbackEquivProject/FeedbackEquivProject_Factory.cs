using System;
using System.Data;
using System.Data.Common;


namespace NormeLin.Plm.Feedback.FeedbackEquivProject
{
    /// <summary>
    /// Static factory for the project equivalence table. All methods share one adapter field, so
    /// the last read decides which command a later Save uses.
    /// </summary>
    public static class FeedbackEquivProject_Factory
    {
        /// <summary>
        /// Overwritten by every read. Save must follow the read that produced the table being
        /// saved, or the wrong adapter pushes the changes.
        /// </summary>
        private static DbDataAdapter _dbDataAdapter;
        /// <summary>
        /// Retourne la table de tous les enregistrements
        /// </summary>
        public static FeedbackEquivProject_Table GetAll()
        {
            // Passes the shared adapter by ref so this read becomes the one Save uses next.
            return new FeedbackEquivProject_Table(ConnexionManager.PlmMain.GetSPAll(global::lm.iwe(1566439), ref _dbDataAdapter));
        }


        /// <summary>
        /// Retourne la table en fonction de la colonne clé
        /// </summary>
        public static FeedbackEquivProject_Table GetById(int iIdFeedbackEquivProject)
        {
            // Unlike the profile factory, this passes an empty string as the second argument.
            return new FeedbackEquivProject_Table(ConnexionManager.PlmMain.GetSPById(global::lm.iwe(1566385), "", iIdFeedbackEquivProject, ref _dbDataAdapter));
        }

        /// <summary>
        /// Get date in datatable by CpyId
        /// </summary>
        public static FeedbackEquivProject_Table GetByCpyId(int CpyId)
        {
            // Any failure (connection, query, missing column) is logged and the method returns
            // null. Callers must test for null rather than catch.
            try
            {
                string sSql = global::lm.iwe(1566360) + System.Environment.NewLine;

                sSql = sSql + global::lm.iwe(1566252) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1567183) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1567210) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1566281) + System.Environment.NewLine;

                // The company id reaches the query only as a typed Int32 parameter, never by
                // concatenation into the text.
                DbCommand command = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(command, global::lm.iwe(1566227), DbType.Int32, CpyId);

                SP_DataTable dt = null;
                // The table comes back through the ref argument, and the adapter returned here
                // replaces the shared one.
                _dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                // These columns are reopened for writing so callers can edit them before Save.
                dt.Columns[global::lm.iwe(1566262)].ReadOnly = false;
                dt.Columns[global::lm.iwe(1566209)].ReadOnly = false;
                // Caps the text column at 32 characters, so longer assignments throw when set on
                // the row.
                dt.Columns[global::lm.iwe(1566209)].MaxLength = 32;
                return new FeedbackEquivProject_Table(dt);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            // Reached only after an exception. Null means "failed", not "no rows", since an empty
            // result still builds a table.
            return null;
        }

        /// <summary>
        /// Get validated data in datatable by CpyId
        /// </summary>
        public static FeedbackEquivProject_Table GetValidatedByCpyId(int CpyId)
        {
            // Same pattern as GetByCpyId: errors give null and the shared adapter is replaced.
            try
            {
                string sSql = global::lm.iwe(1566808) + System.Environment.NewLine;

                sSql = sSql + global::lm.iwe(1569016) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1568332) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1568962) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1569173) + System.Environment.NewLine;
                sSql = sSql + global::lm.iwe(1568367) + System.Environment.NewLine;

                DbCommand command = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(command, global::lm.iwe(1568373), DbType.Int32, CpyId);

                SP_DataTable dt = null;
                _dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);

                // The 32-character cap and write access are reset here because the query output
                // does not keep them.
                dt.Columns[global::lm.iwe(1568992)].ReadOnly = false;
                dt.Columns[global::lm.iwe(1568992)].MaxLength = 32;
                dt.Columns[global::lm.iwe(1568404)].ReadOnly = false;
                return new FeedbackEquivProject_Table(dt);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            return null;
        }


        /// <summary>
        /// Met à jour la table
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Refills an existing table in place and, like the reads, replaces the shared adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(global::lm.iwe(1569670), ref _dbDataAdapter));
        }

        /// <summary>
        /// Supprime tous les enregistrements
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every row in the table, not just one company's rows.
            ConnexionManager.PlmMain.DeleteAll(global::lm.iwe(1569614));
        }


        /// <summary>
        /// Retourne le nombre d'enregistrements de la table
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(global::lm.iwe(1569631));
        }

        /// <summary>
        /// Sauvegarde en base les données de la table indiquée avec l'adapter par défaut
        /// </summary>
        public static void Save(FeedbackEquivProject_Table tblFeedbackEquivProject)
        {
            // Uses whichever adapter the latest read left. If no read has run yet, the adapter is
            // null.
            ConnexionManager.PlmMain.SaveTable(_dbDataAdapter, tblFeedbackEquivProject);
        }

    }
}
