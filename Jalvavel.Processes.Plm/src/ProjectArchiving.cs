/*
 * Archives projects by moving each one through ArcMove_Factory on the main PLM connection, and
 * reports progress, logs and the final state through the ApplicationProcess events. The ids come
 * from the constructor or from ResetIds. When none are set, OnRun reads the ids of projects whose
 * archive state is 1 and stores them in the field before processing. Each project is moved in turn
 * and counted in NbProcessed, and the first failure aborts the whole run.
 */
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Archiving;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm
{
    public class ProjectArchiving : ApplicationProcess
    {
        #region Field

        /// <summary>
        /// Null or empty means the ids are looked up at run time; after a lookup the field keeps
        /// the found ids, so a later run on the same instance reuses them instead of querying
        /// again.
        /// </summary>
        int[] projectIds = null;

        #endregion Field


        #region Properties

        #region Process

        /// <summary>
        /// Name of the process
        /// </summary>
        public override string Name { get { return "S002_ProjectArchiving"; } }

        /// <summary>
        /// Display name of the process
        /// </summary>
        public override string Text { get { return SpMain.HD._10052; } } // Archivage des projets

        #endregion Public Properties

        #endregion	//	Properties


        #region Constructors

        public ProjectArchiving(int[] ids)
        {
            projectIds = ids;
        }

        #endregion

        #region Public Methodes

        /// <summary>
        /// There is no running process, reset the ids
        /// </summary>
        public bool ResetIds(int[] newIds)
        {
            // Returns false and keeps the current ids while a run is in progress; a null or empty
            // array makes the next run look up the projects itself.
            if (IsBusy) return false;

            projectIds = newIds;

            return true;
        }

        #endregion Methodes

        #region ApplicationProcess Overrides

        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Verbose, "Démarrage de l'archivage", "");
            OnStarted("");

            try
            {
                OnInitializing("Début du process");

                if (projectIds == null || projectIds.Length == 0)
                {
                    OnInitializing("recherche des projets à archiver");
                    System.Data.Common.DbDataReader reader = Project_Factory.GetWithArcState(1, ConnexionManager.PlmMain);

                    // When no project matches, the reader is closed and the run completes without
                    // setting NbTotal.
                    if (!reader.HasRows)
                    {
                        reader.Close();
                        OnLog(LogEventType.Information, "Aucun projet à archiver", "");
                        OnCompleted("");
                        return;
                    }

                    OnLog(LogEventType.Information, "Recherche terminée", "");

                    List<int> bradavanId = new List<int>();

                    while (reader.Read())
                    {
                        // Only the first column of each row is read, as an int id.
                        bradavanId.Add(reader.GetInt32(0));
                    }

                    reader.Close();

                    projectIds = bradavanId.ToArray();
                }

                NbTotal = projectIds.Length;

                OnInitialized(string.Format("Nombre de chemins : {0}", NbTotal));

                // Projects are handled in array order; an exception on one is logged, the run is
                // aborted and the method returns, so later ids are not processed while earlier
                // moves stay done.
                for (int i = 0; i < projectIds.Length; i++)
                {
                    try
                    {
                        OnLog(LogEventType.Verbose, string.Format("Traitement archivage du projet n°{0}", projectIds[i]), "");

                        OnProgressChanged(-1, "", null);

                        ArchiveProject(projectIds[i]);

                        OnLog(LogEventType.Verbose, string.Format("Archivage du projet n°{0}", projectIds[i]), "");

                        int nbProcessed = NbProcessed;

                        NbProcessed = nbProcessed + 1;
                    }
                    catch (Exception ex)
                    {
                        OnLog(ex, string.Format("Erreur lors de l'archivage du projet n°{0}", projectIds[i]));
                        OnAborted(ex);
                        return;
                    }
                }

                OnLog(LogEventType.Verbose, "Fin chemin", "");
                OnCompleted("");
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-project loop, such as in the project lookup,
                // and aborts the run.
                OnLog(ex, "Abandon du process");
                OnAborted(ex);
            }
        }

        private void ArchiveProject(int pro_id)
        {
            ArcMove_Factory.MoveProject(pro_id, ConnexionManager.PlmMain);
        }

        #endregion	//	ApplicationProcess Overrides
    }
}
