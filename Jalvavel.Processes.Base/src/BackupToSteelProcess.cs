/*
 * Builds a compressed backup archive of a database and, depending on the arguments, also sends
 * plate nesting data through an external application and uploads the archive to a customer FTP
 * account. OnRun drives the stages in a fixed order: an optional reduced copy of the database
 * (BackUpDataBase), a database backup file (CreateDatabaseBackupFile), the plate send
 * (SendPlatesMet), the archive (CreateCompressedBackupFile) and the upload (UploadToFtp). The same
 * args object is shared by every stage and is changed along the way (database name, file name,
 * plate mode), so later stages see what earlier ones set. The static path helpers derive the .bak,
 * archive and plates file paths from those args, and the stages rely on all of them resolving to
 * the same files. Between stages OnRun checks Cancel and throws OperationCanceledException.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.CustomerFtp;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools.SevenZip;
using ValvoNia.Base.WmaObjects;
using NormeLin.BackupLight;
using NormeLin.Base.BackupToSteel;
using NormeLin.Base.Company;
using NormeLin.Base.Document;
using Jalvavel.Processes.ProgramManager.Params;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Base
{
    // The server and transfer events are System.ComponentModel's, not the progress types of Jalvavel.Processes.
    using ProgressChangedEventArgs = System.ComponentModel.ProgressChangedEventArgs;
    using ProgressChangedEventHandler = System.ComponentModel.ProgressChangedEventHandler;

    /// <summary>
    /// The process takes BackupToSteelProcessArgs and is declared with object as its result type;
    /// OnRun works only through side effects on files, databases and the log.
    /// </summary>
    public class BackupToSteelProcess : ApplicationProcess<BackupToSteelProcessArgs, object>
    {
        /// <summary>
        /// Logged as the first step name by BackUpDataBase.
        /// </summary>
        private const string BackupStepName = "Sauvegarde de la base";
        private const string CompressionStepName = "Compression des donnees";
        private const string FtpStepName = "FTP Client";
        /// <summary>
        /// Extension given to the light backup file name in OnRun and passed as the last value to
        /// CopyDatabase.
        /// </summary>
        public const string backupExtension = "spbak";

        /// <summary>
        /// Category list passed as the third argument to each SevenZipWrapper.AddDirectory call on
        /// plate folders.
        /// </summary>
        private static readonly string[] metFolderCategories = { "nestingset", "nesting", "shropt", "shroptprologue", "sbd" };

        public override string Name
        {
            get { return "Exportation Acier"; }
        }

        public BackupToSteelProcess()
        {
            TradStatus = false;
        }

        /// <summary>
        /// Runs the whole export. Failures are logged and rethrown, so a failed stage stops every
        /// later one. The plmServer and plmDataBase locals are filled only in light mode and are
        /// used later to delete the temporary database.
        /// </summary>
        protected override void OnRun(RunParam<BackupToSteelProcessArgs, object> param)
        {
            string backupfilePath = null;
            PlmServer plmServer = null;
            PlmDataBase plmDataBase = null;

            // Send-only mode bypasses every other stage. It sends plates from the file at
            // BackupFolder/BackupFileName, the same path GetCompressedBackupFilePath returns, with
            // no project filter, and then returns without building or uploading anything.
            if (param.Args.BackupSolrozoCam && param.Args.MetMode == PlateNestingSaveMode.SendOnly)
            {
                try
                {
                    OnLog(WmaLogEvent.EVENT_PROCESS, "Envoi des plaques en metal sur SolrozoMet", "");
                    backupfilePath = Path.Combine(param.Args.BackupFolder, param.Args.BackupFileName);
                    SendPlatesMet(fichier: backupfilePath, adresse: param.Args.BackupSolrozoCamCnx, fileName: "Plaques depuis Wma.net",
                                        isBackupLightCopy: false, idPlateNestingList: null);
                    OnLog(WmaLogEvent.EVENT_PROCESS, "Fin de l'envoi des plaques en metal", "");
                }
                catch (Exception ex)
                {
                    OnLog(WmaLogEvent.EVENT_ERROR, "backupToSteel.ViewOnDevice", "");
                    OnLog(ex, "");
                    throw ex;
                }
                return;
            }

            // Light mode retargets the run to a database named "<root>_light", drops documents and
            // forces the spbak extension, so "export.zip" becomes "export.spbak". These args must
            // change before BackUpDataBase, which creates that database, and before the
            // File.Delete below, which must use the new file name.
            if (param.Args.BackupLight)
            {
                param.Args.DatabaseName = Variables.RootParameters.DatabaseName + "_light";
                param.Args.IncludeDocuments = false;
                param.Args.BackupFileName = Path.ChangeExtension(param.Args.BackupFileName, backupExtension);

                // The out values are kept only so the temporary database can be deleted after the
                // archive is built.
                BackUpDataBase(param, out plmServer, out plmDataBase);
            }

            // Removes any earlier archive at the target path before a new one is produced.
            // File.Delete does nothing when the file does not exist.
            File.Delete(GetCompressedBackupFilePath(param.Args));

            // The same cancellation check is repeated between stages; it reports cancellation and
            // then throws, which ends OnRun.
            if (Cancel)
            {
                OnCancelled("");
                throw new OperationCanceledException();
            }

            OnLog(WmaLogEvent.EVENT_PROCESS, "", "");       // Laisser la ligne vide sinon il y à des problèmes parfois d'affichage dans la fenetre de Synchro
            OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("GENERATION DE LA BASE")), "");

            //#### Sauvegarde de la base, copie dans un fichier à part
            try
            {
                // The backup file is written to BackupFolder/BakFile from the database named in
                // args, which in light mode is the "_light" copy. IncludeDocuments controls
                // whether file stream data is included.
                if (!param.Args.OnlyLocalDatabase)
                    CreateDatabaseBackupFile(GetBackupfilePath(param.Args), param.Args.IncludeDocuments, param.Args.DatabaseName);
            }
            catch (Exception ex)
            {
                OnLog(WmaLogEvent.EVENT_PROCESS, ex.Message, "");
                OnLog(ex, "");
                throw ex;
            }

            //#### Copie des plaques procédés pour envoi ultérieur éventuel
            if (Cancel)
            {
                OnCancelled("");
                throw new OperationCanceledException();
            }

            OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("RECUPERATION DES INFORMATIONS DE LA BASE")), "");

            // Plate nesting rows are read for NestingIdList even when OnlyLocalDatabase is set.
            // They feed both the project id set sent with the plates and the per-project folder
            // selection in the archive.
            DataTable plateNestingInfos = BackupToSteel_Factory.GetPlateNestingInfos(param.Args.NestingIdList);

            // Project export mode with no plate rows turns plate handling off for the rest of the
            // run. BackupSolrozoCamCnx is left as it is, so when a connection is set plates are
            // still sent below, with isBackupLightCopy true.
            if (param.Args.MetMode == PlateNestingSaveMode.OnExportProject)
            {
                if (plateNestingInfos.Rows.Count == 0)
                {
                    param.Args.MetMode = PlateNestingSaveMode.None;
                    param.Args.BackupSolrozoCam = false;
                    param.Args.BackupSolrozoCamExt = "";
                }
            }

            // Plates are also sent when only a connection is set. In that case isBackupLightCopy
            // becomes true, because BackupSolrozoCam is false.
            if (!param.Args.OnlyLocalDatabase && (param.Args.BackupSolrozoCam || param.Args.BackupSolrozoCamCnx != null))
            {
                if (Cancel)
                {
                    OnCancelled("");
                    throw new OperationCanceledException();
                }

                OnLog(WmaLogEvent.EVENT_PROCESS, "", "");       // Laisser la ligne vide sinon il y à des problèmes parfois d'affichage dans la fenetre de Synchro

                string txtLog;
                // Selects the log label from which of the send flag and connection string are set;
                // only the wording differs.
                if(param.Args.BackupSolrozoCam)
                {
                    if (string.IsNullOrEmpty(param.Args.BackupSolrozoCamCnx))
                        txtLog = Traduction.TradWord("FICHIER BACKUP") + " " + Traduction.TradWord("IE.metallerie.envoi");
                    else
                        txtLog = Traduction.TradWord("FICHIER BACKUP") + " " + Traduction.TradWord("Client.To.Apply");
                }
                else
                    txtLog = Traduction.TradWord("FICHIER BACKUP") + " " + Traduction.TradWord("IE.metallerie.envoi") + " " + Traduction.TradWord("Client.To.Apply");

                OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", txtLog), "");

                // Any failure while sending plates is logged and rethrown, which stops the run
                // before the archive is built.
                try
                {
                    // Collects the distinct prIDNestCol values from the plate rows, with 0 passed
                    // as the fallback to ToInt32. For example, rows 5, 5 and 8 give the set {5,
                    // 8}.
                    var NestingProjectIds = new HashSet<int>();
                    foreach (DataRow dr in plateNestingInfos.Rows)
                    {
                        int prId = ObjectExtensions.ToInt32(dr[BackupToSteel_Factory.prIDNestCol], 0);
                        if (!NestingProjectIds.Contains(prId))
                            NestingProjectIds.Add(prId);
                    }

                    // The target file comes from GetBackupfilePathSolrozoCam, so its name depends
                    // on MetMode and on the send and connection settings.
                    // CreateCompressedBackupFile later looks for the file this call produces.
                    SendPlatesMet(fichier: GetBackupfilePathSolrozoCam(param.Args),
                                    adresse: param.Args.BackupSolrozoCamCnx,
                                    fileName: "Plaques depuis Wma.net",
                                    isBackupLightCopy: !param.Args.BackupSolrozoCam,
                                    idPlateNestingList: NestingProjectIds);
                }
                catch (Exception ex)
                {
                    OnLog(WmaLogEvent.EVENT_PROCESS, ex.Message, "");
                    OnLog(ex, "");
                    throw ex;
                }

                if (Cancel)
                {
                    OnCancelled("");
                    throw new OperationCanceledException();
                }

                OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("GENERATION DE LA BASE")), "");
            }

            OnLog(WmaLogEvent.EVENT_PROCESS, "", "");       // Laisser la ligne vide sinon il y à des problèmes parfois d'affichage dans la fenetre de Synchro
            OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("COMPACTAGE")), "");
            //### COMPRESSION DES DONNEES DANS UN FICHIER .spbak
            try
            {
                // Skipped entirely in local-only mode: no archive is built and the intermediate
                // files are not touched.
                if (!param.Args.OnlyLocalDatabase)
                {
                    // The archive must be built after the plate send, because it packs the file
                    // that the send wrote into BackupFolder.
                    CreateCompressedBackupFile(param.Args, GetBackupfilePath(param.Args), plateNestingInfos);

                    // The raw .bak file is deleted once it is inside the archive, so only the
                    // archive remains in BackupFolder.
                    File.Delete(GetBackupfilePath(param.Args));

                    // On peut supprimer le fichier SolrozoMet qui a servi à la sauvegarde rapide car il a été ajouté dans le fichier spbak
                    if (param.Args.BackupSolrozoCam || param.Args.BackupSolrozoCamCnx != null)
                    {
                        // The way the intermediate nesting file is cleaned up must match the way
                        // CreateCompressedBackupFile picked it up. A steel export produces several
                        // "Envoi*" files, while the project and none modes produce a single
                        // "<BackupSolrozoCamExt>.SolrozoMet" file.
                        if (param.Args.MetMode == PlateNestingSaveMode.OnExportSteel)
                        {
                            // Same "Envoi*<ext>" pattern CreateCompressedBackupFile used to add
                            // these files; if the two patterns differ, files are left behind or
                            // missed.
                            string nameFilter = string.Format("{0}*{1}", "Envoi", param.Args.BackupSolrozoCamExt);
                            var files = Directory.GetFiles(param.Args.BackupFolder, nameFilter);
                            for (int i = 0; i < files.Length; i++)
                            {
                                var path = files[i];
                                File.Delete(path);
                            }
                        }
                        else if (param.Args.MetMode == PlateNestingSaveMode.OnExportProject || param.Args.MetMode == PlateNestingSaveMode.None)
                        {
                            File.Delete(Path.Combine(param.Args.BackupFolder, param.Args.BackupSolrozoCamExt + ".SolrozoMet")); // Règle de nommage <Code projet>.SolrozoMet
                        }
                    }
                }

                // Light mode cleanup. In local-only mode this branch only writes log lines.
                // Otherwise the temporary database is deleted through the server object created in
                // BackUpDataBase.
                if (param.Args.BackupLight)
                {
                    if (param.Args.OnlyLocalDatabase)
                    {
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Suppression de la base temporaire: " + param.Args.DatabaseName, "");
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Fin de la création des backups!", "");
                    }
                    else
                    {
                        OnLog(WmaLogEvent.EVENT_PROCESS, "suppression du contenu de la copie de la base", "");

                        // plmServer and plmDataBase were set by BackUpDataBase, which ran earlier
                        // in light mode and rethrows on failure, so they are set whenever this
                        // line runs.
                        plmServer.DeleteDataBase(plmDataBase, false);

                        OnLog(WmaLogEvent.EVENT_PROCESS, "suppression du contenu de la copie de la base CWMA ... OK.", "");

                        OnLog(WmaLogEvent.EVENT_PROCESS, "Base temporaire au format spbak: " + GetCompressedBackupFilePath(param.Args), "");
                    }
                }
            }
            catch (Exception ex)
            {
                OnLog(ex, "");
                throw ex;
            }

            OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("COMPACTAGE")), "");

            // UPLOAD FTP spbak
            if (param.Args.SentToFtp)
            {
                // Upload needs both SentToFtp and an archive, and no archive is built in
                // local-only mode.
                if (!param.Args.OnlyLocalDatabase)
                {
                    OnLog(WmaLogEvent.EVENT_PROCESS, "", "");       // Laisser la ligne vide sinon il y à des problèmes parfois d'affichage dans la fenetre de Synchro
                    OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("ENVOI AU SERVEUR")), "");

                    try
                    {
                        // Upload errors are logged as errors and rethrown, so they fail the
                        // process after the archive already exists on disk.
                        UploadToFtp(param.Args);
                    }
                    catch (Exception ex)
                    {
                        OnLog(WmaLogEvent.EVENT_ERROR, ex.Message, "");
                        throw ex;
                    }
                    OnLog(WmaLogEvent.EVENT_PROCESS, string.Format("{0}...", Traduction.TradWord("COMPACTAGE")), "");
                }
            }
        }

        /// <summary>
        /// Builds the reduced database used in light mode. It makes sure the empty template backup
        /// file is in the base folder, drops any database already using the target name, copies the
        /// root database into a new one and copies configuration, selected projects or fabjobs and
        /// feedback. It then removes graphics and unused contracts and writes an XML index. Both
        /// out values are assigned before any step that can fail after them; on failure the
        /// exception is rethrown.
        /// </summary>
        private void BackUpDataBase(RunParam<BackupToSteelProcessArgs, object> param, out PlmServer sqlServer, out PlmDataBase backupDB)
        {
            try
            {
                //########### Sauvegarde de la base
                OnLog(WmaLogEvent.EVENT_PROCESS, BackupStepName, "");
                // The inner braces only scope the locals of the backup steps.
                OnLog(WmaLogEvent.EVENT_PROCESS, "Création du fichier de sauvegarde", "");
                {
                    // The empty spbak template in the program's ini directory, when present,
                    // replaces the copy in the base folder. Copy errors are ignored when an older
                    // copy already in the base folder can be used as is; otherwise they are raised.
                    string sBakFile = Path.Combine(Param.sBaseFolder, Files.RootParameters.BakFile);
                    try
                    {
                        //copie du spbak vide dans le répertoire de base
                        string soureFile = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Param.sIniDirectory), Files.RootParameters.BakFile);
                        // A path containing "DEVELOPPEMENT" only produces an extra log line; the
                        // copy logic is the same.
                        if(soureFile.ToUpper().Contains("DEVELOPPEMENT"))
                        {
                            OnLog(WmaLogEvent.EVENT_PROCESS, "- FORCAGE FICHIER spbak - " + soureFile, "");
                        }
                        if (File.Exists(soureFile))
                        {
                            OnLog(WmaLogEvent.EVENT_PROCESS, "  -> fichier trouvé ! -> " + soureFile, "");
                            OnLog(WmaLogEvent.EVENT_PROCESS, "Copie du fichier spbak dans le répertoire ProgramData -> " + sBakFile, "");
                            // An existing copy is deleted before File.Copy, because File.Copy
                            // without overwrite throws when the target exists.
                            if (File.Exists(sBakFile))
                            {
                                File.Delete(sBakFile);
                                OnLog(WmaLogEvent.EVENT_PROCESS, "Suppression de l'ancien fichierdans le répertoire ProgramData -> " + sBakFile, "");
                            }
                            File.Copy(soureFile, sBakFile);
                            OnLog(WmaLogEvent.EVENT_PROCESS, "Utilisation du fichier de base : " + soureFile, "");
                        }
                        else
                        {
                            OnLog(WmaLogEvent.EVENT_PROCESS, "------> Pas de nouveau fichier spbak trouvé : " + soureFile, "");
                        }
                    }
                    catch
                    {
                        // Copy failures are swallowed only when a template copy from an earlier
                        // run already exists in the base folder.
                        if (!File.Exists(sBakFile))
                            throw;
                    }

                    sqlServer = new PlmServer(Variables.RootParameters.ServerName);
                    // A database left with the target name is dropped first; the second check then
                    // throws if it is still there, so the copy never runs against an existing
                    // database.
                    if (sqlServer.Connection.DataBaseExist(param.Args.DatabaseName))
                    {
                        OnLog(WmaLogEvent.EVENT_PROCESS, "La base: " + param.Args.DatabaseName + " est encore utilisée", "");
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Suppression de la base...", "");
                        sqlServer.DeleteDataBaseByName(param.Args.DatabaseName);
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Suppression de la base... OK", "");
                    }

                    if (sqlServer.Connection.DataBaseExist(param.Args.DatabaseName))
                        throw new Exception("La base: " + param.Args.DatabaseName + " est encore utilisée");

                    // Forwards server progress to the process under the "Backup" label.
                    sqlServer.ProgressChanged += (object sender, ProgressChangedEventArgs e) =>
                    {
                        OnProgressChanged(e.ProgressPercentage, "Backup", null);
                    };

                    bool missingRights = false;
                    // The source is the root database, not the "_light" target. Missing rights
                    // stop the run before anything is copied.
                    var sourceDB = new PlmDataBase(sqlServer, Variables.RootParameters.DatabaseName, out missingRights);
                    if (missingRights)
                    {
                        throw new Exception("veuillez séléctionner une base avec les droits sysadmin");
                    }

                    //###### 1) Copie de la base
                    OnLog(WmaLogEvent.EVENT_PROCESS, "Copie de la base...", "");
                    // Positional string array: root database name, template file, base folder,
                    // target database name, backup folder and extension. The order must match what
                    // CopyDatabase reads.
                    backupDB = sqlServer.CopyDatabase
                        (new[] { Variables.RootParameters.DatabaseName, sBakFile, Param.sBaseFolder, param.Args.DatabaseName, Param.BackupFolder, backupExtension }, true, true);

                    // Progress from the new database is reported under the "Copie" label.
                    backupDB.ProgressChanged += (object sender, ProgressChangedEventArgs e) =>
                    {
                        OnProgressChanged(e.ProgressPercentage, "Copie", null);
                    };

                    OnLog(WmaLogEvent.EVENT_PROCESS, "Copie de la base... OK", "");
                    OnLog(WmaLogEvent.EVENT_PROCESS, "Copie de la configuration", "");
                    // Copies configuration from the source into the new database before any
                    // project or fabjob data is copied.
                    backupDB.CopyBaseConf(sourceDB, true, OnLog);

                    //  Copie projects

                    if (param.Args.ProjectIdList.Count > 0)
                    {
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Copie projets", "");

                        // Project ids take precedence: when ProjectIdList is not empty,
                        // FabjobIdList is not used for copying, only for feedback below. Ids are
                        // passed as strings.
                        backupDB.CopyProjects(sourceDB, param.Args.ProjectIdList.Select(id => id.ToString()).ToList(), OnLog);
                    }

                    //  Copie fabjobs

                    else if (param.Args.FabjobIdList.Count > 0)
                    {
                        // The fabjob branch runs only when no project ids are given, and only that
                        // branch calls TryDeleteSubAss.
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Copie fabjobs", "");

                        backupDB.CopyFabJobs(sourceDB, param.Args.FabjobIdList.Select(id => id.ToString()).ToList(), OnLog);

                        backupDB.TryDeleteSubAss(sourceDB);
                    }

                    // Copie feedback

                    if (param.Args.Feedback)
                    {
                        // Feedback is always copied with FabjobIdList, whichever of the two
                        // branches above ran.
                        OnLog(WmaLogEvent.EVENT_PROCESS, "Copie feedback", "");

                        backupDB.CopyFeedback(sourceDB, param.Args.FabjobIdList.Select(id => id.ToString()).ToList(), OnLog);
                    }

                    //###### 2) Suppression du contenu de la 'part_graphics'
                    OnLog(WmaLogEvent.EVENT_PROCESS, "Nettoyage de la base", "");
                    // Cleanup runs after the copies, against the new database, with the source
                    // passed in.
                    OnLog(WmaLogEvent.EVENT_PROCESS, "Suppression du contenu de la table 'part_graphics'", "");
                    backupDB.DeletePART_GRAPHICS(sourceDB);

                    //###### 3) Suppression des contrats inutilisés
                    OnLog(WmaLogEvent.EVENT_PROCESS, "  - Suppression des contrats inutilisés ", "");
                    // After cleanup, progress is forced to 100 for the generation stage.
                    backupDB.DeleteUselessContract(sourceDB);
                    OnProgressChanged(100, "GENERATION DE LA BASE", null);

                    // These tables are read from the new database, so the XML index describes what
                    // the copy contains.
                    DataTable dtFabJob = backupDB.GetFabjob();
                    DataTable dtNesting = backupDB.GetNesting();
                    DataTable dtProject = backupDB.GetProject();

                    //###### 4) Création des xml
                    string xmlPath = Path.Combine(Param.sBaseFolder, Files.RootParameters.XmlDirectory);
                    // The index is written to the XmlDirectory path under the base folder.
                    CreateXmlPathToFile(xmlPath, dtFabJob, dtNesting, dtProject);
                }
            }
            catch (Exception ex)
            {
                OnLog(WmaLogEvent.EVENT_PROCESS, ex.Message, "");
                OnLog(ex, "");
                throw ex;
            }
        }

        /// <summary>
        /// Sauvegarde de la base dans un fichier
        /// </summary>
        /// <param name="dataFolder"></param>
        /// <param name="include_stock"></param>
        /// <param name="dataBaseName"></param>
        private void CreateDatabaseBackupFile(string dataFolder, bool include_stock = true, string dataBaseName = "")
        {
            // Writes a backup of dataBaseName to the file path given as dataFolder, which becomes
            // FileBakName. include_stock is mapped to IncludeFileStream. Progress runs from 0 to
            // 100 under one label.
            OnProgressChanged(0, Traduction.TradWord("BackUp.filestream.creation.status"), null);

            var backupdatabase = new NormeLin.BackupDatabase();

            #region Action de collecte

            // Highest percentage reported so far; the handler below only moves it forward.
            int percentValue = 0;

            // Reports only increasing values of at most 100. For example, events of 10, 5, 30 and
            // 120 report 10 and 30.
            ProgressChangedEventHandler backupdatabase_ProgressChanged = (object sender, ProgressChangedEventArgs e) =>
            {
                // Cancellation is passed to backupdatabase.Cancel and reported, but the handler
                // does not throw; stopping is left to the backup object.
                if (Cancel)
                {
                    backupdatabase.Cancel();
                    OnCancelled("");
                }

                if (e.ProgressPercentage > percentValue && e.ProgressPercentage <= 100)
                {
                    percentValue = e.ProgressPercentage;
                    OnProgressChanged(percentValue, Traduction.TradWord("BackUp.filestream.creation.status"), null);
                }
            };

            #endregion

            #region Execution de sauvegarde

            // CopyOnly is set before Start, together with the other options.
            backupdatabase.CopyOnly = true;

            #region Include file stream

            backupdatabase.IncludeFileStream = include_stock;

            #endregion

            backupdatabase.FileBakName = dataFolder;

            #region database name

            backupdatabase.DatabaseName = dataBaseName;
            #endregion

            // The handler is attached before Start and removed in the finally block, so it is
            // detached whether Start succeeds or throws.
            backupdatabase.ProgressChanged += backupdatabase_ProgressChanged;

            try
            {
                backupdatabase.Start();

                // Reached only when Start returns normally.
                OnProgressChanged(100, Traduction.TradWord("BackUp.filestream.creation.status"), null);
            }
            finally
            {
                backupdatabase.ProgressChanged -= backupdatabase_ProgressChanged;
            }

            #endregion
        }

        /// <summary>
        /// création d'un fichier xml contenant les dossiers et les noms de devis
        /// </summary>
        private void CreateXmlPathToFile(string xmlPath, DataTable dtFabJob, DataTable dtNesting, DataTable dtProject)
        {
            // Writes an XML index with Dossiers, Devis and Navigations sections. Errors are logged
            // and rethrown with throw;, which keeps the original stack trace.
            try
            {
                // Without a project table no file is written at all, even if the other tables have
                // rows.
                if (dtProject == null)
                    return;

                // Project rows are grouped by trimmed fbj_id, and each group becomes a FABJOB
                // element with that Id and one fbj_folder1 child per row. For example, rows with
                // fbj_id "7", "7" and "9" give FABJOB 7 with two children and FABJOB 9 with one.
                var navigationElements = dtProject.Rows.Cast<DataRow>().GroupBy(row => row[Files.FabJob.fbj_id].ToTrim())
                    .Select(fabJobRow =>
                                    new XElement("FABJOB",
                                                            new XAttribute("Id", fabJobRow.Key),
                                    fabJobRow.Select(row => new XElement(Files.FabJob.fbj_folder1.ToString(),
                                                                    row[Files.FabJob.fbj_folder1].ToTrim()))
                                    )
                    );

                // A null fabjob or nesting table gives an empty section rather than a missing one.
                var dossieElements = dtFabJob == null ? Enumerable.Empty<XElement>() : dtFabJob.Rows.Cast<DataRow>().Select(row => new XElement(Files.Project.prj_folder2.ToString(), row[Files.Project.prj_folder2].ToTrim()));

                var devisElements = dtNesting == null ? Enumerable.Empty<XElement>() : dtNesting.Rows.Cast<DataRow>().Select(row => new XElement(Files.Nesting.nst_name.ToString(), row[Files.Nesting.nst_name].ToTrim()));

                var xml = new XDocument(new XElement("Backup",
                                                     new XElement("Dossiers", dossieElements),
                                                     new XElement("Devis", devisElements),
                                                     new XElement("Navigations", navigationElements)));
                // Saving replaces any earlier file at xmlPath.
                xml.Save(xmlPath);

                OnLog(WmaLogEvent.EVENT_PROCESS, "Création du fichier Xml : " + xmlPath, "");
            }
            catch (Exception ex)
            {
                OnLog(WmaLogEvent.EVENT_ERROR, "Erreur creation fichier Xml/ " + ex.Message, "");

                throw;
            }
        }

        /// <summary>
        /// Filters files from the base folder root when they are added to the archive. Outside
        /// light mode every file is kept. In light mode files with the extension .DAT, .CNF, .MYD
        /// or .MYI, compared in upper case, are left out; for example "data.myd" becomes ".MYD" and
        /// is excluded.
        /// </summary>
        private bool CheckIncludeSpecificFile(FileInfo fileInfo, bool isBackupLightCopy)
        {
            if (!isBackupLightCopy)
            {
                return true;
            }

            if (fileInfo.Extension.ToUpper() == ".DAT")
            {
                return false;
            }
            if (fileInfo.Extension.ToUpper() == ".CNF")
            {
                return false;
            }
            if (fileInfo.Extension.ToUpper() == ".MYD")
            {
                return false;
            }
            if (fileInfo.Extension.ToUpper() == ".MYI")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Crée le fichier xml listant les fichiers du dossier de base ajoutés à la sauvegarde.
        /// </summary>
        /// <param name="baseFolder"></param>
        /// <param name="lightbackupFolder"></param>
        /// <param name="excludeHashSet"></param>
        private void CopyBaseFolderLightModeXmlFilter(string baseFolder, string lightbackupFolder, HashSet<string> excludeHashSet)
        {
            // Writes an XML list of base folder files, with paths relative to baseFolder. The
            // second parameter is the output XML file path, not a folder.
            XDocument xmlDocument;

            var rootDir = new DirectoryInfo(baseFolder);

            // The scan is recursive, so files in every subfolder of the base folder are
            // candidates.
            var allFiles = rootDir.GetFiles("*", SearchOption.AllDirectories).ToList();

            // The second scan adds only ".md" files not already collected, so each file appears
            // once in allFiles and in the XML.
            allFiles.AddRange(rootDir.GetFiles("*.md", SearchOption.AllDirectories).Where(md => !allFiles.Any(f => f.FullName == md.FullName)).ToList());

            var zippedFiles = new List<FileInfo>();

            // For each entry returned by AddDirectory, only the first scanned file whose full path
            // ends with it, ignoring case, is listed; entries with no match are skipped.
            foreach (var zippedDirectoryFullName in excludeHashSet)
            {
                var dirInfo = allFiles.FirstOrDefault(f => f.FullName.EndsWith(zippedDirectoryFullName, StringComparison.OrdinalIgnoreCase));
                if (dirInfo != null)
                {
                    zippedFiles.Add(dirInfo);
                }
            }

            // An empty set lists every scanned file. This happens in the branches that never fill
            // the set, such as the per-company fallback.
            if (excludeHashSet.Count == 0)
            {
                zippedFiles = allFiles;
            }

            // Path is the full name with the root prefix and leading separators removed; for
            // example, root "C:\Base" and file "C:\Base\met\1\a.txt" give "met\1\a.txt". The times
            // use the round-trip "o" format.
            xmlDocument = new XDocument
            (
                new XElement("Base",
                        from f in zippedFiles
                        select
                            new XElement("file",
                                new XAttribute("Path", f.FullName.Substring(rootDir.FullName.Length)
                                                                    .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)),
                                new XAttribute("CreationTimeUtc", f.CreationTimeUtc.ToString("o")),
                                new XAttribute("LastWriteTimeUtc", f.LastWriteTimeUtc.ToString("o"))
                            )
                )
            );
            // Overwrites any existing file at that path.
            xmlDocument.Save(lightbackupFolder);
        }

        /// <summary>
        /// Adds each company's plate parameter folder to the archive, one CopyBaseFolder call per
        /// CPY_ID.
        /// </summary>
        private void CopyBaseFolder(SevenZipWrapper sevenZipWrapper)
        {
            var companyDataTable = Company_Factory.GetAll(null);
            if (companyDataTable.Count > 0)
                foreach (var comp in companyDataTable)
                {
                    string compId = comp.CPY_ID.ToString();
                    CopyBaseFolder(compId, sevenZipWrapper);
                }
        }

        private void CopyBaseFolder(string compId, SevenZipWrapper sevenZipWrapper)
        {
            // Looks in <base>/<MetFolderName>/<company id>; companies without that folder, or
            // without a "param" subfolder, add nothing.
            var metDi = new DirectoryInfo(Path.Combine(Path.Combine(Param.sBaseFolder, Variables.MetFolderName), compId));
            if (metDi.Exists)
            {
                string sourceFileName = Path.Combine(metDi.FullName, "param");
                if (Directory.Exists(sourceFileName))
                {
                    // Archive path of the form "<Met.id>/<MetFolderName><sep><compId><sep>", with
                    // "param" appended on the next line; for compId 3 the folder lands under
                    // ".../3/param".
                    string targetFileName = $"{Files.RootParameters.BradavanObjects.Met.id}/{Variables.MetFolderName}{FilesManagement.directorySeparator}{compId}{FilesManagement.directorySeparator}";

                    sevenZipWrapper.AddDirectory(sourceFileName, targetFileName + "param", metFolderCategories);
                }
            }
        }

        private void CreateCompressedBackupFile(BackupToSteelProcessArgs args, string filePath, DataTable plateNestingInfos)
        {
            // Assembles the archive from several sources in this order: the database backup,
            // documents, plate files, base folder subfolders, the filter XML, base folder root
            // files and a copy of the configuration file. It is written by CompressFileDictionary
            // to GetCompressedBackupFilePath. configTempDir records the temporary folder so the
            // finally block can remove it.
            OnProgressChanged(-1, Traduction.TradWord("COMPACTAGE"), null);
            string configTempDir = null;

            try
            {
                using (var sevenZipWrapper = new SevenZipWrapper())
                {
                    // These three handlers throw OperationCanceledException from inside the
                    // compressor's callbacks when Cancel is set, which ends compression and leaves
                    // this method through the finally block.
                    sevenZipWrapper.Compressing += (s, e) =>
                    {
                        if (Cancel)
                        {
                            OnCancelled("");
                            throw new OperationCanceledException();
                        }
                        OnProgressChanged(e.PercentDone, "", null);
                    };

                    sevenZipWrapper.FileCompressionStarted += (s, e) =>
                    {
                        if (Cancel)
                        {
                            OnCancelled("");
                            throw new OperationCanceledException();
                        }
                        OnProgressChanged(e.PercentDone, e.FileName, null);
                    };

                    // Forces 100 once compression reports it has finished.
                    sevenZipWrapper.CompressionFinished += (s, e) =>
                    {
                        if (Cancel)
                        {
                            OnCancelled("");
                            throw new OperationCanceledException();
                        }

                        OnProgressChanged(100, "", null);
                    };

                    //1) Base
                    sevenZipWrapper.AddFile(filePath, string.Empty);

                    //2) Documents
                    if (args.IncludeDocuments)
                    {
                        // Documents are added only when IncludeDocuments is set, which light mode
                        // clears. The warning about file stream state is logged, and the documents
                        // are still attempted.
                        Document_Table plmDocument = Document_Factory.GetAll(false);

                        if (!FilesManagement.FilestreamMigrated ||
                                (FilesManagement.FilestreamMigrated && !FilesManagement.IsReady))
                            OnLog(WmaLogEvent.EVENT_WARNING, Traduction.TradWord(FilesManagement.WarningMessage), "");

                        if (plmDocument != null)
                            foreach (var doc in plmDocument)
                            {
                                // The GUID is parsed from the value's string form; new Guid throws
                                // FormatException on text that is not a GUID.
                                var DOC_GUID = new Guid(doc.DOC_GUID.ToString());
                                // A missing file only logs a warning, so the archive is still
                                // built without that document.
                                if (FilesManagement.FileExists(DOC_GUID))
                                {
                                    sevenZipWrapper.AddFile(FilesManagement.GetPathFile(DOC_GUID), Files.RootParameters.BradavanObjects.Document.id);
                                }
                                else
                                {
                                    OnLog(WmaLogEvent.EVENT_WARNING, $"Le Fichier associé au document avec le guid {DOC_GUID} n'a pas été trouvé!", "");
                                }
                            }
                    }

                    //3) SolrozoMet
                    if (args.BackupSolrozoCam || args.BackupSolrozoCamCnx != null)
                    {
                        // Steel export mode adds every "Envoi*<ext>" file from BackupFolder at the
                        // archive root. OnRun later deletes files with the same pattern.
                        if (args.MetMode == PlateNestingSaveMode.OnExportSteel)
                        {
                            string pattern = string.Format("{0}*{1}", "Envoi", args.BackupSolrozoCamExt);
                            // Despite its name, this holds the matching file paths, not a folder.
                            var almametSaveFolder = Directory.GetFiles(args.BackupFolder, pattern);
                            for (int i = 0; i < almametSaveFolder.Length; i++)
                            {
                                var filename = almametSaveFolder[i];

                                sevenZipWrapper.AddFile(filename, string.Empty);
                            }
                        }
                        else if (args.MetMode == PlateNestingSaveMode.OnExportProject || args.MetMode == PlateNestingSaveMode.None)
                        {
                            // The "Envoi" file is renamed to the "<BackupSolrozoCamExt>.SolrozoMet" form
                            // before it is archived. If it is absent, a file already in that form
                            // is used. If neither exists, nothing is added.
                            string almametSaveFile = Path.Combine(args.BackupFolder, "Envoi" + args.BackupSolrozoCamExt + ".SolrozoMet");
                            if (File.Exists(almametSaveFile))
                            {
                                // The target name is the one OnRun deletes after archiving.
                                string almametZipFile = Path.Combine(args.BackupFolder, args.BackupSolrozoCamExt + ".SolrozoMet"); // Règle de nommage <prj-folder2>.SolrozoMet

                                // File.Move throws if the target already exists, so an old
                                // "<ext>.SolrozoMet" left in the folder is removed first.
                                if (File.Exists(almametZipFile))
                                    File.Delete(almametZipFile);
                                File.Move(almametSaveFile, almametZipFile);

                                sevenZipWrapper.AddFile(almametZipFile, string.Empty);
                            }
                            else
                            {
                                almametSaveFile = Path.Combine(args.BackupFolder, args.BackupSolrozoCamExt + ".SolrozoMet");

                                if (File.Exists(almametSaveFile))
                                {
                                    sevenZipWrapper.AddFile(almametSaveFile, string.Empty);
                                }
                            }
                        }
                    }

                    //4) MetFolder ( if it exist on Backup location )
                    var filters = new HashSet<string>();

                    // The base folder scan is skipped when sBaseFolder is empty, and so are the
                    // filter XML and the root files below.
                    if (Param.sBaseFolder != string.Empty)
                    {
                        var di = new DirectoryInfo(Param.sBaseFolder);
                        if (di != null)
                        {
                            var bases = di.GetDirectories();
                            for (int i = 0; i < bases.Length;  i++)
                            {
                                var subDir = bases[i];
                                // "Doc" is compared case-sensitively and skipped in light mode.
                                // Only its top-level files are added, under "Doc/".
                                if (subDir.Name == "Doc")
                                {
                                    if (!args.BackupLight)
                                    {
                                        var files = subDir.GetFiles("*");
                                        for (int f = 0; f < files.Length; f++)
                                        {
                                            var file = files[f];
                                            sevenZipWrapper.AddFile(file.FullName, "Doc/");
                                        }
                                    }
                                }
                                else if (subDir.Name.ToUpper() == "Software".ToUpper())
                                {
                                    // Only top-level files of Software are added, under
                                    // "Software/"; its subfolders are not.
                                    var files = subDir.GetFiles("*");
                                    for (int f = 0; f < files.Length; f++)
                                    {
                                        var file = files[f];
                                        sevenZipWrapper.AddFile(file.FullName, "Software/");
                                    }
                                }
                                else if (subDir.Name.ToUpper() == "Compta".ToUpper())
                                {
                                    // Compta is added as a whole directory, with no category list.
                                    var dir = new DirectoryInfo(Path.Combine(Param.sBaseFolder, subDir.Name));
                                    if (dir != null)
                                    {
                                        sevenZipWrapper.AddDirectory(dir.FullName, "Compta/", null);
                                    }
                                }
                                else if (subDir.Name.ToUpper() == Variables.MetFolderName.ToUpper())
                                {
                                    // Steel export mode adds the whole plate folder. filters is
                                    // replaced by the values AddDirectory returns, and they decide
                                    // what MetFilter.xml lists.
                                    if (args.MetMode == PlateNestingSaveMode.OnExportSteel)
                                    {
                                        var metDirInfo = new DirectoryInfo(Path.Combine(Param.sBaseFolder, Variables.MetFolderName));
                                        if (metDirInfo != null)
                                        {
                                            filters = sevenZipWrapper.AddDirectory(metDirInfo.FullName, $"{Files.RootParameters.BradavanObjects.Met.id}{metDirInfo.Name}", metFolderCategories).ToHashSet();
                                        }
                                    }
                                    else if (args.MetMode == PlateNestingSaveMode.OnExportProject && plateNestingInfos != null && plateNestingInfos.Rows.Count > 0)
                                    {
                                        // Project mode groups the plate rows by prj_id, with 0
                                        // passed as the fallback, and archives only data linked to
                                        // those rows from <base>/<MetFolderName>/<project id>.
                                        // Projects without that folder are skipped.
                                        foreach (var plateNestingInfosByProject in plateNestingInfos.AsEnumerable().GroupBy(dr => ObjectExtensions.ToInt32(dr[Files.Nesting.prj_id], 0)))
                                        {
                                            var projectId = plateNestingInfosByProject.Key;
                                            var prjIdStr = projectId.ToString();
                                            var projectDirInfo = new DirectoryInfo(Path.Combine(Path.Combine(Param.sBaseFolder, Variables.MetFolderName), prjIdStr));
                                            if (!projectDirInfo.Exists)
                                                continue;

                                            // Archive prefix for this project; for project 12 it
                                            // has the form "<Met.id><MetFolderName><sep>12<sep>".
                                            var prefix = $"{Files.RootParameters.BradavanObjects.Met.id}{Variables.MetFolderName}{FilesManagement.directorySeparator}{prjIdStr}{FilesManagement.directorySeparator}";

                                            //..\met\<projid>\comb\ : all files
                                            var combinationPath = Path.Combine(projectDirInfo.FullName, "comb");
                                            // The "comb" folder is added whole when it exists.
                                            if (Directory.Exists(combinationPath))
                                            {
                                                sevenZipWrapper.AddDirectory(combinationPath, prefix + "comb", metFolderCategories);
                                            }

                                            // For each distinct fabjob id, the fbj/<id>, ass/<id>
                                            // and proc/<id> folders are added when they exist.
                                            // Only the ass and proc results are added to filters.
                                            foreach (var fabJobId in plateNestingInfosByProject.Select(dr => dr[Files.FabJob.fbj_id].ToString()).Distinct())
                                            {
                                                var path = Path.Combine(projectDirInfo.FullName, "fbj", fabJobId);
                                                if (Directory.Exists(path))
                                                {
                                                    sevenZipWrapper.AddDirectory(path, Path.Combine(prefix, "fbj", fabJobId), metFolderCategories);
                                                }

                                                path = Path.Combine(projectDirInfo.FullName, "ass", fabJobId);
                                                if (Directory.Exists(path))
                                                {
                                                    foreach (var excluded in sevenZipWrapper.AddDirectory(path, Path.Combine(prefix, "ass", fabJobId), metFolderCategories))
                                                    {
                                                        filters.Add(excluded);
                                                    }
                                                }

                                                path = Path.Combine(projectDirInfo.FullName, "proc", fabJobId);
                                                if (Directory.Exists(path))
                                                {
                                                    foreach (var excluded in sevenZipWrapper.AddDirectory(path, Path.Combine(prefix, "proc", fabJobId), metFolderCategories))
                                                    {
                                                        filters.Add(excluded);
                                                    }
                                                }
                                            }

                                            // Assembly files are searched in the project's "fbj"
                                            // and "ass" directories, each one when it exists.
                                            foreach (var assemblyId in plateNestingInfosByProject.Select(dr => dr[Files.Nesting.ass_id].ToString()).Distinct())
                                            {
                                                // Assembly files are matched by name prefix: the
                                                // pattern "<ass_id>*" picks every file whose name
                                                // starts with the id.
                                                var path = Path.Combine(projectDirInfo.FullName, "fbj");
                                                if (Directory.Exists(path))
                                                {
                                                    foreach (var file in Directory.GetFiles(path, assemblyId + "*"))
                                                        sevenZipWrapper.AddFile(file, prefix + "fbj");
                                                }

                                                path = Path.Combine(projectDirInfo.FullName, "ass");
                                                if (Directory.Exists(path))
                                                {
                                                    foreach (var file in Directory.GetFiles(path, assemblyId + "*"))
                                                        sevenZipWrapper.AddFile(file, prefix + "ass");
                                                }
                                            }

                                            // For each distinct nesting id, files named
                                            // "<id>.<anything>" in proc, shropt, shroptprologue
                                            // and sbd are added; for id 7 the pattern is "7.*",
                                            // which matches "7.nc" and not "70.nc".
                                            foreach (var nestingId in plateNestingInfosByProject.Select(dr => ObjectExtensions.ToInt32(dr[Files.Nesting.nest_id], 0)).Distinct())
                                            {
                                                foreach (var folderName in new[] { "proc", "shropt", "shroptprologue", "sbd" })
                                                {
                                                    var path = Path.Combine(projectDirInfo.FullName, folderName);
                                                    if (Directory.Exists(path))
                                                    {
                                                        foreach (var file in Directory.GetFiles(path, nestingId.ToString() + ".*"))
                                                            sevenZipWrapper.AddFile(file, prefix + folderName);
                                                    }
                                                }
                                            }

                                            // Only rows with a non-blank sbd_file contribute their
                                            // sbd_name. Files in shroptprologue starting with that
                                            // name and having an extension are added.
                                            foreach (var sbdName in plateNestingInfosByProject.Where(dr => !string.IsNullOrWhiteSpace(ObjectExtensions.ToStringValue(dr[Files.Nesting.sbd_file], null)))
                                                                                              .Select(dr => dr[Files.Nesting.sbd_name].ToString()).Distinct())
                                            {
                                                var path = Path.Combine(projectDirInfo.FullName, "shroptprologue");
                                                if (Directory.Exists(path))
                                                {
                                                    foreach (var file in Directory.GetFiles(path, sbdName + "*.*"))
                                                        sevenZipWrapper.AddFile(file, prefix + "shroptprologue");
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other case, including None mode and project mode
                                        // with no rows, falls back to the per-company parameter
                                        // folders.
                                        CopyBaseFolder(sevenZipWrapper);
                                    }
                                }
                            }

                            // MetFilter.xml is written before the root files are listed just
                            // below, so the new XML is picked up and archived with them.
                            if (args.MetMode != PlateNestingSaveMode.None)
                            {
                                CopyBaseFolderLightModeXmlFilter(Param.sBaseFolder, Path.Combine(Param.sBaseFolder, "MetFilter.xml"), filters);
                                OnLog(WmaLogEvent.EVENT_PROCESS, $"Création fichier Xml dans Base : {Path.Combine(Param.sBaseFolder, "MetFilter.xml")}", "");
                            }

                            // Root files of the base folder (not subfolders) go under the
                            // Document.id folder, except the rescue config file and the files
                            // CheckIncludeSpecificFile excludes in light mode.
                            var baseFiles = di.GetFiles();
                            for (int f = 0; f < baseFiles.Length; f++)
                            {
                                var file = baseFiles[f];
                                if (file.Name != FilesManagement.KnownFileCommon.RescueConfigFile)
                                {
                                    if (CheckIncludeSpecificFile(file, args.BackupLight))
                                    {
                                        sevenZipWrapper.AddFile(file.FullName, Files.RootParameters.BradavanObjects.Document.id);
                                    }
                                }
                            }
                        }
                    }

                    // The archive gets a copy of the configuration file made in a fresh GUID-named
                    // temp folder, not the original. A missing file is skipped without a warning.
                    if (args.PlmConfigFilePath != null)
                    {
                        if (File.Exists(args.PlmConfigFilePath))
                        {
                            //################### On archive les fichier de sauvegarde dans un répertoire temporaire
                            string tempPath = Path.GetTempPath();
                            Guid guid = Guid.NewGuid();
                            string dirTemp = Path.Combine(tempPath, guid.ToString());
                            Directory.CreateDirectory(dirTemp);
                            configTempDir = dirTemp;

                            //sauvegarde du fichier config dans un répertoire temp.
                            string sBakFile = Path.Combine(dirTemp, Path.GetFileName(args.PlmConfigFilePath));
                            File.Copy(args.PlmConfigFilePath, sBakFile);

                            //###### On inclue le fichier de conf dans le fichier de sauvegarde destination
                            sevenZipWrapper.AddFile(sBakFile, string.Empty);
                        }
                    }

                    // Writes the archive to BackupFolder/BackupFileName; OnRun deleted any
                    // previous file at that path before this stage.
                    sevenZipWrapper.CompressFileDictionary(GetCompressedBackupFilePath(args));
                    OnProgressChanged(100, Traduction.TradWord("COMPACTAGE"), null);
                }
            }
            finally
            {
                // The temp folder is removed even when compression fails or is cancelled, and
                // progress is set to 100 in every case.
                if (configTempDir != null && Directory.Exists(configTempDir))
                    Directory.Delete(configTempDir, true);
                OnProgressChanged(100, Traduction.TradWord("COMPACTAGE"), null);
            }
        }

        /// <summary>
        /// Uploads the archive only if it exists on disk; otherwise nothing is sent and no error is
        /// logged.
        /// </summary>
        private void UploadToFtp(BackupToSteelProcessArgs args)
        {
            OnProgressChanged(-1, Traduction.TradWord("Grand.Transfert.io.transfer"), null);

            var fileInfo = new System.IO.FileInfo(GetCompressedBackupFilePath(args));
            if (fileInfo.Exists)
            {
                var customerFtp = new CustomerFtpManager(args.GetCustomerName());
                // The loop runs at most once, because every path ends in break. The off mode
                // leaves the loop before anything is uploaded.
                while (true)
                {
                    // A failed load logs its message and skips the upload.
                    if (customerFtp.Load(out string errorMessage, out CustomerFtpFile[] customerFtpFiles) == false)
                    {
                        OnLog(WmaLogEvent.EVENT_ERROR, errorMessage, "");
                        break;
                    }

                    // Test mode is logged and the upload still goes ahead; only the off mode stops
                    // it.
                    switch (customerFtp.Mode)
                    {
                        case InternetMode.NotInternet:
                            OnLog(WmaLogEvent.EVENT_PROCESS, "  → Uploading-Mode OFF", "");
                            break;
                        case InternetMode.Test:
                            OnLog(WmaLogEvent.EVENT_PROCESS, "  → Uploading-Mode TEST", "");
                            break;
                        default: break;
                    }

                    if (customerFtp.Mode == InternetMode.NotInternet)
                        break;

                    // One handler and one cancellation token are shared by both uploads below.
                    ProgressChangedEventHandler cl_transferFtp_ProgressChanged = (s, e) =>
                    {
                        OnProgressChanged(e.ProgressPercentage, Traduction.TradWord("Upload.To.Server.ff.io.transfer"), null);
                    };

                    ProcessCustomerFtpCancelationToken customerFtpCancelationToken = new ProcessCustomerFtpCancelationToken(this);

                    customerFtp.UploadFile(fileInfo, cl_transferFtp_ProgressChanged, customerFtpCancelationToken);

                    //#########################################################################################################
                    if (args.BackupLight)
                    {
                        // In light mode a "light.spbak" file in the base folder, if present, is
                        // also uploaded.
                        var lightBackupFile = Path.Combine(Param.sBaseFolder, "light.spbak");

                        if (File.Exists(lightBackupFile))
                        {
                            // The light file is moved next to the archive with the extension
                            // "light"; for example "C:\out\export.spbak" gives
                            // "C:\out\export.light". Any old file there is deleted first, because
                            // File.Move throws when the target exists.
                            var saveLight = Path.ChangeExtension(fileInfo.FullName, "light");
                            if (File.Exists(saveLight)) //on supprime l'ancienne. Permet de voir à coup sur si la nouvelle était mise à jour ou pas
                            {
                                File.Delete(saveLight);
                            }

                            File.Move(lightBackupFile, saveLight);

                            var fileInfoLight = new System.IO.FileInfo(saveLight);

                            customerFtp.UploadFile(fileInfoLight, cl_transferFtp_ProgressChanged, customerFtpCancelationToken);
                        }
                    }
                    //#########################################################################################################

                    break;
                }

                OnProgressChanged(100, Traduction.TradWord("Grand.Transfert.io.transfer"), null);
            }
        }

        /// <summary>
        /// Sends plate data through the external application. adresse is decoded by
        /// DecryptAndUncompress and passed as the first argument to Backup, together with the
        /// target file, display name, light flag and optional project id set.
        /// </summary>
        private void SendPlatesMet(string fichier, string adresse, string fileName,
                                    bool isBackupLightCopy, HashSet<int> idPlateNestingList)
        {
            OnProgressChanged(0, Traduction.TradWord("ENVOI.metallerie"), null);

            using (var agiApp = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null, null)))
            {
                string nomFichier = ValvoNia.Single.Tools.DecryptAndUncompress(adresse);

                // The error handler is attached only for the duration of the Backup call.
                agiApp.Error += agiApp_Error;

                // A false result is logged as an error and not thrown, so OnRun goes on even when
                // the send fails.
                if (agiApp == null || !agiApp.Obj.Backup(nomFichier, fichier, fileName, isBackupLightCopy, idPlateNestingList))
                {
                    string txtLog = string.Format("{0}: {1}", Traduction.TradWord("ENVOI.metallerie"), Traduction.TradWord("Demarrage.Erreur"));
                    OnLog(WmaLogEvent.EVENT_ERROR, txtLog, "");
                }

                agiApp.Error -= agiApp_Error;
            }

            OnProgressChanged(100, Traduction.TradWord("ENVOI.metallerie"), null);
        }

        /// <summary>
        /// Error messages from the external application are logged as warnings and also written to
        /// the console.
        /// </summary>
        private void agiApp_Error(string message)
        {
            OnLog(WmaLogEvent.EVENT_WARNING, "Erreur envoi fichier metallerie: " + message, "");
            Console.WriteLine(message);
        }

        /// <summary>
        /// The archive path; OnRun uses it for the initial delete, the compression target, the
        /// send-only input and the upload.
        /// </summary>
        public static string GetCompressedBackupFilePath(BackupToSteelProcessArgs args)
        {
            return Path.Combine(args.BackupFolder, args.BackupFileName);
        }

        /// <summary>
        /// The intermediate .bak path in BackupFolder. It is used for creation, archiving and
        /// deletion, and as the base of the plates file name, so all of these must agree.
        /// </summary>
        public static string GetBackupfilePath(BackupToSteelProcessArgs args)
        {
            return Path.Combine(args.BackupFolder, Files.RootParameters.BakFile);
        }

        public static string GetBackupfilePathSolrozoCam(BackupToSteelProcessArgs args)
        {
            // In a non-steel export with both send and connection set, the plates file is named by
            // BackupSolrozoCamExt alone inside the backup folder. Otherwise the extension is appended
            // to the .bak path, giving, for example, "<folder>\<BakFile><ext>".
            if (args.MetMode != PlateNestingSaveMode.OnExportSteel && args.BackupSolrozoCam && !string.IsNullOrEmpty(args.BackupSolrozoCamCnx))
            {
                return Path.Combine(args.BackupFolder, args.BackupSolrozoCamExt);
            }
            else
            {
                return string.Format("{0}{1}", GetBackupfilePath(args), args.BackupSolrozoCamExt);
            }
        }
    }
}
