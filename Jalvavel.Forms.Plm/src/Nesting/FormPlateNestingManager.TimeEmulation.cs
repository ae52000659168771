/*
 * Runs two workflows for the plate nesting manager. TimeEmulation looks up the workstation
 * parameters and program names of the current nesting, then starts a TimeEmulationProcess2 inside
 * a FormProcess. OpenSolrozoForMaterial loads the material's nesting and opens the doc viewer on a
 * file path. When the viewer reports completion and the file no longer matches its earlier state,
 * it updates the stage, saves and backs up the agi file; otherwise it restores the backup. In
 * Autocut2020 mode, DocViewer_SolrozoMessage handles viewer messages and is subscribed only while
 * the viewer session lasts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Plan.TaskEditor;
using VelviLor;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.TimeCalculation.Plate;
using Img = Jalvavel.Forms.Plm.Properties.Resources;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Réalise l'emulation d'un POU
        /// </summary>
        private void TimeEmulation()
        {
            try
            {
                // The workstation id comes from the selected cutting optimisation, while the
                // nesting number and MEF id come from the current nesting row.
                var wsId = selectedOptimizeCutting.WS_ID.ToInt32();
                var nesBon = nestingRow.NES_BON.ToInt32();
                var mefId = nestingRow.MEF_ID.ToInt32();
                // Rows whose WS_ID cannot be converted count as 0, so they never match a real
                // workstation. The query is deferred and is evaluated again by each later
                // Select/FirstOrDefault.
                var wsParam = wsParamTable.Where(r => r.WS_ID.ToInt32(0) == wsId);
                // Emulation goes ahead only if the first matching row has WPM_N true and the
                // TTSTimer feature is authorised. With no matching row, FirstOrDefault yields
                // false and nothing happens.
                if (wsParam.Select(r => r.WPM_N.ToBoolean(false)).FirstOrDefault() && VelviLor.Manager.HaveAutorisation(Features.TTSTimer))
                {
                    Log.WriteLog(LogEventType.Information, $"WSNAME  : {wsId}");
                    // WPM_C holds the base program directory. A null value becomes null here and
                    // falls through to the warning branch below.
                    var pgmDir = wsParam.Select(r => r.WPM_C?.ToString()).FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(pgmDir))
                    {
                        Log.WriteLog(LogEventType.Information, $"BASE NESTING PATH : {pgmDir}");
                        // A null or empty dictionary skips the emulation without any message.
                        var dicPgmNames = SolrozoHelper.GetPgmNames(nesBon, nestingRow.MEF_ID.ToInt32(), ActcutManager.DetectedVersion);
                        // si l'on trouve des programme alors on peut faire l'emulation
                        if (dicPgmNames != null && dicPgmNames.Count > 0)
                        {
                            // The process and its form are both disposed when these using blocks
                            // end, just after RunWorkerAsync returns.
                            using (var proc = new TimeEmulationProcess2(pgmDir))
                            {
                                using (var bgw = new FormProcess(proc, true))
                                {
                                    // The custom launcher button is offered only for two customer
                                    // names. The match is case-insensitive because the name is
                                    // upper-cased before Contains.
                                    if (Manager.CustomerName.ToUpper().Contains("LORMERA") ||
                                        Manager.CustomerName.ToUpper().Contains("PRINOREL"))
                                    {
                                        Log.WriteLog(LogEventType.Information, "Creating TELSAZO program launcher", LogStreams.DEBUG, "");
                                        var telsazoLauncher = new TelsazoProgramLaucher(pgmDir);
                                        // An invalid launcher leaves the custom button hidden, and
                                        // the form still runs the emulation.
                                        if (telsazoLauncher.IsValid)
                                        {
                                            bgw.ButtomCustomVisible = true;
                                            bgw.ButtomCustomIcon = telsazoLauncher.Icon;
                                            bgw.ButtomCustomText = telsazoLauncher.Text;
                                            // The lambda captures the launcher, so Run is called
                                            // only when the user clicks the button.
                                            bgw.ButtonCustomClick += (s, e) => telsazoLauncher.Run();
                                        }
                                        else
                                            Log.WriteLog(LogEventType.Information, "DMFICEP file not found in nesting launched by POU", LogStreams.DEBUG, "");
                                    }
                                    Log.WriteLog(LogEventType.Information, "TELSAZO OK", LogStreams.DEBUG, "");
                                    bgw.LogEnabled = true;
                                    bgw.StartLogMode(false);
                                    Log.WriteLog(LogEventType.Information, $"P: NesBon: {nesBon} - DWS_ID: {wsId} - NMT_ID: {mefId}", LogStreams.DEBUG, "");
                                    // The run argument bundles the program dictionary with the
                                    // three ids read at the start.
                                    bgw.RunWorkerAsync(new TimeEmulationProcess2RunArg() { DicGuidFnc = dicPgmNames, NesBon = nesBon, WsId = wsId, MefId = mefId });
                                }
                            }
                        }
                    }
                    else
                        Log.WriteLog(LogEventType.Warning, $"WSNAME  : {wsId} n'a pas de path");
                }
            }
            catch (Exception err)
            {
                // Any failure in the lookups or the process is shown to the user and not rethrown.
                ElnoRa.MessageBox.Show(err);
            }
        }
        private void OpenSolrozoForMaterial(MaterialData material, bool isMachiningPlate = false)
        {
            Log.WriteLog(LogEventType.Error, "Entrée dans methode OpenSolrozoForMaterial");
            try
            {
                // The nesting must be loaded before the viewer proxy is built for the material's
                // workstation.
                LoadNestingWithActcut(material);

                var docViewerProxy = new DocViewerApplicationProxy(ActcutManager.GetDocViewerApplicationInstance(material.WsName));
                string mainFi = "";
                // In Autocut2020 mode a machining plate opens every distinct NoPlInPg joined by
                // "+". For example, nestings with values 1, 1 and 2 give "1+2". An empty list
                // leaves mainFi as an empty string.
                if (ActcutManager.DetectedVersion == ActcutVersion.Autocut2020)
                {
                    docViewerProxy.SolrozoMessage += DocViewer_SolrozoMessage;
                    if (isMachiningPlate)
                    {
                        var l = material?.PlateNestings?.Select(p => p.NoPlInPg)?.Distinct()?.ToList();
                        if (l != null && l.Count > 0)
                            mainFi = string.Join("+", l);
                    }
                    else
                        mainFi = GetNestingFilePath(material);
                }
                else
                    mainFi = Path.Combine(SolrozoPathHelper.GetMetResulPath(), material.GetFileName());
                // The comparer is built before the viewer runs, so the IsEqual check afterwards
                // compares against the state captured here.
                var nestInfosComparer = new NestingInfosListComparer(mainFi); //comparer return true if is equal

                if (ActcutManager.DetectedVersion == ActcutVersion.Autocut2020)
                {
                    try
                    {
                        // The finally block detaches the handler even if the viewer throws.
                        // Without it, each later open would add another subscription and show
                        // every message more than once.
                        OpenDocViewerForPlateMachiningAndWaitClosing(docViewerProxy, mainFi);
                    }
                    finally
                    {
                        docViewerProxy.SolrozoMessage -= DocViewer_SolrozoMessage;
                    }
                }
                else
                {
                    // A 64-bit process goes through WaitRunSolrozoProcess, while a 32-bit one
                    // calls Run on the proxied object directly. Both paths pass the path in double
                    // quotes.
                    if (Environment.Is64BitProcess)
                    {
                        ActcutManager.WaitRunSolrozoProcess<IDocViewerApplication>(mainFi.DoubleQuotes(), true, docViewerProxy);
                    }
                    else
                    {
                        docViewerProxy.Obj.Run(mainFi.DoubleQuotes());
                    }
                }

                // Changes are kept only when the file differs and the viewer reports
                // ActionComplete. Any other outcome restores the agi backup taken earlier.
                if (!nestInfosComparer.IsEqual(mainFi) && docViewerProxy.Obj.ActionComplete)
                {
                    // Saving depends on UpdateStage returning true. The agi backup below happens
                    // whether or not the stage was updated.
                    if (UpdateStage(material, SolrozoConstants.PlateNesting.NestingStage.TimeEmulationDone, -1))
                    {
                        // CNC player times are recomputed only outside Autocut2020 mode.
                        if (ActcutManager.DetectedVersion != ActcutVersion.Autocut2020)
                            UpdateCncPlayerTime(false, null, nestBarTable);

                        Action_Save();
                    }
                    //Backup agi
                    agiFiManager.BackupAgiFile(material);


                    // Autocut must be saved on exit
                    if (ActcutManager.DetectedVersion == ActcutVersion.Autocut2020)
                        Action_Save();
                }
                else
                    agiFiManager.RestoreBackup(material);

                // The save state is refreshed on both the kept and the restored path.
                RefreshSave();
            }
            catch (Exception err)
            {
                ElnoRa.MessageBox.Show(err);
            }
        }

        /// <summary>
        /// Runs OpenAndWaitCloseDocViewer inside a background worker form with progress reporting
        /// on, cancellation off, untranslated texts and auto-close in log mode.
        /// </summary>
        private void OpenDocViewerForPlateMachiningAndWaitClosing(DocViewerApplicationProxy docViewer, string args)
        {
            using (var bgwProcess = new BackGroundWorkerForm(false, false, false))
            {
                DoWorkEventHandler doWork = (s, e) => OpenAndWaitCloseDocViewer(bgwProcess, docViewer, args);
                bgwProcess.WorkerSupportsCancellation = false;
                bgwProcess.WorkerReportsProgress = true;
                bgwProcess.TradText = false;
                bgwProcess.TradStatusText = false;
                bgwProcess.Text = "BackgroundWorker Docviewer";
                bgwProcess.LogModeAutoClose = true;
                bgwProcess.DoWork += doWork;
                try
                {
                    bgwProcess.RunWorkerAsync();
                }
                finally
                {
                    // The handler is removed once RunWorkerAsync returns, so a reused form would
                    // not run the doc viewer twice.
                    bgwProcess.DoWork -= doWork;
                }
            }
        }

        /// <summary>
        /// Traite les messages du DocViewer
        /// Actcut 2020
        /// </summary>
        void DocViewer_SolrozoMessage(string s)
        {
            // Every message is logged before any prefix test.
            Log.WriteLog(LogEventType.Error, "Message : " + s);
            // For a plate-to-send message, the prefix is stripped and the rest is combined with
            // the work document folder to form the path shown in the warning.
            if (s.StartsWith(SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage___PPlateNester___PlateToSend))
            {
                ElnoRa.MessageBox.Show($"{Traduction.TradWord("Ordre de fabrication non compatible avec une raffinement mécanique.")}{Environment.NewLine}{Environment.NewLine}{Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), s.Replace(SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage___PPlateNester___PlateToSend, ""))}", Traduction.TradWord("Envoi raffinement"));
            }
            else if (s.StartsWith(SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send))
            {
                List<string> files;
                if (ActcutManager.DetectedVersion == ActcutVersion.Autocut2020)
                {
                    // For a send message, the work document folder is searched with the pattern of
                    // the message plus a fixed suffix. Each match is passed to an external
                    // process, wrapped on both sides by the same argument constant. Outside
                    // Autocut2020 mode nothing is done.
                    files = Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), s + SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send___fpi).ToList();

                    if (files.Count > 0)
                        files.ForEach(file => System.Diagnostics.Process.Start(SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send__TortoiseProc__tortoiseargs, SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send___argsend + file + SolrozoResult.Plate.SolrozoPlateNestingManager_DocViewer_SolrozoMessage__Send___argsend));
                }
            }
        }
    }
}
