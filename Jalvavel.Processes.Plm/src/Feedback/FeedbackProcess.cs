/*
 * Runs one feedback synchronisation pass under a named lock. Manual-feedback processing runs in
 * its own task while a second task chain handles imports, then workstation folder files, then
 * machine log pulls, then consolidation. When both have ended, consolidated feedback rows are
 * turned into processing monitors in blocks, and the pass finishes with exports and the cloud
 * step. Static state is shared across the pass: withStock decides whether the stock steps run,
 * Param.GestionGuid decides whether feedback info rows are loaded, and one FileConsumer is reused
 * for every workstation folder. The matching helpers build DataTable row filters and drop
 * conditions one step at a time until a processing row is found.
 */
using System;
using System.Collections.Generic;
namespace Jalvavel.Processes.Plm.Feedback
{
    using System.Text;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using static ValvoNia.Base.ConfigurationParams;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using NormeLin;
    using NormeLin.Base.ExportFlag;
    using NormeLin.Base.Lock;
    using NormeLin.Base.Param;
    using NormeLin.Plm.Fabjob;
    using NormeLin.Plm.Feedback;
    using NormeLin.Plm.Feedback.Fabdet_Monitor;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;
    using NormeLin.Plm.Feedback.FeedbackFbkCslInfos;
    using NormeLin.Plm.Feedback.Processing_Monitor;
    using NormeLin.Plm.Feedback.Processing_Monitor_Man;
    using NormeLin.Plm.Feedback.View_Feedback_Man;
    using NormeLin.Plm.Handling;
    using NormeLin.Plm.Plate_Offcut;
    using NormeLin.Plm.Production;
    using NormeLin.Plm.Sequencing.Workload;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WsParamView;
    using Jalvavel.Edition;
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Base.BackendApi;
    using Jalvavel.Processes.Plm.Api.Service;
    using Jalvavel.Processes.Plm.Report;
    using Jalvavel.RabbitMQ.Helper;
    using Jalvavel.RabbitMQ.Model.Feedback;
    using TeldaRia.ServiceParams;
    using Convert = System.Convert;

    /// <summary>
    /// Static only: each pass enters through Run, and the private steps depend on the static state
    /// Run sets before starting any task.
    /// </summary>
    public static class FeedbackProcess
    {
        /// <summary>
        /// Created on first use in ConsumeWorkstationFiles and then pointed at each workstation
        /// folder in turn with ChangeDBox, so a single instance serves every folder, one after
        /// another, and is kept across passes.
        /// </summary>
        private static FileConsumer fileconsumer;

        /// <summary>
        /// Set by Run from the SuppliesManagement module before any task is started; the
        /// continuations read it to decide whether CleanOldClamps and
        /// BackOfficeProcessingMonitoring run.
        /// </summary>
        private static bool withStock;

        /// <summary>
        /// Le point d'entree d'origine pour le run la fonction synchro avec le split des task avec les etapes de l'operation
        /// </summary>
        /// <param name="feedbackServiceParams"></param>
        public static void Run(object feedbackServiceParams)
        {
            // Despite its name, this holds the UseQuarantine parameter row; it stays null when
            // that parameter has no row.
            Param_Row earliestExecDate = null;
            // Set by AddVerrou; the finally block releases the lock and closes connections only
            // when this is non-null.
            Lock lck = null;

            try
            {
                // Only the LockedWithLinkToDeleteFirst result stops the pass here; every other
                // result of AddVerrou lets the pass continue.
                if (LockFonction.AddVerrou("ProcessFeedBack", "FeedbackService", out lck) == Verrou.LockedWithLinkToDeleteFirst)
                {
                    Log.WriteLog(LogEventType.Information, "FeedbackProcess end, called on a bad service thread with the param ");
                    return;
                }

                // The argument arrives as object; a null or any other type takes the else branch
                // below, which only logs.
                var backServiceParams = feedbackServiceParams as FeedbackServiceParams;

                if (backServiceParams != null)
                {
                    var paramTable = Param_Factory.GetByParameterName("UseQuarantine");
                    if (paramTable.Count > 0)
                    {
                        earliestExecDate = paramTable[0];
                        if (earliestExecDate is null)
                        {
                            Log.WriteLog(LogEventType.Information, "earliestExecDate is null");
                        }
                        // A stored value of -1 means the parameter has not been initialised yet.
                        // The first pass copies the service setting into it and saves it, so later
                        // passes follow the database value instead of the service setting.
                        if (earliestExecDate != null && earliestExecDate.PRM_N.ToInt32(0) == -1)
                        {
                            earliestExecDate.PRM_N = backServiceParams.UseQuarantine;
                            Param_Factory.Save(paramTable);
                        }
                    }

                    // Example: with the parameter row at 1, quarantine is on whatever the service
                    // says; at 0 it is off; with no parameter row, the service setting is used as
                    // it is.
                    var hasQuarantine = backServiceParams.UseQuarantine;
                    if (earliestExecDate != null)
                        hasQuarantine = earliestExecDate.PRM_N.ToInt32(0) == 1;

                    // Must be set before the tasks start, because the continuation lambdas read
                    // this static field when they run.
                    withStock = ModuleManager.Manager.HaveModule(Features.SuppliesManagement);
                    Log.WriteLog(LogEventType.Information, $"FeedbackModule With Stock: {withStock}");
                    
                    // Manual feedback runs in its own task, in parallel with the import chain
                    // built below.
                    Action exec = () => FeedbackSetupProcess();
                    Action sendStockRef = () => FeedbackImportProcess.RunImports();

                    // Runs once both the manual feedback task and the import chain have ended,
                    // whether or not they faulted. Param.GestionGuid becomes true as soon as one
                    // Feedback_UpdateListener row holds 1. It ends false when rows exist but none
                    // holds 1, and it is left unchanged when there are no rows. It has to be set
                    // before ManageProjectInOutBound, because ExecuteMonitoring reads it to decide
                    // whether to load feedback info rows. If CleanOldClamps throws,
                    // ManageProjectInOutBound is not reached in this pass.
                    Action<Task[]> conti = _ =>
                    {
                        paramTable = Param_Factory.GetByParameterName("Feedback_UpdateListener");
                        foreach (var paramRow in paramTable)
                        {
                            Param.GestionGuid = paramRow.PRM_N.ToInt32(0) == 1;
                            if (Param.GestionGuid)
                                break;
                        }

                        if (withStock) FeedbackProcess.CleanOldClamps();
                        FeedbackProcess.ManageProjectInOutBound();
                    };

                    Log.WriteLog(LogEventType.Information, "FeedbackProcess => Lancement des taches de remontees");

                    // Started before the chain so that manual feedback and imports run at the same
                    // time.
                    var taskBridge = Task.Factory.StartNew(exec);

                    // These steps run strictly in order: imports, workstation files, Rensaren pull,
                    // then consolidation. ContinueWith without options still runs a step when the
                    // one before it faulted, so one failing stage does not block the later ones.
                    var taskRemontee =
                        Task.Factory.StartNew(sendStockRef)
                        .ContinueWith((task) =>
                            FeedbackProcess.ConsumeWorkstationFiles()
                        )
                        .ContinueWith((task) =>
                            FeedbackProcess.GetRemonteeWithComfyUI()
                        )
                        .ContinueWith(task => FeedbackConsolidatorProcess.RunConsolidation(hasQuarantine));

                    // ContinueWhenAll runs conti whatever the outcome of the two tasks, so a
                    // faulted branch does not stop monitoring.
                    var alltask = Task.Factory.ContinueWhenAll(new[] { taskBridge, taskRemontee }, conti);
                    
                    // This stock output call is a side branch of alltask that nothing waits for.
                    // It may run at the same time as the exports and may still be running when Run
                    // returns and the connections are closed.
                    if (withStock)
                    {
                        alltask.ContinueWith((task) => FeedbackProcess.BackOfficeProcessingMonitoring());
                    }

                    // Exports, then the cloud step. restask is the last link, so waiting on it
                    // waits for the whole main chain.
                    var restask =
                        alltask.ContinueWith((task) =>
                            FeedbackExportProcess.RunExports()
                        )
                        .ContinueWith((task) =>
                            FeedbackCloudProcess.Run(backServiceParams)
                        );

                    try
                    {
                        // Only a fault thrown by the last continuation (the cloud step) surfaces
                        // here as an AggregateException. Earlier stages that faulted were passed
                        // over by their ContinueWith and were logged only inside their own
                        // methods.
                        Task.WaitAll(restask);
                        Log.WriteLog(LogEventType.Information, "FeedbackProcess => Synchro des remontees sans erreurs");
                    }
                    catch (AggregateException e)
                    {
                        foreach (var ie in e.InnerExceptions) Log.WriteLog(ie);
                    }
                }
                else
                    Log.WriteLog(LogEventType.Information, "FeedbackProcess end, called on a bad service thread with the param ");
            }
            catch (Exception e)
            {
                // Covers failures outside the task chain, such as taking the lock or reading
                // parameters; the error is logged and not rethrown.
                Log.WriteLog(e, "FeedbackProcess => Run", "", false);
            }
            finally
            {
                // Releases the lock and closes every connection listed by ConnexionManager, but
                // only when a lock object was obtained.
                if (lck != null)
                {
                    LockFonction.DelVerrou(lck);
                    lck = null;

                    Log.WriteLog(LogEventType.Information, "FeedbackProcess => L'Atelier ferme ses portes");

                    foreach (var c in ConnexionManager.ConnectionList) c.CloseConnexion();
                }
            }
        }

        /// <summary>
        /// Supprime les anciens fichiers d'archive des dossiers des postes
        /// </summary>
        public static void CleanArchiveFile()
        {
            // Run does not call this method. It walks every valid linked workstation and removes
            // old archive files from its folder through FileConsumer.RemoveOldArchiveFile. A null
            // table does nothing.
            var wsTable = Ws_Factory.GetAllLinkWsValid();
            if (wsTable != null)
            {
                // Folders already cleaned in this call, keyed by full path, so that a folder
                // shared by several rows is cleaned once.
                List<string> doneDirectoryWs = new List<string>();
                foreach (DataRow row in wsTable.Rows)
                {
                    var wsFielDir = (row[Ws_Cols.WS_FILE_DIR]).ToString();
                    // A bad path or a file error on one row is logged, and the loop goes on with
                    // the next workstation.
                    try
                    {
                        var wsDirectory = new DirectoryInfo(wsFielDir);
                        if (wsDirectory.Exists)
                        {
                            // avoid processing several time the same directory (same ws might have multiple ws id
                            if (!doneDirectoryWs.Contains(wsDirectory.FullName))
                            {
                                FileConsumer.RemoveOldArchiveFile(wsFielDir);
                                doneDirectoryWs.Add(wsDirectory.FullName);
                            }
                        }
                        else
                            Log.WriteLog(LogEventType.Error, $"FeedbackProcess => Le dossier du poste n'existe pas {wsFielDir}");

                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e);
                    }
                }
            }
        }

        /// <summary>
        /// Lit les fichiers de remontees deposes dans les dossiers des postes lies
        /// </summary>
        private static void ConsumeWorkstationFiles()
        {
            // For each enabled linked workstation, first refreshes the workstation data from its
            // folder, then consumes the feedback files in that folder with the shared
            // FileConsumer. Rows are handled one after another, in table order.
            try
            {
                var wsTable = Ws_Factory.GetAllLinkWsValid();
                if (wsTable != null && wsTable.Rows.Count > 0)
                {
                    foreach (DataRow row in wsTable.Rows)
                    {
                        // Disabled links are skipped completely, with no data update and no file
                        // reading.
                        if (row["WS_LINK_DISABLED"].ToBoolean(false))
                            continue;

                        var wsFileDir = row[Ws_Cols.WS_FILE_DIR].ToString();
                        Log.WriteLog(LogEventType.Information, $"FeedbackProcess => ConsumeWorkstationFiles Lecture du dossier {wsFileDir}", "ConsumeWorkstationFiles");

                        // ToInt32(0) gives 0 for DBNull. A row without WS_ID therefore gets an id
                        // only when exactly one workstation has its name; zero or several matches
                        // leave it at 0, and the data update is skipped.
                        var wsId = row["WS_ID"].ToInt32(0);
                        if (row["WS_ID"] == DBNull.Value)
                        {
                            // poste non renseigne : recherche par son nom
                            var wsByName = Ws_Factory.GetByNam(row["WS_NAM"].ToString());
                            if (wsByName.Count == 1)
                                wsId = wsByName[0].WS_ID.ToInt32(0);
                        }

                        if (wsId > 0)
                        {
                            var updaterArgs = new FeedbackWsDataUpdaterProcessArgs
                            {
                                WorkingDirectory = new DirectoryInfo(wsFileDir),
                                WorkstationId = wsId
                            };
                            // A failing data update is only logged as a warning, so the folder's
                            // files are still consumed below.
                            try
                            {
                                FeedbackWsDataUpdaterProcess.Run(updaterArgs);
                            }
                            catch
                            {
                                Log.WriteLog(LogEventType.Warning, "FeedbackProcess => ConsumeWorkstationFiles Echec de la mise a jour des donnees du poste", "ConsumeWorkstationFiles");
                            }
                        }

                        if (fileconsumer == null)
                            fileconsumer = new FileConsumer();

                        // File reading uses the raw WS_ID of the link row, or -1 when it is
                        // missing, and not the id found by name above.
                        if (row["WS_ID"] == DBNull.Value)
                            fileconsumer.ChangeDBox(wsFileDir, Convert.ToInt32(row["CPY_ID"]), -1);
                        else
                            fileconsumer.ChangeDBox(wsFileDir, Convert.ToInt32(row["CPY_ID"]), Convert.ToInt32(row["WS_ID"]));

                        // ChangeDBox decides Valid. An invalid folder is skipped with a warning,
                        // and the next link row is processed.
                        if (fileconsumer.Valid)
                            fileconsumer.Consume();
                        else
                            Log.WriteLog(LogEventType.Warning, $"FeedbackProcess => ConsumeWorkstationFiles Dossier non valide {wsFileDir}", "ConsumeWorkstationFiles");
                    }
                }
                else if (wsTable == null)
                {
                    Log.WriteLog(LogEventType.Error, "FeedbackProcess => ConsumeWorkstationFiles Impossible de charger les postes lies", "ConsumeWorkstationFiles");
                }
                else
                {
                    Log.WriteLog(LogEventType.Warning, "FeedbackProcess => ConsumeWorkstationFiles Aucun poste lie", "ConsumeWorkstationFiles");
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "FeedbackProcess => ConsumeWorkstationFiles", "", false);
                // Rethrown after logging so that the task faults; the next ContinueWith in Run
                // still starts the machine log pull.
                throw;
            }
        }

        #region Synchro avec les PLAYERS (wsconnexion)

        /// <summary>
        /// Recupere les remontees des postes Rensaren et met a jour leur configuration de remontees
        /// </summary>
        private static void GetRemonteeWithComfyUI()
        {
            // Pulls production, message, alarm and pendant logs from each Rensaren or XBlade CNC
            // workstation and keeps a record of how far each log type has been read.
            Ws_Table wsTable = null;
            // Keeps only the first error raised for a workstation, so every remaining workstation
            // is still tried. The error is rethrown after the loop, which makes this task fault.
            Exception preserveEx = null;
            try
            {
                Log.WriteLog(LogEventType.Information, "FeedbackProcess => GetRemonteeWithComfyUI Debut d'envoi au backOffice", "GetRemonteeWithComfyUI");
                // Reads every workstation; only those passing IsRensarenOrXBladeCnc are handled
                // below.
                wsTable = Ws_Factory.GetAll();
                Log.WriteLog(LogEventType.Debug,
                    $"FeedbackProcess => GetRemonteeWithComfyUI wstable non null {wsTable != null}", "GetRemonteeWithComfyUI");
                Log.WriteLog(LogEventType.Debug, $"FeedbackProcess => GetRemonteeWithComfyUI wstable rowCount {wsTable.Count}", "GetRemonteeWithComfyUI");

                foreach (var ws in wsTable)
                {
                    if (!ws.IsRensarenOrXBladeCnc()) continue;
                    try
                    {
                        var ipAddress = ws.WS_IP_ADDRESS.ToString();
                        var wsName = ws.WS_NAM.ToString();
                        Log.WriteLog(LogEventType.Debug,
                            "FeedbackProcess => GetRemonteeWithComfyUI Recuperation des remontees pour " + wsName + " : " + ipAddress + ".", "GetRemonteeWithComfyUI");

                        // A workstation without an IP address cannot be queried and is skipped
                        // without any change.
                        if (string.IsNullOrWhiteSpace(ipAddress))
                        {
                            Log.WriteLog(LogEventType.Information, $"FeedbackProcess =>  GetRemonteeWithComfyUI {ws.WS_NAM} : IP vide.", "GetRemonteeWithComfyUI");
                            continue;
                        }

                        // handle cnc feedback type config 
                        FeedbackConfig currFbkConfig = null;
                        // WS_CNC_FBK holds the serialized FeedbackConfig. When it is null,
                        // currFbkConfig stays null until UpdateWsForFCNNotification creates one.
                        if (ws.WS_CNC_FBK != null)
                        {
                            currFbkConfig = FeedbackConfig.Deserialize(ws.WS_CNC_FBK.ToString());
                        }

                        Log.WriteLog(LogEventType.Debug, $"FeedbackProcess => GetRemonteeWithComfyUI currFbk {currFbkConfig != null}", "GetRemonteeWithComfyUI");

                        // Reduces the stored log types to at most one entry for each of the four
                        // types pulled here, keeping the one with the latest LastLog. Entries of
                        // any other type are removed from the list and are not in the config saved
                        // afterwards. Example: two PPP entries with different LastLog values plus
                        // one Alarm entry leave a single PPP entry, the later one.
                        if (currFbkConfig != null)
                        {
                            var feedBackConfigNotification = currFbkConfig.LogConfig.FeedBackLogTypes.Where(flt => flt.LogType == FeedBackLogTypeConfig.LogTypeConfig.Notification).OrderByDescending(flt => flt.LastLog).FirstOrDefault();
                            var feedBackConfigPpp = currFbkConfig.LogConfig.FeedBackLogTypes.Where(flt => flt.LogType == FeedBackLogTypeConfig.LogTypeConfig.PPP).OrderByDescending(flt => flt.LastLog).FirstOrDefault();
                            var feedBackConfigRtm = currFbkConfig.LogConfig.FeedBackLogTypes.Where(flt => flt.LogType == FeedBackLogTypeConfig.LogTypeConfig.RTM).OrderByDescending(flt => flt.LastLog).FirstOrDefault();
                            var feedBackConfigPendant = currFbkConfig.LogConfig.FeedBackLogTypes.Where(flt => flt.LogType == FeedBackLogTypeConfig.LogTypeConfig.Pendant).OrderByDescending(flt => flt.LastLog).FirstOrDefault();
                            currFbkConfig.LogConfig.FeedBackLogTypes = new List<FeedBackLogTypeConfig>() { feedBackConfigNotification, feedBackConfigPpp, feedBackConfigRtm, feedBackConfigPendant }.Where(c => c != null).ToList();
                        }

                        // The workstation parameters looked up by name in
                        // UpdateWsForFCNNotification to switch each pull on or off.
                        var wsParamViewTable = WsParamView_Factory.GetByWsId(ws);
                        Log.WriteLog(LogEventType.Debug, $"FeedbackProcess => GetRemonteeWithComfyUI wsParamViewTable {wsParamViewTable != null}", "GetRemonteeWithComfyUI");

                        // handle rensaren type for notification and ppp layers
                        using RensarenConsumer consumerTask = new RensarenConsumer(ipAddress);

                        // The using declaration disposes consumerTask at the end of each loop
                        // iteration. The order here is the order of the pulls: machine info first,
                        // then PPP, RTM, Pendant and Notification logs. Each pull is followed by a
                        // save, so the read position reached for one type is stored even if a
                        // later step throws.
                        FeedbackProcess.UpdateWsForRensaren(wsTable, ws, consumerTask);
                        FeedbackProcess.UpdateWsForFCNNotification(ws, wsParamViewTable, FeedBackLogTypeConfig.LogTypeConfig.PPP, "PegasoTimeExportPpp", consumerTask, ref currFbkConfig);
                        FeedbackProcess.SaveFeedbackConfig(wsTable, ws, currFbkConfig);
                        Log.WriteLog(LogEventType.Debug, "FeedbackProcess => GetRemonteeWithComfyUI Export PPP termine", "GetRemonteeWithComfyUI");
                        FeedbackProcess.UpdateWsForFCNNotification(ws, wsParamViewTable, FeedBackLogTypeConfig.LogTypeConfig.RTM, "PegasoTimeExportRtm", consumerTask, ref currFbkConfig);
                        FeedbackProcess.SaveFeedbackConfig(wsTable, ws, currFbkConfig);
                        Log.WriteLog(LogEventType.Debug, "FeedbackProcess => GetRemonteeWithComfyUI Export RTM termine", "GetRemonteeWithComfyUI");
                        FeedbackProcess.UpdateWsForFCNNotification(ws, wsParamViewTable, FeedBackLogTypeConfig.LogTypeConfig.Pendant, "FeedbackFaultPendant", consumerTask, ref currFbkConfig);
                        FeedbackProcess.SaveFeedbackConfig(wsTable, ws, currFbkConfig);
                        Log.WriteLog(LogEventType.Debug, "FeedbackProcess => GetRemonteeWithComfyUI Export Pendant termine", "GetRemonteeWithComfyUI");
                        FeedbackProcess.UpdateWsForFCNNotification(ws, wsParamViewTable, FeedBackLogTypeConfig.LogTypeConfig.Notification, "PegasoTimeExportCSV", consumerTask, ref currFbkConfig);
                        FeedbackProcess.SaveFeedbackConfig(wsTable, ws, currFbkConfig);
                        Log.WriteLog(LogEventType.Debug, "FeedbackProcess => GetRemonteeWithComfyUI Export Notification termine", "GetRemonteeWithComfyUI");
                    }
                    catch (Exception ex)
                    {
                        // conserve l'exception pour la lancer a la fin du trt
                        if (preserveEx == null) preserveEx = ex;
                    }
                }
                // Raised only after every workstation has been tried; later errors are not
                // reported beyond their own per-workstation catch.
                if (preserveEx != null) throw preserveEx;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "GetRemonteeWithComfyUI", "", false);
                // Logged here and rethrown so the task faults; the consolidation step still runs
                // after it.
                throw;
            }
        }

        /// <summary>
        /// Update le ws avec les infos du rensaren
        /// </summary>
        /// <param name="wsTable">La table des ws pour le save</param>
        /// <param name="ws">Le ws a modifier</param>
        /// <param name="consumer">Le lecteur du rensaren</param>
        private static void UpdateWsForRensaren(Ws_Table wsTable, Ws_Row ws, RensarenConsumer consumer)
        {
            // Stores the version, serial number and tang reported by the Rensaren in the
            // workstation row. The table is saved only when one of them changed.
            Log.WriteLog(LogEventType.Debug, "FeedbackProcess => UpdateInfoRensaren DEBUT DE L'Update des infos Rensaren", "ExecTasks");
            // Becomes true as soon as one of the three values differs, so the table is written at
            // most once per call.
            bool doSave = false;
            // With no version reported, this is null, which never equals a stored value, so the
            // field is written.
            var rensarenVersion = consumer.RensarenVersion?.ToString().TrimEnd();
            // Each field is compared after trimming trailing blanks from the stored value, and a
            // null or DBNull stored value always counts as changed. Example: a stored version "V2
            // " and a reported "V2" match, so nothing is written for that field.
            if (!ws.WS_PEGASO_VER.IsNullOrDbNull() && ws.WS_PEGASO_VER.ToString().TrimEnd() == rensarenVersion)
            {
                // skip save
            }
            else
            {
                ws.WS_PEGASO_VER = rensarenVersion;
                doSave = true;
            }

            if (!ws.WS_CN_SERIAL.IsNullOrDbNull() && ws.WS_CN_SERIAL.ToString().TrimEnd() == consumer.MachineSerialNumber)
            {
                // skip save
            }
            else
            {
                ws.WS_CN_SERIAL = consumer.MachineSerialNumber;
                doSave = true;
            }

            // The tang is compared as an integer, so a stored value that cannot be read as a
            // number is replaced.
            if (!ws.WS_CN_TANG.IsNullOrDbNull() && ws.WS_CN_TANG.ToInt32(0) == consumer.RensarenTang)
            {
                // skip save
            }
            else
            {
                ws.WS_CN_TANG = consumer.RensarenTang;
                doSave = true;
            }

            // FactorySave is called on the whole workstation table, not on the single row.
            if (doSave) wsTable.FactorySave();
            Log.WriteLog(LogEventType.Debug, $"FeedbackProcess => UpdateInfoRensaren FIN DE L'Update des infos Rensaren", "ExecTasks");
        }

        /// <summary>
        /// Enregistre la configuration des remontees dans le ws
        /// </summary>
        /// <param name="wsTable">La table des ws pour le save</param>
        /// <param name="ws">Le ws a modifier</param>
        /// <param name="feedbackConfig">La configuration des remontees</param>
        private static void SaveFeedbackConfig(Ws_Table wsTable, Ws_Row ws, FeedbackConfig feedbackConfig)
        {
            // A null config means no entry was read or created for this workstation, so nothing is
            // written.
            if (feedbackConfig != null)
            {
                Log.WriteLog(LogEventType.Debug, "FeedbackProcess => SaveFeedbackConfig Debut de l'enregistrement de la configuration", "SaveFeedbackConfig");
                // The config is serialized back into WS_CNC_FBK and the table is saved after each
                // pulled type, so progress is kept step by step.
                ws.WS_CNC_FBK = FeedbackConfig.Serialize(feedbackConfig);
                wsTable.FactorySave();
                Log.WriteLog(LogEventType.Debug, "FeedbackProcess => SaveFeedbackConfig Fin de l'enregistrement de la configuration", "SaveFeedbackConfig");
            }
        }

        /// <summary>
        /// Update le ws avec les infos de la notifications gérées par les rensaren
        /// </summary>
        /// <param name="ws">Le ws a modifier</param>
        /// <param name="wsParamViewTable">Les parametres du ws</param>
        /// <param name="type">Type de notification</param>
        /// <param name="dbParamName"></param>
        /// <param name="consumer">Le lecteur du rensaren</param>
        /// <param name="currFbkConfig">La configuration des remontees du ws</param>
        private static void UpdateWsForFCNNotification(Ws_Row ws, WsParamView_Table wsParamViewTable, FeedBackLogTypeConfig.LogTypeConfig type, string dbParamName, RensarenConsumer consumer, ref FeedbackConfig currFbkConfig)
        {
            // Fixed default start used when no read position is stored for this log type. It also
            // seeds endDate, so a type the switch does not pull leaves endDate at the default, and
            // no position is recorded.
            var startDate = new DateTime(1970, 1, 1); // by default old date 

            FeedBackLogTypeConfig currNotifType;
            // Takes the entry of this type with the latest LastLog; without a config, LogConfig or
            // list, there is no stored position.
            if (currFbkConfig != null && currFbkConfig.LogConfig != null && currFbkConfig.LogConfig.FeedBackLogTypes != null)
            {
                currNotifType =
                    currFbkConfig.LogConfig.FeedBackLogTypes.Where(flt => flt.LogType == type)
                        .OrderByDescending(flt => flt.LastLog).FirstOrDefault();
            }
            else
            {
                currNotifType = null;
            }

            Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification Recherche de la derniere notification {currNotifType != null}", "AlarmMessageHistory");

            // The workstation parameter named by dbParamName switches this pull on. Its
            // sub-parameter dbParamName + "_LAST_IMPORTED", when present, gives a second date
            // passed to the consumer. Without the parameter, or when its value is not true, the
            // method does nothing.
            var dateParam = wsParamViewTable.FindByNam(dbParamName);
            Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification FindByNam lastLog {dateParam != null}", "AlarmMessageHistory");

            var importedTime = dateParam?.SubParameter.FirstOrDefault(prm => prm.Nam.Trim() == dbParamName + "_LAST_IMPORTED");
            Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification FirstOrDefault importedTime {importedTime != null}", "AlarmMessageHistory");

            if (dateParam != null && dateParam.Val.ToBoolean(false))
            {
                var endDate = startDate;
                startDate = currNotifType != null ? currNotifType.LastLog : startDate;
                // Without the sub-parameter, DateTime.MinValue is passed as the last imported
                // date.
                var lastImportedDate = importedTime != null ? importedTime.Val.ToDateTime(true) : DateTime.MinValue;
                Log.WriteLog(LogEventType.Information,
                    $"FeedbackProcess => UpdateWsForFCNNotification Recherche des logs sauvegardés {startDate}-{lastImportedDate}-{endDate}",
                    "AlarmMessageHistory");
                try
                {
                    // Each log type calls one consumer method: Notification reads production
                    // feedback, PPP reads message history, RTM reads alarm history, and Pendant
                    // calls ConsumeRTM. Alarm and IO pull nothing. Each call returns the date it
                    // reached, which becomes the new read position.
                    switch (type)
                    {
                        case FeedBackLogTypeConfig.LogTypeConfig.Notification:
                            endDate = consumer.ConsumeProductionFeedback(startDate, lastImportedDate, ws);
                            break;
                        case FeedBackLogTypeConfig.LogTypeConfig.PPP:
                            endDate = consumer.ConsumeAlarmMessageHistory(startDate, lastImportedDate, Jalvavel.Hmi.HmiHelper.NotificationType.Message, ws);
                            break;
                        case FeedBackLogTypeConfig.LogTypeConfig.RTM:
                            endDate = consumer.ConsumeAlarmMessageHistory(startDate, lastImportedDate, Jalvavel.Hmi.HmiHelper.NotificationType.Alarm, ws);
                            break;
                        case FeedBackLogTypeConfig.LogTypeConfig.Pendant:
                            endDate = consumer.ConsumeRTM(startDate, lastImportedDate, ws);
                            break;
                        case FeedBackLogTypeConfig.LogTypeConfig.Alarm:
                            break;
                        case FeedBackLogTypeConfig.LogTypeConfig.IO:
                            break;
                    }
                    Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification Fin de graph la liste des logs {endDate} - {startDate}", "AlarmMessageHistory");
                    // update for date range conso
                    if (endDate > startDate)
                    {
                        Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification endDate > startDate", "AlarmMessageHistory");
                        // add instance if null
                        if (currNotifType is null)
                        {
                            currNotifType = new FeedBackLogTypeConfig()
                            {
                                LogType = type,
                                LastLog = endDate,
                                StartDate = lastImportedDate
                            };
                        }
                        Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification UPDATE NOTIF TYPE", "AlarmMessageHistory");

                        // add instance if null
                        if (currFbkConfig is null)
                        {
                            currFbkConfig = new FeedbackConfig();
                        }
                        if (currFbkConfig.LogConfig is null)
                        {
                            // A newly created log config starts with the workstation feedback
                            // status Enabled.
                            currFbkConfig.LogConfig = new FeedbackTypeConfig()
                            {
                                FeedbackWsStatus = FeedbackWsStatus.Enabled
                            };
                        }

                        if (currFbkConfig.LogConfig.FeedBackLogTypes is null)
                        {
                            currFbkConfig.LogConfig.FeedBackLogTypes = new List<FeedBackLogTypeConfig>();
                        }

                        // update or add new config
                        if (!currFbkConfig.LogConfig.FeedBackLogTypes.Contains(currNotifType))
                        {
                            currFbkConfig.LogConfig.FeedBackLogTypes.Add(currNotifType);
                        }

                        Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification UPDATE LOG CONFIG", "AlarmMessageHistory");
                        // Also written for an entry found earlier. IsActive is set, so the stored
                        // config is marked active as soon as any type moves forward.
                        currNotifType.LastLog = endDate;
                        currFbkConfig.LogConfig.IsActive = true;
                        Log.WriteLog(LogEventType.Information, $"FeedbackProcess => UpdateWsForFCNNotification UPDATE END", "AlarmMessageHistory");
                    }
                }
                catch (Exception ex)
                {
                    // A failed pull is logged and not rethrown. The read position stays where it
                    // was, so the next pass starts from the same position.
                    Log.WriteLog(LogEventType.Error, $"FeedbackProcess => UpdateWsForFCNNotification CATCH TASK - Consume {type} failed");
                    Log.WriteLog(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds a tab-separated text dump of a DataTable for logs: a header line with the name
        /// and row count, the column names, a dash rule of eight characters per column, then one
        /// line per row. Example: three columns give a rule of 24 dashes. A null table gives the
        /// text "null". A DBNull cell prints as empty text, because DBNull.ToString returns an
        /// empty string.
        /// </summary>
        public static string ToLogString(DataTable table)
        {
            if (table is null)
                return "null";

            var sb = new StringBuilder();

            // Affiche le nom de la table pour info
            sb.AppendLine($"Table: {table.TableName}, Rows: {table.Rows.Count}");

            // Affiche les colonnes
            foreach (DataColumn col in table.Columns)
                sb.Append(col.ColumnName).Append("\t");
            sb.AppendLine();
            sb.AppendLine(new string('-', table.Columns.Count * 8));

            // Affiche chaque ligne
            foreach (DataRow row in table.Rows)
            {
                var items = row.ItemArray;
                for (int i = 0; i < items.Length; i++)
                {
                    var v = items[i];
                    sb.Append(v?.ToString() ?? "null").Append("\t");
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates bar stock entries from feedback through CreateFeedbackBarStocks and logs how
        /// many were made; zero only gives a warning. An exception is logged and rethrown, which
        /// ends the continuation in Run before ManageProjectInOutBound.
        /// </summary>
        private static void CleanOldClamps()
        {
            try
            {
                Log.WriteLog(LogEventType.Information, "FeedbackProcess => CleanOldClamps Debut...");

                var count = FeedbackFbkCsl_Factory.CreateFeedbackBarStocks();
                if (count > 0)
                    Log.WriteLog(LogEventType.Trace, string.Format("FeedbackProcess => CleanOldClamps {0} stock(s) de barres crees", count));
                else
                    Log.WriteLog(LogEventType.Warning, "FeedbackProcess => CleanOldClamps Aucun stock de barres cree");
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "FeedbackProcess => CleanOldClamps", "", false);
                throw ex;
            }
        }

        /// <summary>
        /// Traite les remontees manuelles avant le reste
        /// </summary>
        private static void FeedbackSetupProcess()
        {
            // Runs in its own task next to the import chain. A rethrown error faults that task,
            // but the ContinueWhenAll continuation in Run still runs.
            try
            {
                View_Feedback_Man_Factory.ManualFeedBackProcess();
            }
            catch (Exception capEx)
            {
                Log.WriteLog(capEx, "FeedbackSetupProcess => ", "", false);
                throw capEx;
            }
        }

        private static void ManageProjectInOutBound()
        {
            try
            {
                Log.WriteLog(LogEventType.Information, "FeedbackProcess => ManageProjectInOutBound start");
                // Reads feedback processing ids in blocks of Param.FeedbackMaxBloc, at most three
                // blocks per call, and hands them to ExecuteMonitoring one block after another.
                // Each block has its own save. ExecuteMonitoring logs its own errors, so a failing
                // block does not stop the blocks after it.
                var bradavanPcs = GetListOfPcsIdAndSplitWithMaxIdByBloc(Param.FeedbackMaxBloc);
                Action<int[]> exec = ExecuteMonitoring;
                foreach (var pcsIds in bradavanPcs)
                {
                    exec(pcsIds);
                }
            }
            catch (Exception capEx)
            {
                Log.WriteLog(capEx, "FeedbackProcess => ManageProjectInOutBound", "", false);
                throw capEx;
            }
        }

        /// <summary>
        /// Reads PCS_ID values from the monitoring reader and cuts them into arrays of at most
        /// maxId ids. Ids that are zero, negative or unreadable (read as -1) are skipped. Reading
        /// stops once three blocks exist; a last shorter block is kept. Example: maxId 2 and ids 5,
        /// 7, 0, 9, 11, 13, 15, 17 give [5,7], [9,11], [13,15]. The 0 is skipped, and 17 is read
        /// but not kept, because the reader is advanced before the block count is checked.
        /// </summary>
        private static List<int[]> GetListOfPcsIdAndSplitWithMaxIdByBloc(int maxId)
        {
            if (maxId <= 0)
                throw new ArgumentOutOfRangeException(nameof(maxId));

            const int maxNumBloc = 3;

            List<int[]> bradavanRes = new();
            List<int> currBloc = null;

            // The using declaration closes the reader when the method returns, including on the
            // exception path.
            using var reader = FeedbackFbkCsl_Factory.GetReaderForMonitoringProcess();

            while (reader.Read() && bradavanRes.Count < maxNumBloc)
            {
                int id = reader["PCS_ID"].ToInt32(-1);
                if (id <= 0) continue;

                (currBloc ??= new()).Add(id);

                if (currBloc.Count >= maxId)
                {
                    bradavanRes.Add(currBloc.ToArray());
                    currBloc = null;
                }
            }

            // A last partial block, for example a single remaining id, is still returned so it is
            // not lost when fewer than maxId ids remain.
            if (currBloc is { Count: > 0 })
            {
                bradavanRes.Add(currBloc.ToArray());
                currBloc = null;
            }

            return bradavanRes;
        }

        /// <summary>
        /// Turns one block of feedback rows (the FFC ids in obj) into processing monitors and
        /// progress updates, all written by one SP_Database save. The save covers the new monitors,
        /// the feedback rows with their status, fabdet monitors, export flags, workloads and the
        /// commands queued in dbcExecAfterLastTable, which run after the tables. Any exception is
        /// logged and not rethrown; the follow-up steps in finally (traceability reports, handling
        /// monitors) then do not run. An empty block only logs a warning.
        /// </summary>
        private static void ExecuteMonitoring(int[] obj)
        {
            // Read in finally: the follow-up steps run only when the whole block was saved without
            // an exception.
            bool exceptionCaught = false;
            // resultat de la mise a jour de l'etat des projets
            var resDatatable = new SP_DataTable();
            DbCommand dcProjectUpdated = null;

            // Distinct (company, MEF_ID) pairs of the rows handled in this block; the HashSet
            // gives one entry per pair, however many feedback rows share it.
            var projectStateUpdatedQry = new HashSet<(int cpyid, int pcmid)>();

            if (obj.Length > 0)
            {
                try
                {
                    ExportFlag_Table exportFlag_Table1 = null;

                    // Processings linked to the block's feedback rows. The Find methods search
                    // this table, and pcsId lists its ids for the monitor manager.
                    var pcs_ids_prossed = Processing_Monitor_Factory.GetProcessingForFfcIdList(obj);
                    FeedbackNotPLM feedbackNotPLM = null;

                    List<int> pcsId = new();
                    foreach (DataRow pcsRow in pcs_ids_prossed.Rows)
                    {
                        pcsId.Add(pcsRow["PCS_ID"].ToInt32(0));
                    }

                    // load pcm
                    FabdetMonitorManager fabdetMonitorManager = new FabdetMonitorManager(pcsId.ToArray(), false);
                    // Fabdet monitors of these processings, updated in memory by MonitorProcessing
                    // and saved with sp.
                    Fabdet_Monitor_Table fabdetMonitor_Table = fabdetMonitorManager.Load();
                    // Starts empty; rows are added only for feedback accepted by
                    // MonitorProcessing.
                    Processing_Monitor_Table processingMonitor_Table = Processing_Monitor_Factory.GetEmpty();

                    var feedbackFbkCsl = FeedbackFbkCsl_Factory.GetByFfcIdList(obj);
                    FeedbackFbkCslInfos_Table feedbackFbkCslInfos = null;
                    // Info rows are loaded only when Param.GestionGuid is on; otherwise the key
                    // ids passed to MonitorProcessing stay at their defaults.
                    if (Param.GestionGuid)
                        feedbackFbkCslInfos = FeedbackFbkCslInfos_Factory.GetByFfcIdList(obj);
                    var oProcessingCnc = Processing_Cnc_Factory.GetByPcsIdList(pcsId.ToArray());

                    Workload_Table workload_Table = null;
                    // Both commands are queued on sp, so they run after the last table is saved,
                    // inside the same save.
                    var deleteMonitorManCommand = Processing_Monitor_Man_Factory.CommandForDeleteByFfcIdList(obj);
                    var plateOffcutCommand = PlateOffcut_Factory.UpdateCommandPlateOffcutReusable(obj);

                    // Tables added to sp are saved together by sp.Save at the end. Export flags
                    // and workloads are added later, only when they are used.
                    SP_Database sp = new();
                    sp.Add(processingMonitor_Table);
                    sp.Add(feedbackFbkCsl);
                    sp.Add(fabdetMonitor_Table);
                    sp.dbcExecAfterLastTable.Add(deleteMonitorManCommand);
                    sp.dbcExecAfterLastTable.Add(plateOffcutCommand);

                    FeedbackFbkCsl_Table feedbackFbkCsl_PartBar = null;
                    Fabdet_Monitor_Table fabdetMonitorProblem_Table = null;

                    foreach (var feedbackFbkCslRow in feedbackFbkCsl)
                    {
                        // Rows already consolidated or exported are only marked Archived and are
                        // not matched again.
                        var state = feedbackFbkCslRow.FFC_STATE.ToEnumType(default(MefArchiveStatus));
                        if (state == MefArchiveStatus.Consolidate || state == MefArchiveStatus.Exported)
                        {
                            feedbackFbkCslRow.Status = FeedbackFbkCslStatus.Archived;
                        }
                        else
                        {
                            var rowFailed = false;
                            var monitor_success = false;
                            DataRow pcsFound = null;

                            // Only rows with a positive MEF_ID feed the project updates after the
                            // loop.
                            if (feedbackFbkCslRow.MEF_ID.ToInt32(-1) > 0)
                            {
                                projectStateUpdatedQry.Add((
                                    cpyid: feedbackFbkCslRow.CPY_ID.ToInt32(-1),
                                    pcmid: feedbackFbkCslRow.MEF_ID.ToInt32(-1)
                                ));
                            }

                            var ffcTyp = feedbackFbkCslRow.FFC_TYP.ToString().Trim();

                            // get associated MES Processing through PCE_ID, WS_ID, DWG_ID, ASS_ID, MEF_ID w/ PCS_ID
                            if (ffcTyp == Feedback_Typ_Cod.EXE || ffcTyp == Feedback_Typ_Cod.EXE_MANUAL)
                            {
                                // The matching key depends on the feedback type. Execution rows
                                // match on the bar, handling rows with a piece match on the export
                                // processing, and loading or documented external handling rows
                                // match on the bundle with their processing type. Other types
                                // leave pcsFound null.
                                pcsFound = FindExecutionProcessing(pcs_ids_prossed, feedbackFbkCslRow);
                            }
                            else if (ffcTyp == Feedback_Typ_Cod.HAN)
                            {
                                if (!feedbackFbkCslRow.PCE_ID.IsNullOrDbNull())
                                    pcsFound = FindExportProcessing(pcs_ids_prossed, feedbackFbkCslRow, fabdetMonitorManager);
                            }
                            else if (ffcTyp == Feedback_Typ_Cod.LOADING)
                            {
                                pcsFound = FindHandlingProcessing(pcs_ids_prossed, feedbackFbkCslRow, ProcessingType.Handling_Loading);
                            }
                            else if (ffcTyp == Feedback_Typ_Cod.DOCUMENTED_HANDLING_EXTERNAL)
                            {
                                pcsFound = FindHandlingProcessing(pcs_ids_prossed, feedbackFbkCslRow, ProcessingType.HandlingDocumented_External);
                            }

                            // A found processing gets one fewer pending feedback in PCS_FG_WK and
                            // a new processing monitor row. When the feedback row has no PCN_ID,
                            // the first CNC processing of that processing supplies it, its export
                            // flags still at Iws are moved to Exported, and its PCN_WS_INP count
                            // is lowered by one.
                            if (pcsFound != null)
                            {
                                // decrement pcs state
                                pcsFound["PCS_FG_WK"] = pcsFound["PCS_FG_WK"].ToInt32(0) - 1;

                                // add export flag
                                if (feedbackFbkCslRow.PCN_ID == DBNull.Value && oProcessingCnc != null)
                                {
                                    var pcn_rows = oProcessingCnc.SelectDataRows(
                                        "(PCS_ID=" + pcsFound["PCS_ID"]?.ToString() + ")");
                                    if (pcn_rows.Length > 0)
                                    {
                                        feedbackFbkCslRow.PCN_ID = pcn_rows[0]["PCN_ID"];
                                        // Loaded once per block and added to sp the first time, so
                                        // later rows update the same table.
                                        if (exportFlag_Table1 == null)
                                        {
                                            // memorize exportFlag rows for cnc created for remote control
                                            exportFlag_Table1 = ExportFlag_Factory.GetByRowIdList(obj, "PCN_TM");
                                            sp.Add(exportFlag_Table1);
                                        }

                                        // Any error while updating the flags is swallowed, and the
                                        // row goes on to get its monitor.
                                        try
                                        {
                                            foreach (var exp_flag_row in exportFlag_Table1
                                                         .Where(ef =>
                                                             ef.XFG_TBL_NAME.ToString() == "PCN_TM" &&
                                                             ef.XFG_ROW_ID.ToInt32(0) == feedbackFbkCslRow.FFC_ID.ToInt32(0) &&
                                                             ef.XFG_EXP_ID.ToInt32(0) > 0 &&
                                                             ef.XFG_STA.ToInt32(0) == (int)MefArchiveStatus.Iws)
                                                         .ToList())
                                            {
                                                exp_flag_row.XFG_STA = (int)MefArchiveStatus.Exported;
                                            }
                                        }
                                        catch
                                        {
                                            // si le tableau est vide autant passer
                                        }

                                        // c'est le nb dans le ws donc -1
                                        pcn_rows[0]["PCN_WS_INP"] = pcn_rows[0]["PCN_WS_INP"].ToInt32(0) - 1;
                                    }
                                }

                                // The row is built on the monitor table's schema but added to it
                                // only when MonitorProcessing accepts it.
                                var processingMonitorRow = new Processing_Monitor_Row(processingMonitor_Table.GetTable());

                                processingMonitorRow.PCS_ID = pcsFound["PCS_ID"];
                                processingMonitorRow.PCM_DAT_END = feedbackFbkCslRow.FFC_DAT_FIN;
                                // A workstation given by the feedback wins over the workstation of
                                // the processing.
                                if (!feedbackFbkCslRow.WS_ID.IsNullOrDbNull())
                                {
                                    // overwrite ws_id for export
                                    processingMonitorRow.WS_ID = feedbackFbkCslRow.WS_ID;
                                }
                                else
                                {
                                    processingMonitorRow.WS_ID = pcsFound["WS_ID"];
                                }
                                processingMonitorRow.PCM_DUR = feedbackFbkCslRow.FFC_RMT1;
                                processingMonitorRow.PCN_ID = feedbackFbkCslRow.PCN_ID;
                                processingMonitorRow.PCM_AUTO_CTL = feedbackFbkCslRow["PCM_AUTOMATIC_CONTROL"];
                                processingMonitorRow.FFC_ID = feedbackFbkCslRow.FFC_ID;

                                // -1 stands for no info row and is passed as it is to
                                // MonitorProcessing.
                                int ffc_keydi = -1;
                                int ffc_keyri = -1;
                                int ffc_preassi_id = -1;

                                // First looks for the info row of this FFC_ID with the same FFC_RS
                                // and FFC_MARK 0, then falls back to any info row of this FFC_ID.
                                // Example: FFC_ID 42 and FFC_RS "A" try FFC_ID=42 AND FFC_RS='A'
                                // AND FFC_MARK=0, then FFC_ID=42.
                                if (feedbackFbkCslInfos != null && feedbackFbkCslInfos.Count > 0)
                                {
                                    var feedbackFbkCslInfos_Row = feedbackFbkCslInfos
                                        .Select($"FFC_ID={feedbackFbkCslRow.FFC_ID} AND FFC_RS='{feedbackFbkCslRow.FFC_RS.ToString().Trim()}' AND FFC_MARK=0")
                                        .FirstOrDefault();

                                    if (feedbackFbkCslInfos_Row == null)
                                    {
                                        feedbackFbkCslInfos_Row = feedbackFbkCslInfos
                                            .Select($"FFC_ID={feedbackFbkCslRow.FFC_ID}")
                                            .FirstOrDefault();
                                    }

                                    if (feedbackFbkCslInfos_Row is not null)
                                    {
                                        ffc_keydi = feedbackFbkCslInfos_Row.KEYDI_ID.ToInt32(0);
                                        ffc_keyri = feedbackFbkCslInfos_Row.KEYRI_ID.ToInt32(0);
                                        // An info row without a preassembly id gives -1 here,
                                        // while missing key ids give 0.
                                        ffc_preassi_id = feedbackFbkCslInfos_Row.PREASSI_ID.ToInt32(-1);
                                    }
                                }

                                // A refused monitor marks the row as failed. monitor_success is
                                // set in both cases, so a refused row ends as Error and an
                                // accepted one as Exported.
                                if (fabdetMonitorManager.MonitorProcessing(processingMonitorRow, ffc_keydi, ffc_keyri, ffc_preassi_id))
                                {
                                    processingMonitor_Table.NewRow(processingMonitorRow);
                                }
                                else
                                {
                                    rowFailed = true;
                                }

                                monitor_success = true;
                            }
                            else if (ffcTyp == Feedback_Typ_Cod.HAN
                                     && feedbackFbkCslRow.PCE_ID != DBNull.Value
                                     && feedbackFbkCslRow.WS_ID != DBNull.Value)
                            {
                                // subcontracting pour les handling 
                                var ffcGuid = feedbackFbkCslRow.FFC_GUID?.ToString();
                                // Handling row without a processing but with a piece and a
                                // workstation. When a bar feedback with the same FFC_GUID exists
                                // in this block or in the database, the row is Ignored, because
                                // the bar feedback accounts for it. Otherwise it is matched to a
                                // fabdet monitor, and when one is found a processing and a fabdet
                                // monitoring are created through FeedbackNotPLM.
                                if (feedbackFbkCsl.SelectFirst("FFC_GUID='" + ffcGuid + "' AND BAR_ID>" + 0.ToString()) != null
                                    || FeedbackFbkCsl_Factory.FeedbackBarForGuid(feedbackFbkCslRow.FFC_GUID.ToString()))
                                {
                                    // la piece est traitee par la remontee de sa barre
                                    feedbackFbkCslRow.Status = FeedbackFbkCslStatus.Ignored;
                                }
                                else
                                {
                                    // Loaded at most once per block and shared by the handling and
                                    // part bar paths.
                                    if (fabdetMonitorProblem_Table == null)
                                        fabdetMonitorProblem_Table = Fabdet_Monitor_Factory.GetMonitorProblem(obj);

                                    var fabdet_association = GetMonitorForFeedbackLine(feedbackFbkCslRow, fabdetMonitorProblem_Table);
                                    if (fabdet_association != null)
                                    {
                                        // One FeedbackNotPLM per block, built with the company of
                                        // the first row that needs it and sharing sp, so what it
                                        // creates is saved with the rest.
                                        if (feedbackNotPLM == null)
                                            feedbackNotPLM = new FeedbackNotPLM(sp, feedbackFbkCslRow.CPY_ID.ToInt32(0));

                                        feedbackNotPLM.CreateProcessing(feedbackFbkCslRow, 1);

                                        // The start is end minus duration. Example: an end at
                                        // 10:00:00 with FFC_DURATION 90 gives 09:58:30.
                                        var ffc_end_date = feedbackFbkCslRow.FFC_DAT_FIN.ToDateTime(true);
                                        var ffc_start_date = ffc_end_date -
                                                       TimeSpan.FromSeconds(
                                                           feedbackFbkCslRow.FFC_DURATION.ToDouble(0));

                                        feedbackNotPLM.CreateFabdetMonitoring(fabdet_association, ffc_start_date,
                                            ffc_end_date,
                                            feedbackFbkCslRow.FFC_DURATION.ToDouble(0));

                                        monitor_success = true;
                                    }
                                }
                            }
                            else if (ffcTyp == Feedback_Typ_Cod.EXE
                                     && feedbackFbkCslRow.WS_ID != DBNull.Value
                                     && feedbackFbkCslRow.FFC_GUID != DBNull.Value)
                            {
                                // Execution row without a processing. A non-empty guid looks up
                                // the part feedback rows that share the bar's guid; the empty guid
                                // marks the row as failed.
                                if (feedbackFbkCslRow.FFC_GUID.ToString() != Guid.Empty.ToString())
                                {
                                    // Loaded once per block; Filter is set again for each row, so
                                    // Count and the loops cover only the parts of this guid that
                                    // have a piece.
                                    if (feedbackFbkCsl_PartBar is null)
                                        feedbackFbkCsl_PartBar =
                                            FeedbackFbkCsl_Factory.GetPartBarForGuid(obj.ToList());
                                    feedbackFbkCsl_PartBar.Filter =
                                        "FFC_GUID='" + feedbackFbkCslRow.FFC_GUID?.ToString() + "' AND PCE_ID IS NOT NULL";
                                    if (feedbackFbkCsl_PartBar.Count > 0)
                                    {
                                        if (feedbackNotPLM == null)
                                            feedbackNotPLM = new FeedbackNotPLM(sp,
                                                feedbackFbkCslRow.CPY_ID.ToInt32(0));

                                        // One processing is created for the bar, with the number
                                        // of its parts.
                                        feedbackNotPLM.CreateProcessing(feedbackFbkCslRow,
                                            feedbackFbkCsl_PartBar.Count);

                                        var ffc_end_date = feedbackFbkCslRow.FFC_DAT_FIN.ToDateTime(true);
                                        var ffc_start_date = ffc_end_date -
                                                             TimeSpan.FromSeconds(
                                                                 feedbackFbkCslRow.FFC_DURATION.ToDouble(0));

                                        // Sum of the part durations, used as the denominator of
                                        // the share given to each part.
                                        double totalDuration = 0;
                                        foreach (var curr_part_bar in feedbackFbkCsl_PartBar)
                                        {
                                            totalDuration += curr_part_bar["FFC_DURATION"].ToDouble(0);
                                        }

                                        foreach (var feedbackFbkCsl_Row in feedbackFbkCsl_PartBar)
                                        {
                                            if (fabdetMonitorProblem_Table == null)
                                                fabdetMonitorProblem_Table = Fabdet_Monitor_Factory.GetMonitorProblem(obj);

                                            var fabdet_association = GetMonitorForFeedbackLine(feedbackFbkCsl_Row,
                                                fabdetMonitorProblem_Table);
                                            // Parts without a fabdet monitor get no monitoring but
                                            // still count in totalDuration and in Count.
                                            if (fabdet_association == null)
                                                continue;

                                            // The bar duration is split in proportion to each
                                            // part's own duration. For example, a 120 s bar with
                                            // parts of 10 s and 30 s gives 30 s and 90 s. When
                                            // every part duration is 0, the bar duration is split evenly.
                                            feedbackNotPLM.CreateFabdetMonitoring(fabdet_association,
                                                ffc_start_date,
                                                ffc_end_date,
                                                (totalDuration > 0
                                                    ? feedbackFbkCsl_Row["FFC_DURATION"].ToDouble(0) / totalDuration
                                                    : 1.0 / feedbackFbkCsl_PartBar.Count) *
                                                feedbackFbkCslRow.FFC_DURATION.ToDouble(0));
                                        }

                                        // Set only when the guid had parts; with none, the row
                                        // ends as Imported.
                                        monitor_success = true;
                                    }
                                }
                                else
                                {
                                    rowFailed = true;
                                }
                            }

                            // Final status: Ignored is kept. Otherwise a failed row becomes Error,
                            // a row with a created monitor becomes Exported, and a row with no
                            // match becomes Imported.
                            if (feedbackFbkCslRow.Status != FeedbackFbkCslStatus.Ignored)
                            {
                                if (!rowFailed)
                                {
                                    if (monitor_success)
                                        feedbackFbkCslRow.Status = FeedbackFbkCslStatus.Exported;
                                    else
                                        feedbackFbkCslRow.Status = FeedbackFbkCslStatus.Imported;
                                }
                                else
                                {
                                    feedbackFbkCslRow.Status = FeedbackFbkCslStatus.Error;
                                }
                            }
                        }
                    }

                    if (processingMonitor_Table.Count > 0)
                    {
                        // Workloads are linked only when the ProductionScheduling authorisation is
                        // present and at least one monitor was created.
                        if (VelviLor.Manager.HaveAutorisation(Features.ProductionScheduling))
                        {
                            var pcsFulfilledWithProcessingMonitor =
                                processingMonitor_Table.Select(pcm => pcm.PCS_ID.ToInt32(0)).Distinct();
                            if (pcsFulfilledWithProcessingMonitor != null &&
                                pcsFulfilledWithProcessingMonitor.Count() > 0)
                            {
                                workload_Table = Workload_Factory.GetByPcsIds(
                                    pcsFulfilledWithProcessingMonitor);
                                if (workload_Table != null && workload_Table.Count > 0)
                                {
                                    sp.Add(workload_Table);
                                    // Declares to sp the PCS_ID link between the workload and
                                    // processing monitor tables, which are saved together.
                                    sp.AddDependency(workload_Table, new string[] { Processing_Monitor_Cols.PCS_ID },
                                        processingMonitor_Table,
                                        new string[] { Processing_Monitor_Cols.PCS_ID });

                                    // Monitors are taken by processing, then by PCF_ORD. For each
                                    // processing, the lowest order claims the first free workload
                                    // whose start is not after PCM_DAT_END plus PCM_DUR seconds. A
                                    // claimed workload gets that PCF_ORD and Processing status, so
                                    // it is no longer free for the next monitor. Example: an end
                                    // at 08:00:00 with 600 s gives 08:10:00, and a free workload
                                    // starting at 08:05:00 qualifies.
                                    foreach (var processingMonitor in processingMonitor_Table
                                                 .OrderBy(pcm => pcm.PCS_ID.ToInt32(0))
                                                 .ThenBy(pcm => pcm.PCF_ORD.ToInt32(0)))
                                    {
                                        var pcsIdMonitor = processingMonitor.PCS_ID.ToInt32(0);
                                        var dateDebProd =
                                            processingMonitor.PCM_DAT_END.ToDateTime(true)
                                                .AddSeconds(processingMonitor.PCM_DUR.ToInt32(0));
                                        var wkl = workload_Table.Where(w =>
                                                w.PCS_ID.ToInt32(0) == pcsIdMonitor &&
                                                w.PCF_ORD == DBNull.Value &&
                                                w.WKL_DATE_START.ToDateTime(true) <= dateDebProd)
                                            .FirstOrDefault();
                                        if (wkl != null)
                                        {
                                            wkl.PCF_ORD = processingMonitor.PCF_ORD.ToInt32(0);
                                            wkl.WKL_STA = WorkloadStatus.Processing;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Project follow-up commands are queued after the tables, in this order:
                    // production progress, handling progress, fab job state, project state,
                    // handling deletion, and subcontracting feedback when that parameter is on.
                    if (projectStateUpdatedQry.Count > 0)
                    {
                        var pcmIds = projectStateUpdatedQry.Select(x => x.pcmid).ToList();
                        var pcmIdSet = new HashSet<int>(pcmIds);

                        sp.dbcExecAfterLastTable.Add(
                            Fabjob_Factory.DbCommandUpdateProdProgress(pcmIds, NormeLin.Base.Enums.ProgressBarLevel.Production, false));
                        sp.dbcExecAfterLastTable.Add(
                            Fabjob_Factory.DbCommandUpdateProdProgress(pcmIds, NormeLin.Base.Enums.ProgressBarLevel.Handling, true));
                        // switch to processing for SubContracting Handling fabjob / operations
                        sp.dbcExecAfterLastTable.Add(
                            Fabjob_Factory.DbCommandUpdateFabJobStateForFeedback(pcmIdSet));
                        dcProjectUpdated = NormeLin.Base.Project.Project_Factory.DbCommandUpdateProjectState(pcmIds);
                        sp.dbcExecAfterLastTable.Add(dcProjectUpdated);
                        sp.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandForDeleteHandling(pcmIdSet));

                        if (Param.SubContracting)
                        {
                            sp.dbcExecAfterLastTable.Add(
                                Fabjob_Factory.DbCommandUpdateSubContractingFeedback(pcmIds));
                        }
                    }

                    // Hook run by sp for each command. It attaches resDatatable only to the
                    // project state command, matched by reference, so that command's result rows
                    // land there.
                    sp.CommandRunning += (sender, e) =>
                    {
                        if (ReferenceEquals(e.Command, dcProjectUpdated))
                        {
                            e.ResultDataTable = resDatatable;
                        }
                    };

                    // One save for the whole block: a failure here skips the follow-up steps in
                    // finally.
                    sp.Save();

                    Log.WriteLog(LogEventType.Information, "FeedbackProcess => ExecTasks All Task Completed !");
                }
                catch (Exception ex)
                {
                    exceptionCaught = true;
                    Log.WriteLog(ex, "", "", false);
                }
                finally
                {
                    if (exceptionCaught is false)
                    {
                        if (resDatatable != null && resDatatable.Rows.Count > 0)
                        {
                            try
                            {
                                // Subscribed only for the report loop and removed in finally, so
                                // the static handler is not added again on each block.
                                ReportTableLoader.GenerateReportAnalysisTraceability += OnGenerateReportAnalysisTraceability;
                                var lastComId = -1;
                                CompanyParam configParams = null;
                                // Rows are taken in PCM_ID order, and company parameters are
                                // reloaded only when the company differs from the previous row's.
                                // Reports are generated only for companies whose
                                // AlwaysGenerateTraceabilityReportProject parameter is 1, and not
                                // when no company parameters were returned.
                                foreach (var row in resDatatable.AsEnumerable().OrderBy(dr => dr["PCM_ID"].ToInt32(0)).ToList())
                                {
                                    var idpcm = row["PCM_ID"].ToInt32(0);
                                    var idpcy = row["CPY_ID"].ToInt32(0);
                                    if (Param_Factory.ValeurParam(idpcy, "AlwaysGenerateTraceabilityReportProject", 0).ToInt32(0) == 1)
                                    {
                                        if (lastComId != idpcy)
                                        {
                                            configParams = new ConfigParamsService().GetCompanyParameters(idpcy);
                                            lastComId = idpcy;
                                        }

                                        if (configParams != null)
                                        {
                                            Jalvavel.Processes.Plm.Analysis.GenerateTracabilityFolder.GenerateForProject(idpcy, idpcm, configParams.AnalysExporteFolderTraceability, configParams.AnalyseRptTraceabilityId, configParams.AnlNumPattern, false, false);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(e, "", "", false);
                            }
                            finally
                            {
                                ReportTableLoader.GenerateReportAnalysisTraceability -= OnGenerateReportAnalysisTraceability;
                            }
                        }

                        // suivi des manutentions des projets mis a jour
                        CreateHandlingProcessingMonitors(projectStateUpdatedQry);
                    }
                }
            }
            else
            {
                // An empty block writes nothing and runs no follow-up step.
                Log.WriteLog(LogEventType.Warning, "FeedbackProcess => ExecuteMonitoring Aucune remontee a traiter");
            }
        }

        /// <summary>
        /// Adds " AND column=value" unless value is null or DBNull, which leaves the filter
        /// unchanged. Example: ("A=1", "WS_ID", 7) gives "A=1 AND WS_ID=7". The value is written
        /// without quotes.
        /// </summary>
        private static string AppendFilter(string rowFilter, string column, object value)
        {
            return value.IsNullOrDbNull() ? rowFilter : $"{rowFilter} AND {column}={value}";
        }

        /// <summary>
        /// Example: [3, 8] appends " AND (PCS_ID=3 OR PCS_ID=8)". An empty list leaves the filter
        /// unchanged, so no PCS_ID restriction applies.
        /// </summary>
        private static string AppendPcsIds(string rowFilter, List<int> pcsIds)
        {
            if (pcsIds.Count > 0)
            {
                rowFilter += $" AND (PCS_ID={pcsIds[0]}";
                for (int i = 1; i < pcsIds.Count; i++)
                {
                    rowFilter += $" OR PCS_ID={pcsIds[i]}";
                }

                rowFilter += ")";
            }

            return rowFilter;
        }

        /// <summary>
        /// Recherche le processing d'execution d'une barre
        /// </summary>
        private static DataRow FindExecutionProcessing(DataTable processings, FeedbackFbkCsl_Row feedbackFbkCslRow)
        {
            if (feedbackFbkCslRow.BAR_ID.IsNullOrDbNull()) // barId est le parent principal
                return null;

            // First try: execution processings of the bar, narrowed by MEF_ID, WS_ID and
            // FDB_TYP_ID when each is set. The first match in table order is returned.
            var baseFilter = $"PCS_ID<>0 AND PCS_TYP={(int)ProcessingType.Execution} AND BAR_ID={feedbackFbkCslRow.BAR_ID}";
            var rowFilter = AppendFilter(baseFilter, "MEF_ID", feedbackFbkCslRow.MEF_ID);
            rowFilter = AppendFilter(rowFilter, "WS_ID", feedbackFbkCslRow.WS_ID);
            rowFilter = AppendFilter(rowFilter, "FDB_TYP_ID", feedbackFbkCslRow.FDB_TYP_ID); // csv mode can be difference in notif
            var pcsFind = processings.Select(rowFilter);
            if (pcsFind.Length > 0)
                return pcsFind[0];

            // Without WS_ID the first query already lacked it, so a retry without it would repeat
            // the same search.
            if (feedbackFbkCslRow.WS_ID.IsNullOrDbNull())
                return null;

            // second essai sans le WS_ID
            rowFilter = AppendFilter(baseFilter, "MEF_ID", feedbackFbkCslRow.MEF_ID);
            rowFilter = AppendFilter(rowFilter, "FDB_TYP_ID", feedbackFbkCslRow.FDB_TYP_ID);

            // cas spécial de csv et ppp, en cycle continue seul la barId2 est renseignée
            if (feedbackFbkCslRow.FFC_TYPE_G.ToInt32(0) == (int)FeedbackGen.ContinuousCycle)
            {
                pcsFind = processings.Select(rowFilter + " AND BAR_ID2 IS NOT NULL");
                if (pcsFind.Length > 0)
                    return pcsFind[0];
            }

            pcsFind = processings.Select(rowFilter);
            return pcsFind.Length > 0 ? pcsFind[0] : null;
        }

        /// <summary>
        /// Recherche le processing d'export d'une piece
        /// </summary>
        private static DataRow FindExportProcessing(DataTable processings, FeedbackFbkCsl_Row feedbackFbkCslRow, FabdetMonitorManager fabdetMonitorManager)
        {
            List<int> pcsIds = new();

            // A guid limits the search to the processings of that guid. An empty guid, or a guid
            // with no processings, adds no PCS_ID restriction.
            if (!String.IsNullOrWhiteSpace(feedbackFbkCslRow["FFC_GUID"].ToTrim()))
            {
                // FFC_GUID (from machine) == fabjob guid
                pcsIds = fabdetMonitorManager.GetPcsIdForGuid(
                    feedbackFbkCslRow["PCE_ID"].ToInt32(0),
                    feedbackFbkCslRow["FFC_GUID"].ToString());
            }

            // Export processings of the piece, matched on PCE_ID2, then narrowed by every id the
            // feedback row carries.
            var baseFilter = $"PCE_ID2={feedbackFbkCslRow.PCE_ID} AND PCS_TYP={(int)ProcessingType.Export}";
            var rowFilter = AppendFilter(baseFilter, "MEF_ID", feedbackFbkCslRow.MEF_ID);
            rowFilter = AppendFilter(rowFilter, "WS_ID", feedbackFbkCslRow.WS_ID);
            rowFilter = AppendFilter(rowFilter, "FDB_TYP_ID", feedbackFbkCslRow.FDB_TYP_ID);
            rowFilter = AppendFilter(rowFilter, "DWG_ID", feedbackFbkCslRow.DWG_ID);
            rowFilter = AppendFilter(rowFilter, "ASS_ID", feedbackFbkCslRow.ASS_ID);
            rowFilter = AppendPcsIds(rowFilter, pcsIds);

            var pcsFind = processings.Select(rowFilter);
            if (pcsFind.Length > 0)
                return pcsFind[0];

            // The retry drops WS_ID and keeps MEF_ID, drawing, assembly, feedback type and guid
            // processings.
            if (!feedbackFbkCslRow.MEF_ID.IsNullOrDbNull())
            {
                // second essai sans le WS_ID mais avec le carnet MES
                rowFilter = AppendFilter(baseFilter, "MEF_ID", feedbackFbkCslRow.MEF_ID);
            }
            else if (!feedbackFbkCslRow.WS_ID.IsNullOrDbNull())
            {
                // second essai sans le WS_ID
                rowFilter = baseFilter;
            }
            else
            {
                // With neither MEF_ID nor WS_ID, the retry filter would equal the first one, so
                // there is no second search.
                return null;
            }

            rowFilter = AppendFilter(rowFilter, "DWG_ID", feedbackFbkCslRow.DWG_ID);
            rowFilter = AppendFilter(rowFilter, "ASS_ID", feedbackFbkCslRow.ASS_ID);
            rowFilter = AppendFilter(rowFilter, "FDB_TYP_ID", feedbackFbkCslRow.FDB_TYP_ID);
            rowFilter = AppendPcsIds(rowFilter, pcsIds);

            pcsFind = processings.Select(rowFilter);
            return pcsFind.Length > 0 ? pcsFind[0] : null;
        }

        /// <summary>
        /// Recherche le processing de manutention d'un colis
        /// </summary>
        private static DataRow FindHandlingProcessing(DataTable processings, FeedbackFbkCsl_Row feedbackFbkCslRow, ProcessingType processingType)
        {
            // Without a bundle there is no handling processing to match.
            if (feedbackFbkCslRow.BDL_ID.IsNullOrDbNull())
                return null;

            var baseFilter = $"BDL_ID={feedbackFbkCslRow.BDL_ID} AND PCS_TYP={(int)processingType}";
            var rowFilter = AppendFilter(baseFilter, "MEF_ID", feedbackFbkCslRow.MEF_ID);
            rowFilter = AppendFilter(rowFilter, "WS_ID", feedbackFbkCslRow.WS_ID);
            rowFilter = AppendFilter(rowFilter, "FDB_TYP_ID", feedbackFbkCslRow.FDB_TYP_ID);
            var pcsFind = processings.Select(rowFilter);
            if (pcsFind.Length > 0)
                return pcsFind[0];

            // The retry drops FDB_TYP_ID and keeps at most one of MEF_ID and WS_ID, MEF_ID first;
            // with neither, only bundle and type remain. Example: bundle 5 with MEF 4 and WS 2
            // first tries all three, then BDL_ID=5 AND PCS_TYP=t AND MEF_ID=4.
            if (!feedbackFbkCslRow.MEF_ID.IsNullOrDbNull())
            {
                // 2em try without ws mais avec mef id
                rowFilter = $"{baseFilter} AND MEF_ID={feedbackFbkCslRow.MEF_ID}";
            }
            else if (!feedbackFbkCslRow.WS_ID.IsNullOrDbNull())
            {
                // 3em try avec ws id
                rowFilter = $"{baseFilter} AND WS_ID={feedbackFbkCslRow.WS_ID}";
            }
            else
            {
                // 4em try with seult bdl id
                rowFilter = baseFilter;
            }

            pcsFind = processings.Select(rowFilter);
            return pcsFind.Length > 0 ? pcsFind[0] : null;
        }

        /// <summary>
        /// Creates handling monitors for the projects updated in a block, grouped by company. A
        /// company without a handling loading workstation (id 0 or less) is skipped; the other
        /// companies each get a single call with their distinct project ids.
        /// </summary>
        private static void CreateHandlingProcessingMonitors(HashSet<(int cpyid, int pcmid)> projects)
        {
            if (projects != null && projects.Count > 0)
            {
                Log.WriteLog(LogEventType.Information, "FeedbackProcess => Creation des suivis de manutention des fabjobs");
                foreach (var companyProjects in projects.GroupBy(x => x.cpyid))
                {
                    var cpyId = companyProjects.Key;
                    var wsId = Handling_Factory.GetHandlingLoadingWs(cpyId);
                    if (wsId <= 0)
                        continue;

                    Handling_Factory.CreateProcessingMonitorManForHandlingFabjob(cpyId, wsId,
                        new HashSet<int>(companyProjects.Select(x => x.pcmid)));
                }
            }
        }

        /// <summary>
        /// Handler subscribed only while ExecuteMonitoring generates reports. It builds one report
        /// object per event and disposes it after Run; a failing report is logged and the loop goes
        /// on.
        /// </summary>
        private static void OnGenerateReportAnalysisTraceability(GenerateReportAnalysisTraceabilityEventArgs args)
        {
            using GenerateReportAnalysisTraceability nRP = new(
                args.CpyId,
                args.ComId,
                args.Guid.ToString());
            try
            {
                nRP.Run();
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "", "", false);
            }
        }

        /// <summary>
        /// Picks the fabdet monitor for a handling row with a piece. Rows are filtered on the piece
        /// plus the drawing, assembly and MEF when positive, then chosen in this order: same
        /// workstation with quantity left (FBR_REALQTYUNIT above FBR_PROQTY), any workstation with
        /// quantity left, same workstation, and finally the first row. Non-handling rows, rows
        /// without a piece, or no matches give null.
        /// </summary>
        private static Fabdet_Monitor_Row GetMonitorForFeedbackLine(FeedbackFbkCsl_Row feedbackFbkCslRow, Fabdet_Monitor_Table fabdetMonitor_Table)
        {
            Fabdet_Monitor_Row fabdetMonitor_Row = null;
            if (feedbackFbkCslRow.FFC_TYP.ToString().Trim() == Feedback_Typ_Cod.HAN
                && feedbackFbkCslRow.PCE_ID != DBNull.Value)
            {
                var filter = "FBR_PIECECOD=" + feedbackFbkCslRow.PCE_ID;
                if (feedbackFbkCslRow.DWG_ID.ToInt32(-1) > 0)
                    filter += " AND FBR_DRWCOD=" + feedbackFbkCslRow.DWG_ID.ToInt32(0);
                if (feedbackFbkCslRow.ASS_ID.ToInt32(-1) > 0)
                    filter += " AND FBR_ASMCOD=" + feedbackFbkCslRow.ASS_ID.ToInt32(0);
                if (feedbackFbkCslRow.MEF_ID.ToInt32(-1) > 0)
                    filter += " AND FBR_MEFCOD=" + feedbackFbkCslRow.MEF_ID.ToInt32(0);
                var rows = fabdetMonitor_Table.SelectDataRows(filter);
                if (rows.Length > 0)
                {
                    if (feedbackFbkCslRow.WS_ID != DBNull.Value)
                    {
                        foreach (var row in rows)
                        {
                            if (row["FBR_WSCOD"].ToInt32(0) != feedbackFbkCslRow.WS_ID.ToInt32(0))
                                continue;
                            if (row["FBR_REALQTYUNIT"].ToInt32(0) <= row["FBR_PROQTY"].ToInt32(0))
                                continue;

                            fabdetMonitor_Row = row.ToSpRow<Fabdet_Monitor_Row>();
                            break;
                        }
                    }

                    if (fabdetMonitor_Row is null)
                    {
                        foreach (var row in rows)
                        {
                            if (row["FBR_REALQTYUNIT"].ToInt32(0) <= row["FBR_PROQTY"].ToInt32(0))
                                continue;

                            fabdetMonitor_Row = row.ToSpRow<Fabdet_Monitor_Row>();
                            break;
                        }
                    }

                    if (fabdetMonitor_Row is null && feedbackFbkCslRow.WS_ID != DBNull.Value)
                    {
                        foreach (var row in rows)
                        {
                            if (row["FBR_WSCOD"].ToInt32(0) != feedbackFbkCslRow.WS_ID.ToInt32(0))
                                continue;

                            fabdetMonitor_Row = row.ToSpRow<Fabdet_Monitor_Row>();
                            break;
                        }
                    }

                    if (fabdetMonitor_Row is null)
                        fabdetMonitor_Row = rows[0].ToSpRow<Fabdet_Monitor_Row>();
                }
            }

            return fabdetMonitor_Row;
        }

        /// <summary>
        /// Asks the back office to run the automatic stock output and logs the JSON result. Errors
        /// are logged and not rethrown, so Run's chain is not affected; the method returns null on
        /// any failure.
        /// </summary>
        private static IAutoStockOutputResponseDto BackOfficeProcessingMonitoring()
        {
            IAutoStockOutputResponseDto retour = null;
            // -1 is passed as the workstation id to RunAutoStockOutput.
            int idWs = -1;
            try
            {
                Log.WriteLog(LogEventType.Information, "FeedbackProcess start BackOfficeProcessingMonitoring");

                var context = new ContextBase();

                // The context gets the service user information before the API caller is built
                // with it.
                WebApiHelper.UpdateServiceUserInfo(context);

                var consumer = new BackendApiCallerStockMgr(context, ContributorRole.Owner);
                retour = consumer.RunAutoStockOutput(idWs);

                if (retour != null)
                {
                    var retourString = JsonConvert.SerializeObject(retour);
                    Log.WriteLog(LogEventType.Information,
                        "FeedbackProcess BackOfficeProcessingMonitoring result => " + retourString);
                }
            }
            catch (ApiException apiEx)
            {
                // A 404 response is logged only as a warning with its body; any other API error is
                // logged as an error with its response.
                if (apiEx.StatusCode == System.Net.HttpStatusCode.NotFound)
                    Log.WriteLog(LogEventType.Warning, apiEx.GetResponse().ToStringValue());
                else
                {
                    Log.WriteLog(apiEx);
                    Log.WriteLog(LogEventType.Error, apiEx.GetResponse().ToStringValue());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return retour;
        }

        /// <summary>
        /// Marks as exported the export processings of the given workstations, nestings and MEF,
        /// and updates their fabdet monitors, all in one save. A null or empty workstation list
        /// returns an empty set without touching the database. Returns the ids of the processings
        /// marked in this call.
        /// </summary>
        public static HashSet<int> UpdateProcessingExport(List<int> bradavanWs, List<int> bradavanNesting, int mefId)
        {
            HashSet<int> res = new();

            if (bradavanWs is not null && bradavanWs.Count > 0)
            {
                var processing_table = Processing_Factory.GetProcessingExport(bradavanWs, bradavanNesting, mefId);

                List<int> pcsIdTable = new();
                foreach (var pcs_row in processing_table)
                {
                    // Execution and Export_External processings are kept only when PCS_LOT is 1;
                    // other types are always kept.
                    bool manual = pcs_row.PCS_TYP.ToInt32(0) == (int)ProcessingType.Execution
                        || pcs_row.PCS_TYP.ToInt32(0) == (int)ProcessingType.Export_External;

                    if (manual && pcs_row.PCS_LOT.ToInt32(0) != 1)
                        continue;

                    pcsIdTable.Add(pcs_row.PCS_ID.ToInt32(-1));
                }

                // Monitors are loaded only for the kept processings, so skipped ones get no
                // monitoring.
                var fabdetMonitorManager = new FabdetMonitorManager(pcsIdTable.ToArray(), true);
                var fabdetMonitor_Table = fabdetMonitorManager.Load();

                var spDatabase = new SP_Database(); // no transaction manager

                spDatabase.Add(processing_table);
                spDatabase.Add(fabdetMonitor_Table);

                foreach (Processing_Row row in processing_table)
                {
                    // Only processings not yet exported and kept above are marked, so a second
                    // call for the same ids marks nothing and returns an empty set.
                    if (row.PCS_EXP.ToBoolean(false) is false && pcsIdTable.IndexOf(row.PCS_ID.ToInt32(0)) >= 0)
                    {
                        row.PCS_EXP = 1;
                        row.PCS_EXP_DATE = DateTime.Now;
                        fabdetMonitorManager.MonitorProcessing(row);
                        res.Add(row.PCS_ID.ToInt32(0));
                    }
                }

                // Saves the processing flags and the monitor updates together; a failure here is
                // not caught and reaches the caller.
                spDatabase.Save();
            }

            return res;
        }
    }
}
