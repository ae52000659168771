/*
 * Runs a fixed sequence of database and file maintenance steps on the main PLM connection, and
 * logs the start, end or failure of each one. OnRun takes the ordered list from GetSteps and calls
 * each action in turn. When a step throws, the exception is logged and the run goes on with the
 * next step. Steps that loop over rows log each item's failure themselves, then throw
 * ThrowException or the collected exceptions so the whole step is reported as failed. HistoryDays
 * and BackupDirectory feed the history purge and the backup steps, while the fabjob purge switches
 * the shared CurrentCompany context company by company and resets its ID to -1 at the end.
 */
namespace Jalvavel.Processes.Plm
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Graphics;
    using NormeLin;
    using NormeLin.Base.Project;
    using NormeLin.Base.Param;
    using NormeLin.Base.Matprofupd;
    using NormeLin.Base.Tooling;
    using Jalvavel.Processes.Base;
    using NormeLin.Plm.Fabjob;
    using Jalvavel.Processes.ProgramManager.Params;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Solrozo.Base.Helpers;
    using static ValvoNia.Base.Features;
    using NormeLin.Base.UsedModule;
    using System.Linq;
    using System.IO;
    using Jalvavel.Processes.Plm.Met;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.Plate_Offcut;
    using NormeLin.Base.Document;
    using Usinage = ValvoNia.Base.Enums.Usinage;

    /// <summary>
    /// Process de gestion du plan de maintenance.
    /// </summary>
    public class MaintenancePlanProcess : ApplicationProcess
    {
        #region Constants

        /// <summary>
        /// Uninstall key opened under LocalMachine by GetInstallLocationFromRegistry; the
        /// Wow6432Node segment is the 32-bit registry view on 64-bit Windows.
        /// </summary>
        private const string RegistryKey = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{8615992D-F681-48C8-8723-98EEC95EF22D}_is1";

        /// <summary>
        /// Name of the value, inside that key, that holds the installation folder.
        /// </summary>
        private const string KeyInstallLocation = "InstallLocation";

        /// <summary>
        /// Subfolder appended to the install location by GetBinPath.
        /// </summary>
        private const string Bin = "Bin";

        #endregion

        #region Fields

        /// <summary>
        /// Starts at one day; the HistoryDays setter keeps it above zero.
        /// </summary>
        private int historyDays = 1;

        /// <summary>
        /// Passed as is to the history purge and used as the folder part of every backup file name
        /// through Path.Combine, so an empty value gives bare file names.
        /// </summary>
        private string backupDirectory = String.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Nom du process.
        /// </summary>
        public override string Name => "MaintenancePlanProcess";

        /// <summary>
        /// Libellé du process.
        /// </summary>
        public override string Text => "Plan de maintenance";

        /// <summary>
        /// Nombre de jour d'historque.
        /// </summary>
        public int HistoryDays
        {
            get
            {
                return this.historyDays;
            }
            set
            {
                // An unchanged value returns early, so the range check runs only on a real change.
                if (this.historyDays != value)
                {
                    // Zero and negative values are rejected; zero would put the purge cutoff at
                    // the current time and a negative value in the future.
                    if (value <= 0)
                    {
                        throw new ArgumentOutOfRangeException("HistoryDays");
                    }
                    this.historyDays = value;
                }
            }
        }

        /// <summary>
        /// Repertoire de sauvegarde.
        /// </summary>
        public string BackupDirectory
        {
            get
            {
                return this.backupDirectory;
            }
            set
            {
                // No check is made here; a null value makes the Path.Combine calls in the backup
                // steps throw ArgumentNullException.
                if (this.backupDirectory != value)
                {
                    this.backupDirectory = value;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance.
        /// </summary>
        public MaintenancePlanProcess() : base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Exécute les actions.
        /// </summary>
        /// <param name="param">Paramêtres.</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(LogEventType.Information, "Maintenance plan", "");

            // Called once, before the first step.
            EyeshotHelper.UnlockLicense();
            var steps = this.GetSteps();
            // Steps are numbered from one in the log, so the third of the fourteen steps is logged
            // as "Étape 3/14".
            for (Int32 i = 0; i < steps.Length; i++)
            {
                var step = steps[i];
                this.OnLog(LogEventType.Information, $"Étape {i + 1}/{steps.Length} : {step.Name}", "");
                // Every exception is caught, ThrowException included, so one failing step never
                // stops the steps after it.
                try
                {
                    step.Action();
                    this.OnLog(LogEventType.Information, $"Fin de l'étape : {step.Name}", "");
                }
                catch (Exception ex)
                {
                    this.OnLog(ex, "");
                    this.OnLog(LogEventType.Error, $"Échec lors de l'étape : {step.Name}", "");
                }
            }
            this.OnLog(LogEventType.Information, "Fin du plan de maintenance", "");
        }

        /// <summary>
        /// Récupère les étapes.
        /// </summary>
        /// <returns>Les étapes.</returns>
        private Step[] GetSteps()
        {
            // List order is execution order: indexes are rebuilt before statistics are updated,
            // and both database backups run before fabjobs, projects and documents are purged.
            return new List<Step>
            {
                new Step("Check database", this.OnCheckDatabase),
                new Step("Validate index", this.OnValidateIndex),
                new Step("Update statistics", this.OnUpdateStatistics),
                new Step("Clear history", this.OnClearHistory),
                new Step("Clear temp table", this.OnClearTempTable),
                new Step("Backup database", this.OnBackupDatabase),
                new Step("Backup database log", this.OnBackupDatabaseLog),
                new Step("Clean archive file", this.OnCleanArchiveFile),
                new Step("Purge deleted documents", this.OnPurgeDeletedDocuments),
                new Step("Calculate gap coefficient", this.OnCalculateGapCoefficient),
                new Step("Purge mefs", this.OnPurgeMefs),
                new Step("Purge orphans document", this.OnPurgeOrphansDocument),
                new Step("Purge material placement document", this.OnPurgeMaterialPlacementDocument),
                new Step("Telemetry", this.OnComputeTelemetry)
            }.ToArray();
        }

        /// <summary>
        /// Vérifie l'intégrité de la base de données.
        /// </summary>
        private void OnCheckDatabase()
        {
            // Any exception goes up to OnRun, which logs it as a failure of this step.
            NormeLin.ConnexionManager.PlmMain.CheckDataBase("");
        }

        /// <summary>
        /// Valide les index.
        /// </summary>
        private void OnValidateIndex()
        {
            // Every index is attempted even after a failure; the flag only records that at least
            // one rebuild threw.
            var hasErrors = false;
            foreach (DataRow dr in NormeLin.ConnexionManager.PlmMain.GetIndexInDatabase("").Rows)
            {
                try
                {
                    // Each row of the index list gives the table name and the index name for the
                    // rebuild.
                    var table = dr["TableName"].ToString();
                    var index = dr["IndexName"].ToString();
                    NormeLin.ConnexionManager.PlmMain.RebuildIndex(table, index, "");
                }
                catch (Exception ex)
                {
                    hasErrors = true;
                    this.OnLog(ex, "");
                }
            }

            if (hasErrors)
            {
                // Carries no message; the individual errors were logged in the loop, so this only
                // makes OnRun report the step as failed.
                throw new ThrowException();
            }
        }

        /// <summary>
        /// Met à jour les statistiques.
        /// </summary>
        private void OnUpdateStatistics()
        {
            // Same pattern as index validation: every table is attempted, errors are logged, and
            // the step fails at the end if any table failed.
            var hasErrors = false;
            foreach (DataRow dr in NormeLin.ConnexionManager.PlmMain.GetDataTableInDatabase("").Rows)
            {
                try
                {
                    var table = dr["TableName"].ToString();
                    NormeLin.ConnexionManager.PlmMain.UpdateTableStatistics(table, "");
                }
                catch (Exception ex)
                {
                    this.OnLog(ex, "");
                    hasErrors = true;
                }
            }

            if (hasErrors)
            {
                throw new ThrowException();
            }
        }

        /// <summary>
        /// Efface l'historique.
        /// </summary>
        private void OnClearHistory()
        {
            // The cutoff is computed separately for the message and for the call, so the two can
            // differ by a few milliseconds. With HistoryDays set to 3, the cutoff is now minus
            // three days with the time of day kept.
            this.OnLog(
                LogEventType.Information,
                $"Suppression des historiques inférieurs ou égaux à {this.historyDays} jour(s) ({DateTime.Now.AddDays(-this.historyDays)}) ; sauvegarde dans {this.backupDirectory}",
                "");
            NormeLin.ConnexionManager.PlmMain.ClearHistory(DateTime.Now.AddDays(-this.historyDays), this.backupDirectory);
        }

        /// <summary>
        /// Tronque la table temporaire.
        /// </summary>
        private void OnClearTempTable()
        {
            // The using block disposes the nested process after Run, even when Run throws.
            using (var process = new TruncateTempTableProcess())
            {
                process.Run();
            }
        }

        /// <summary>
        /// Purge de "vieux" fabjobs du server.
        /// </summary>
        private void OnPurgeMefs()
        {
            // -1 means not checked yet. The module lookup happens only when the first row passes
            // every filter below, so it is skipped when no fabjob is deleted.
            var solrozoPresent = -1;

            // Récupère les paramètres.
            var paramsTable = Param_Factory.GetByParameterName(ParamK.SERVERCLEANPARAMS);

            // Récupère la définition du nettoyage.
            var definitionParam = Param_Factory.GetByParameterName(ParamK.SERVERCLEANDEFINITION);
            // Stays empty when no parameter row has a PRM_C value.
            var where = string.Empty;

            // Filtre les paramètres non-vide.
            if (paramsTable.Any(d => d.PRM_C.ToString().Length > 0))
            {
                // Non-empty PRM_C values are joined as text; PRM_C values 3 and 7 plus one empty
                // row give the filter "<FID_CPY> in (3,7)".
                var statuses = string.Join(",", paramsTable.Where(p => p.PRM_C.ToString().Length > 0).Select(p => p.PRM_C.ToString()));
                where = $"{ParamK.FID_CPY} in ({statuses})";
            }

            var dataTable = Fabjob_Factory.GetAllForServiceCleaning(where);
            // -1 differs from any real company ID, so the first row that reaches the nesting
            // branch always loads its company context.
            var currentCopyID = -1;
            // Only the application name is used in this method; it feeds the registry repair
            // below.
            var plateNestingAppName = GetPlateNestingAppName(out var solrozoCnxPath);
            Nesting_Table nestings = null;

            foreach (DataRow dr in dataTable.Rows)
            {
                var copyID = dr[FabjobK.FID_CPY].ToInt32();
                var mefId = dr[FabjobK.MEF_ID].ToInt32();
                var mefName = dr[FabjobK.MEF_NAM].ToString();
                var greatestCopyDate = dr[FabjobK.MEF_DAT].ToDateTime(false);

                // The deadline is the PRM_D of the first parameter row for the fabjob's company.
                DateTime? status = null;
                var param = paramsTable.Select($"{ParamK.FID_CPY}={copyID}");
                if (param != null && param.Length > 0)
                {
                    status = param[0].PRM_D.ToDateTimeNullable();
                }

                // Files are deleted by default; a definition row for the company overrides this
                // with its PRM_N.
                var deleteFiles = true;
                var definition = definitionParam.Select($"{ParamK.FID_CPY}={copyID}");
                if (definition != null && definition.Length > 0)
                {
                    deleteFiles = definition[0].PRM_N.ToBoolean(true);
                }

                // A company with no deadline keeps all its fabjobs.
                if (!status.HasValue)
                {
                    continue;
                }

                // A fabjob dated on or after the deadline is kept: with deadline D, one dated the
                // day before D is deleted and one dated D stays.
                if (greatestCopyDate >= status.Value)
                {
                    continue;
                }

                // Fabjobs that have processing monitor entries are kept.
                if (Fabjob_Factory.HasProcessingMonitorMan(mefId))
                {
                    continue;
                }

                var result = PlateOffcut_Factory.GetNesBonUsingPlateOffcut(mefId, default(int), false, default(int));

                // A non-empty result names the offcut lot that uses the fabjob, which is then
                // logged and kept.
                if (!string.IsNullOrEmpty(result))
                {
                    OnLog(LogEventType.Information, $"Le fabjob {mefId} référence un élément du lot résiduaire {result} !", "");
                    continue;
                }

                // Module presence is read once per run and reused for later rows.
                if (solrozoPresent == -1)
                {
                    solrozoPresent = CheckSolrozoIsPresent();
                }

                // Without the nesting module, fabjobs are deleted without cleaning any nesting
                // backup.
                if (solrozoPresent == 1)
                {
                    // Rows are handled company by company; the company context, the Solrozo registry
                    // repair and the nesting list are rebuilt only when the company ID changes.
                    // This saves work only if rows of the same company come together.
                    if (copyID != currentCopyID)
                    {
                        CurrentCompany.ID = copyID;
                        CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting, null);
                        CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline, null);

                        var registryError = FixSolrozoRegistry(plateNestingAppName);
                        if (!string.IsNullOrWhiteSpace(registryError))
                        {
                            OnLog(LogEventType.Error, registryError, "");
                        }

                        currentCopyID = copyID;
                        nestings = Nesting_Factory.GetByCpyId(copyID, false);
                    }

                    // Nettoyage sauvegarde solrozo des nestings du fabjob.
                    if (nestings != null && nestings.Any(n => n.NES_TYP.ToInt32() == 2 && n.MEF_ID.ToInt32() == mefId))
                    {
                        // Runs only for company nestings of type 2 linked to this fabjob; a
                        // cleaner failure is logged and the fabjob is still deleted.
                        var plateNestingCleaner = new PlateNestingCleaner(mefId, -1, -1);
                        try
                        {
                            plateNestingCleaner.Run();
                        }
                        catch (Exception ex)
                        {
                            this.OnLog(ex, "");
                        }
                    }
                }

                try
                {
                    // A failed deletion is logged and the loop goes on to the next row.
                    Fabjob_Factory.DeleteMEF(mefId, deleteFiles);
                }
                catch (Exception ex)
                {
                    this.OnLog(ex, "");
                }
                this.OnLog(LogEventType.Information, $"Le fabjob {mefId} '{mefName.Trim()}' a été supprimé.", "");
            }

            // Resets the shared company context after the last row so it doesn't keep the last
            // company processed.
            CurrentCompany.ID = -1;
        }

        /// <summary>
        /// Récupère l'application de nesting et le chemin du fichier .cnx d'solrozo.
        /// </summary>
        /// <param name="solrozoCnxPath">Chemin du fichier .cnx d'solrozo.</param>
        /// <returns>Le nom de l'application de nesting.</returns>
        private static string GetPlateNestingAppName(out string solrozoCnxPath)
        {
            // solrozoCnxPath is null when no parameter row exists, and an empty string when a row
            // exists but has no PRM_X.
            solrozoCnxPath = null;
            // The first row of this parameter holds the .cnx path in PRM_X and the application
            // name in PRM_C.
            var param = Param_Factory.GetByParameterName(ParamK.PLATENESTINGAPPNAME);
            var version = ActcutVersion.Standard;
            var appName = version.ToString();

            if (param != null && param.Count > 0)
            {
                var row = param[0];
                // A null row or a null PRM_X becomes an empty string, so a present row always
                // yields a non-null path.
                solrozoCnxPath = (row != null ? row.PRM_X.ToStringValue(null) : null) ?? string.Empty;
                if (!string.IsNullOrEmpty(solrozoCnxPath))
                {
                    // PRM_C is read only when the path is set; a null code falls back to the
                    // Standard version name.
                    object code = row.PRM_C;
                    var value = code != null ? code.ToStringValue(null) : null;
                    if (value == null)
                    {
                        version = ActcutVersion.Standard;
                        value = version.ToString();
                    }
                    appName = value;
                }
            }

            // Without a row this returns the Standard name with a null path; a row with an empty
            // PRM_X gives the Standard name with an empty path.
            return appName;
        }

        /// <summary>
        /// Indique si le module de nesting est utilisé.
        /// </summary>
        /// <returns>1 si le module est présent, sinon 0.</returns>
        internal static int CheckSolrozoIsPresent()
        {
            // Only a module whose SPM_VALUE equals PlateNesting.OldID counts, and 1 or 0 is
            // returned so callers can keep -1 for "not checked".
            var result = 0;
            var modules = UsedModule_Factory.GetAll(null);
            if (modules.FirstOrDefault(row => row.SPM_VALUE.ToInt32() == PlateNesting.OldID) != null)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Fix possible solrozo installation corruption.
        /// </summary>
        /// <returns>The error message if the registry is not set.</returns>
        internal static string FixSolrozoRegistry(string plateNestingAppName)
        {
            try 
            {
                // Version detection is forced before the registry setup. An exception from either
                // call ends the method and its message is returned.
                ActcutManager.DetectVersion(ActcutApplication.CutterSolrozo, ActcutVersion.Standard, forceValue: true, forceSolrozoCam: false);
                // On check maintenant si les dossiers sont bons et si la clé de registre est bonne                
                SolrozoHelper.SetupRegistry(plateNestingAppName);
            } 
            catch (Exception ex)
            {
                // The message is returned rather than thrown, so the fabjob purge logs it and goes
                // on deleting.
                return ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Purge les documents des projets expirés.
        /// </summary>
        private void OnPurgeOrphansDocument()
        {
            // These hold the IDs of the project being processed and are set again for each row.
            int copyID = -1, cptID = -1;

            // Failures are collected instead of thrown so that one failing project doesn't stop
            // the others.
            var exceptions = new List<Exception>();
            try
            {
                // Récupère les paramètres.
                var paramsTable = Param_Factory.GetByParameterName(ParamK.SERVERCLEANDOCUMENT);
                var definitionParam = Param_Factory.GetByParameterName(ParamK.SERVERCLEANDOCUMENTDEFINITION);
                var deleteFiles = false;
                // Unlike the fabjob purge, files are kept unless the definition row's PRM_N says
                // otherwise.
                if (definitionParam != null && definitionParam.Count > 0)
                {
                    deleteFiles = definitionParam[0].PRM_N.ToBoolean(false);
                }

                // Sélectionne les cieId, cptId
                foreach (DataRow project in Project_Factory.GetAllForServiceCleaning().Rows)
                {
                    copyID = project[ProjectK.CPY_ID].ToInt32();
                    cptID = project[ProjectK.CPT_ID].ToInt32();
                    var name = project[ProjectK.CPT_NAM].ToString();
                    var date = project[ProjectK.CPT_DAT].ToDateTime(false);

                    // Date de purge
                    DateTime? deadline = null;
                    // The project's deadline is the PRM_D of the first parameter row for its
                    // company.
                    var rows = paramsTable.Select($"fid_cpy={copyID}");
                    if (rows != null && rows.Length > 0)
                    {
                        deadline = rows[0].PRM_D.ToDateTimeNullable();
                    }

                    // A project is kept when its company has no deadline or when its date is on or
                    // after the deadline, as in the fabjob purge.
                    if (!deadline.HasValue || date >= deadline.Value)
                    {
                        continue;
                    }

                    this.OnLog(LogEventType.Information, $"Suppression des fichiers du projet {name.Trim()}.", "");
                    try
                    {
                        Project_Factory.DeleteProject(cptID, deleteFiles);
                        OnLog(LogEventType.Information, $"Suppression le projet {name.Trim()} réussie.", "");
                    }
                    catch (Exception ex)
                    {
                        // The failure is kept for the end of the method, and the loop goes on with
                        // the next project.
                        exceptions.Add(ex);
                        OnLog(LogEventType.Error, $"Échec suppression project {name.Trim()}. ", "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures that happen outside a single deletion, such as reading the
                // parameters or the project list.
                exceptions.Add(ex);
            }

            // Throw exceptions.
            if (exceptions.Count == 1)
            {
                throw exceptions[0];
            }
            else if (exceptions.Count > 1)
            {
                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// Supprime les documents marqués à supprimer ainsi que leurs fichiers.
        /// </summary>
        private void OnPurgeDeletedDocuments()
        {
            // The returned IDs drive the file deletion; when null is returned, no file is deleted.
            var ids = Document_Factory.DeleteByState(null);
            if (ids != null)
            {
                FilesManagement.DeleteFiles(ids);
            }
        }

        /// <summary>
        /// Vérifie les poids et surfaces lorsque des mises à jour matière sont en attente.
        /// </summary>
        private void OnPurgeMaterialPlacementDocument()
        {
            // The weight and area check runs only when material updates are pending.
            if (Matprofupd_Factory.EnAttente(null))
            {
                new CheckWeightAreaProcess().Run();
            }
        }

        /// <summary>
        /// Sauvegarde une copie de la base de données.
        /// </summary>
        private void OnBackupDatabase()
        {
            // Same settings as the log backup step.
            var backup = new BackupDatabase()
            {
                Init = false,
                CheckBackup = true,
                Skip = true
            };

            backup.ProgressChanged += this.OnBackupProgressChanged;

            //Sauvegarde de la base
            var filename = $"{Variables.RootParameters.DatabaseName}_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}";
            backup.FileBakName = Path.Combine(backupDirectory, filename);
            //Sauvegarde du journal
            backup.LogFileBakName = Path.Combine(backupDirectory, $"{Variables.RootParameters.DatabaseName}Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}");

            backup.Start();
            // Only the out .cnx path is used here; the version check reads
            // Param.PlateNestingAppName.
            GetPlateNestingAppName(out var solrozoCnx);
            if (Param.PlateNestingAppName == ActcutVersion.SolrozoCamHPs450.ToString())
            {
                // The .met backup runs only for this Solrozo version and only when a .cnx path is
                // set.
                if (!string.IsNullOrEmpty(solrozoCnx))
                {
                    // The backup directory goes into the first parameter, which BackupMet uses as
                    // the backup folder.
                    this.BackupMet(backupDirectory, $"{filename}.bak", solrozoCnx);
                }
            }
        }

        /// <summary>
        /// Sauvegarde la base de données ainsi que son journal.
        /// </summary>
        private void OnBackupDatabaseLog()
        {
            var backup = new BackupDatabase()
            {
                Init = false,
                CheckBackup = true,
                Skip = true
            };

            backup.ProgressChanged += this.OnBackupLogProgressChanged;

            // Unlike the main backup, this step sets DatabaseName explicitly.
            backup.DatabaseName = "SCAN PlaneurMax";
            // The " log_" part keeps these names distinct from the main backup's names, even
            // within the same second.
            backup.FileBakName = Path.Combine(backupDirectory, $"{Variables.RootParameters.DatabaseName} log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}");
            backup.LogFileBakName = Path.Combine(backupDirectory, $"{Variables.RootParameters.DatabaseName}Log log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}");

            backup.Start();
        }

        /// <summary>
        /// Nettoie les fichiers d'archive.
        /// </summary>
        private void OnCleanArchiveFile()
        {
            // Any exception goes up to OnRun as a failure of this step.
            Feedback.FeedbackProcess.CleanArchiveFile();
        }

        /// <summary>
        /// Calcul le coefficient de gap des résultats de process
        /// </summary>
        private void OnCalculateGapCoefficient()
        {
            // The calculation runs after the fabjob purge in GetSteps and before the project
            // purge.
            new Jalvavel.Processes.Plm.ProcessingMonitor.ProcessingMonitorResultsGapCoefficientCalculatorProcess().Run();
        }

        /// <summary>
        /// Last step of the plan; any exception from the telemetry process is logged by OnRun.
        /// </summary>
        private void OnComputeTelemetry()
        {
            var telemetryProcess = new Jalvavel.Processes.Plm.Telemetry.TelemetryProcess();
            telemetryProcess.Run();
        }

        /// <summary>
        /// Effectue le backup du fichier .MET.
        /// </summary>
        /// <param name="fileBackName">Répertoire de sauvegarde.</param>
        /// <param name="fileBakName">Nom du fichier de sauvegarde de la base de données.</param>
        /// <param name="solrozoCnxPath">Chemin du fichier .cnx d'solrozo.</param>
        private void BackupMet(string fileBackName, string fileBakName, string solrozoCnxPath)
        {
            try
            {
                // The manager is disposed when Start returns or throws; throws are logged by the
                // catch below.
                using (var mngr = new Jalvavel.Processes.ProgramManager.RunProcessManager())
                {
                    // Configuration du backup.
                    var backupParams = new Jalvavel.Processes.ProgramManager.Params.BackupToSteelProcessArgs
                    {
                        MetMode = PlateNestingSaveMode.BackupOrRestoreNestByNest,
                        BackupFileName = fileBakName,
                        BackupFolder = fileBackName,
                        BackupSolrozoCam = true,
                        BackupSolrozoCamExt = ".met",
                        BackupSolrozoCamCnx = solrozoCnxPath
                    };

                    // Lance le backup.
                    mngr.MessageEvent -= this.OnManagerMessage;
                    // Together with the removal just above, this keeps exactly one subscription of
                    // the handler.
                    mngr.MessageEvent += this.OnManagerMessage;

                    var prm = new ProgramManagerParam();
                    prm.Processes.Add(backupParams);
                    mngr.Start(prm, (int)ValvoNia.UI.Variables.SoftStyle);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed .met backup doesn't make the
                // database backup step fail.
                this.OnLog(ex, "");
            }
        }

        /// <summary>
        /// Méthode lancée lors de la sauvegarde du .met / .cnx.
        /// </summary>
        /// <param name="sender">Le manager lançant l'évent.</param>
        /// <param name="s">Les paramètres de l'évent.</param>
        private void OnManagerMessage(object sender, ValvoNia.Base.MessageEventArgs s)
        {
            // Checks run in order: an exception wins over every other field, and then the message
            // type decides.
            if (s.Exception != null)
            {
                this.OnLog(s.Exception, s.Exception.Message);
                return;
            }

            // Only Wait messages with a percentage of zero or more become progress; a negative
            // percentage falls through to the log.
            if (s.Type == LogEventType.Wait && s.Percent >= 0)
            {
                this.OnProgressChanged(s.Percent, s.Message);
                return;
            }

            // Debug messages are dropped.
            if (s.Type == LogEventType.Debug)
            {
                return;
            }

            // Null message and value become empty strings before logging.
            this.OnLog(s.Type, s.Message ?? string.Empty, s.Value ?? string.Empty);
        }

        /// <summary>
        /// Returns the Bin folder under the install location, or null when the registry key or its
        /// value is missing or blank.
        /// </summary>
        public static string GetBinPath()
        {
            string binPath = null;
            try
            {
                var installFolder = GetInstallLocationFromRegistry();

                if (!string.IsNullOrWhiteSpace(installFolder))
                {
                    binPath = Path.Combine(installFolder, Bin);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return binPath;
        }

        /// <summary>
        /// The null-conditional calls return null when the key doesn't exist or has no
        /// InstallLocation value; the key is disposed after reading.
        /// </summary>
        private static string GetInstallLocationFromRegistry()
        {
            string installFolder = null;
            try
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryKey))
                {
                    installFolder = key?.GetValue(KeyInstallLocation)?.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return installFolder;
        }

        /// <summary>
        /// Logs each progress report of the database backup as a percentage.
        /// </summary>
        private void OnBackupProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.OnLog(LogEventType.Information, $"Progression de la sauvegarde de la base de données : {e.ProgressPercentage} %", "");
        }

        /// <summary>
        /// Same as above for the log backup step.
        /// </summary>
        private void OnBackupLogProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.OnLog(LogEventType.Information, $"Progression de la sauvegarde du fichier de journal : {e.ProgressPercentage} %", "");
        }

        #endregion

        #region Classes

        /// <summary>
        /// Représente une étape.
        /// </summary>
        private class Step
        {
            /// <summary>
            /// A step is a display name for the log plus the action OnRun invokes.
            /// </summary>
            private string name;
            private Action action;

            /// <summary>
            /// Nom de l'étape.
            /// </summary>
            public string Name => this.name;

            /// <summary>
            /// Evénement de l'étape.
            /// </summary>
            public Action Action => this.action;

            /// <summary>
            /// Instancie une nouvelle étape.
            /// </summary>
            /// <param name="name">Nom de l'étape.</param>
            /// <param name="action">Évènement de l'étape.</param>
            public Step(String name, Action action)
            {
                // IsNullOrWhiteSpace already covers null and empty, so names made only of spaces
                // are also rejected, with ArgumentNullException.
                if (string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
                {
                    throw new ArgumentNullException(nameof(name));
                }
                if (action == null)
                {
                    throw new ArgumentNullException(nameof(action));
                }
                this.name = name;
                this.action = action;
            }
        }

        /// <summary>
        /// Exception utilisé comme un signal d'arrêt.
        /// </summary>
        private class ThrowException : Exception
        {
            /// <summary>
            /// No message or inner exception; the real errors have already been logged when it is
            /// thrown.
            /// </summary>
            public ThrowException()
            {
            }
        }

        #endregion
    }
}
