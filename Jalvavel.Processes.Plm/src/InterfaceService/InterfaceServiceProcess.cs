/*
 * Runs one pass of an interface service: it imports header files for each configured
 * fabrication-job import link, post-processes the cutting-sheet jobs (mefs) that the imports
 * create, and can then read machine alarms. OnRun stores the run parameters in m_Param, then calls
 * InitImport, which loads the link rows into m_LnkTable, then Import, which walks those rows and
 * hands each one to ImportSubDirectory. For each file, ImportSubDirectory creates folders, runs
 * linear and plate nesting, merges the mefs into m_ProductionResult and immediately passes them
 * through profile-group checks, recut checks and export. When the arguments ask for it,
 * CheckAlarms builds the alarm list that goes into the result. InitImport must run before Import,
 * and both rely on m_Param being set first.
 */
#region Using directives

using Microsoft.AspNetCore.SignalR.Client;

using Newtonsoft.Json;

using Jalvavel.ActionScript;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using PelneRen.Client;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Link;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.LinearAuto;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Edition;
using Jalvavel.Fnc;
using VelviLor;
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using ZalneBex;
using Jalvavel.Pni;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.Melbevan;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Nesting.LinearAuto;
using Jalvavel.Processes.Plm.Rensaren;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.Psr;
using Jalvavel.RabbitMQ;
using Jalvavel.RabbitMQ.Model;
using TeldaRia;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Core = ValvoNia;

#endregion

namespace Jalvavel.Processes.Plm.InterfaceService
{
    /// <summary>
    /// An ApplicationProcess that can be cancelled; each run is driven through OnRun and reports
    /// through the base class's log, progress and lifecycle events.
    /// </summary>
    public class InterfaceServiceProcess : ApplicationProcess<InterfaceServiceProcessArgs, InterfaceServiceProcessResult>, IDisposable
    {
        private const string ArchiveFolderName = "arch";

        /// <summary>
        /// Set by OnRun and read by every later step for link ids, the base folder, nesting
        /// options, production ids and the alarm flag.
        /// </summary>
        private RunParam<InterfaceServiceProcessArgs, InterfaceServiceProcessResult> m_Param;
        /// <summary>
        /// Link rows found for the requested ids, filled by InitImport and walked by Import.
        /// </summary>
        private Link_Table m_LnkTable;
        /// <summary>
        /// Mefs waiting for production processing; created on demand, filled only for links listed
        /// in SendToProductionIds, and set back to null by CheckNestingAutomateAndProductionList
        /// after each file.
        /// </summary>
        private CuttingSheetImportInfoList m_ProductionResult;
        /// <summary>
        /// Created lazily by CheckProfileGroup and kept between files; Import resets its company
        /// parameters whenever the current company changes.
        /// </summary>
        private UpdateMefParams m_CheckMefErrorParams;

        /// <summary>
        /// A four-digit year followed by two digits each for month, day, 24-hour hour, minute and
        /// second, with no separators.
        /// </summary>
        public const string TimeStampFormat = "yyyyMMddHHmmss";

        public override string Name
        {
            get
            {
                return "InterfaceServiceProcess";
            }
        }

        public override string Text
        {
            get
            {
                return "Interface service";
            }
        }

        /// <summary>
        /// Enables cancellation for this process.
        /// </summary>
        public InterfaceServiceProcess()
        {
            this.CanCancel = true;
            this.TradStatus = false;
        }
        private bool TryCancelIfRequested()
        {
            if (!this.Cancel) return false;

            this.OnLog(LogEventType.Error, this.Text + " canceled", string.Empty);
            this.OnCancelled(string.Empty);
            return true;
        }

        /// <summary>
        /// Resets the processed counter and loads the link rows for the requested ids. The ids are
        /// logged only when the list is non-empty.
        /// </summary>
        private void InitImport()
        {
            this.NbProcessed = 0;
            if (m_Param.Args.LinkIds != null && m_Param.Args.LinkIds.Count > 0)
            {
                this.OnLog(LogEventType.Info, $"Link ids:  {string.Join(",", m_Param.Args.LinkIds)}", string.Empty);
            }

            // The HashSet merges duplicate ids, so each link row is looked up once.
            m_LnkTable = Link_Factory.GetLinkByIds(new HashSet<int>(m_Param.Args.LinkIds));
        }

        /// <summary>
        /// Walks the loaded link rows and imports each row that is a fabrication-job production
        /// import backed by the service import interface. Other rows are skipped with a warning and
        /// are not counted. When nothing was loaded, it logs only that no interface is available.
        /// </summary>
        private void Import()
        {
            string nbProcessedString;
            if (m_LnkTable != null && m_LnkTable.Count > 0)
            {
                var parametredLinkIds = m_Param.Args.LinkIds;
                // Except yields distinct values, so an id that is requested several times but has
                // no row triggers one warning.
                var existingLinkIds = m_LnkTable.Select(lnkRow => lnkRow.LNK_ID.ToInt32()).ToArray();
                var nonExistingLinkIds = parametredLinkIds.Except(existingLinkIds);
                foreach (var nonExistingLinkId in nonExistingLinkIds)
                {
                    this.OnLog(LogEventType.Warning, $@"Part Family with id {nonExistingLinkId} doesn't exist", string.Empty);
                }

                foreach (var lnkRow in m_LnkTable)
                {
                    // A row is imported only when both checks pass: its type is
                    // FabJobProductionImport and its assembly provides
                    // IServiceFabricationJobImport.
                    if (lnkRow.LNK_TYP.ToEnumType<LinkType>() != LinkType.FabJobProductionImport || lnkRow.CheckAssembly(typeof(IServiceFabricationJobImport)) == false)
                    {
                        this.OnLog(Core.Base.Enums.LogEventType.Warning, $"Import of CncProgram type isn't available in WS interface {lnkRow}", string.Empty);
                        continue;
                    }

                    // The company context is rebuilt only when the row's company differs from the
                    // current one. For example, rows of companies 1, 1 and 2 trigger at most two
                    // rebuilds. The ID is assigned first because the tooling lookups and the
                    // parameter initialization use it.
                    if (CurrentCompany.ID != lnkRow.CPY_ID.ToInt32())
                    {
                        CurrentCompany.ID = lnkRow.CPY_ID.ToInt32(0);
                        CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
                        CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);
                        Param.sBaseFolder = m_Param.Args.PlmBaseFolder;
                        Param_Factory.InitParamCompany();
                        Param_Factory.InitParamCompany_Winsteel(true);
                        // Cached UpdateMefParams are reset so that they are read again for the new
                        // company.
                        if (m_CheckMefErrorParams != null)
                        {
                            m_CheckMefErrorParams.ResetCompanyParams();
                        }
                    }

                    this.OnLog(LogEventType.Information, $"Import file {lnkRow}", string.Empty);



                    // A missing link folder is logged as a warning, and the row still counts as
                    // processed.
                    string linkDir = lnkRow.LNK_DIR.ToString();
                    if (new DirectoryInfo(linkDir).Exists)
                    {
                        this.ImportSubDirectory(lnkRow);
                    }
                    else
                    {
                        this.OnLog(LogEventType.Warning, $"Link folder {lnkRow.LNK_NAM} doesn't exists: {linkDir}", string.Empty);
                    }

                    // Each importable row raises the counter by one and reports progress with -1
                    // and a text message instead of a percentage.
                    var nbProcessed = this.NbProcessed;
                    this.NbProcessed = nbProcessed + 1;
                    nbProcessedString = $"{lnkRow} {this.NbProcessed} of {this.NbTotal} have been processed";
                    this.OnProgressChanged(-1, nbProcessedString, null);
                }
            }
            else
            {
                this.OnLog(LogEventType.Info, $"No datachange interface available", string.Empty);
            }
        }

        /// <summary>
        /// Runs one link's import over its folder. It resolves the import object, lists the
        /// matching files and processes at most the first 100 of them. Each file is renamed,
        /// imported and post-processed, then archived. An exception inside a file's processing is
        /// handled for that file only, and the loop moves on to the next file. An exception outside
        /// the loop ends the method and is logged without a file.
        /// </summary>
        private bool ImportSubDirectory(Link_Row lnkRow)
        {
            bool createAgis = false;

            // The DLL path is used only in log and error messages.
            string dllPath = Path.Combine(Core.Base.Variables.InterfaceFolder, lnkRow.LNK_DLL.ToString());
            // The import runs under the row's user id, which falls back to 0 when the value
            // doesn't convert, with a fixed login name.
            CurrentUser.ID = lnkRow.USR_ID.ToInt32(0);
            CurrentUser.Login = "InterfaceService";

            try
            {
                LinkType linkType = lnkRow.LNK_TYP.ToEnumType<LinkType>();
                // The link type's integer value indexes the interface name list, and the name only
                // appears in the warning below.
                string interfaceName = LinkDllLoader.InterfaceList[(int)linkType];

                ILinkImport iLinkImport = Jalvavel.Processes.Base.Link.LinkHelper.GetLinkImport(lnkRow);
                IFabricationJobImport lnkImport = null;
                // Only a non-null import that implements IFabricationJobImport can go on; anything
                // else ends this link with a warning.
                if (iLinkImport is { } && iLinkImport is IFabricationJobImport)
                {
                    lnkImport = iLinkImport as IFabricationJobImport;
                }
                else
                {
                    this.OnLog(LogEventType.Warning, $"Import of {lnkRow.LNK_NAM} with path '{dllPath}' part family and import type {interfaceName} failed : no import found in WS interface", string.Empty);
                    return false;
                }

                // The row and its deserialized options are given to the import before its file
                // filter is read and before it runs.
                lnkImport.LinkData = lnkRow;
                lnkImport.DeserializeOptions(lnkRow.LNK_OPT.ToString());

                string linkDirName = string.Empty;
                // A null or DBNull directory leaves the name empty. No search is then made, and
                // "No file found in directory" is logged.
                if (!CompareFunctions.NullOrDbNull(lnkRow.LNK_DIR))
                {
                    linkDirName = lnkRow.LNK_DIR.ToString().Trim();
                }

                string fileFilter = lnkImport.GetFileFilter();
                string[] hdrFilesSourceDir = null;
                if (!string.IsNullOrEmpty(linkDirName))
                {
                    SearchOption level = SearchOption.TopDirectoryOnly;
                    if (lnkImport is ILinkFileSearchOptions)
                    {
                        var lnkFileSearchOptions = lnkImport as ILinkFileSearchOptions;
                        level = lnkFileSearchOptions.Level;
                    }

                    hdrFilesSourceDir = Core.Base.Directory.GetFiles(linkDirName, fileFilter, SearchOption.TopDirectoryOnly, true, false);
                }

                if (hdrFilesSourceDir != null && hdrFilesSourceDir.Length != 0)
                {
                    this.OnLog(LogEventType.Info, $"Import of {lnkRow.LNK_NAM} with path '{dllPath}'", string.Empty);
                    // Files beyond the first 100 stay in the folder untouched during this call.
                    // For example, with 250 matches, files 0 to 99 are handled.
                    int maxNbFiles = hdrFilesSourceDir.Length > 100 ? 100 : hdrFilesSourceDir.Length;

                    for (int i = 0; i < maxNbFiles; i++)
                    {
                        string hdrFile = hdrFilesSourceDir[i];
                        // The file is renamed to .processed before the import. If the rename
                        // fails, the result is null and the file is skipped after its log entry.
                        string hdrFileProcessed = MoveFileToProcessedDirectory(hdrFile);
                        string[] paramFiles = new string[] { hdrFileProcessed };
                        this.OnLog(LogEventType.Info, $"Import file {hdrFileProcessed}", string.Empty);
                        if (string.IsNullOrEmpty(hdrFileProcessed)) continue;

                        try
                        {
                            // The import receives a one-element array holding the renamed path.
                            lnkImport.Run(paramFiles, null);

                            bool isMefReturned = false;
                            CuttingSheetImportInfoList mefResults = null;

                            // Only a service import exposes CreatedMefs. The log level below
                            // depends on this: Error when such an import returned no mef ids,
                            // Warning when the import type offers no mef list at all.
                            if (lnkImport is IServiceFabricationJobImport)
                            {
                                mefResults = (lnkImport as IServiceFabricationJobImport).CreatedMefs;
                                isMefReturned = true;
                            }

                            List<int> mefIds = null;
                            if (mefResults != null && mefResults.Count() > 0)
                            {
                                mefIds = mefResults.GetAllMefIds();
                                if (mefIds.Count > 0)
                                {
                                    // LaunchProductionList writes one "Post of mef" log entry for
                                    // each id.
                                    mefIds.ForEach(new Action<int>(this.LaunchProductionList));
                                }
                            }

                            if (mefIds == null || mefIds.Count == 0)
                            {
                                this.OnLog((isMefReturned) ? LogEventType.Error : LogEventType.Warning, "No AGI file were exported", string.Empty);
                            }

                            // For every returned entry, a folder named after its mef id is created
                            // under the met parts path and under the met ini path when it doesn't
                            // exist yet.
                            if (mefResults != null && mefResults.GetMefIds().Count > 0)
                            {
                                foreach (var info in mefResults)
                                {
                                    var metPartsFolderWs = System.IO.Path.Combine(SolrozoPathHelper.GetMetPartsPath(), info.MefId.ToString());
                                    if (!System.IO.Directory.Exists(metPartsFolderWs))
                                        System.IO.Directory.CreateDirectory(metPartsFolderWs);
                                    var metIniFolderWs = System.IO.Path.Combine(SolrozoPathHelper.GetMetIniPath(), info.MefId.ToString());
                                    if (!System.IO.Directory.Exists(metIniFolderWs))
                                        System.IO.Directory.CreateDirectory(metIniFolderWs);
                                }

                                // NestingAutoIds is keyed by link id; linear auto nesting runs
                                // only for links that have an entry.
                                if (this.m_Param.Args.NestingAutoIds is { })
                                {
                                    if (m_Param.Args.NestingAutoIds.TryGetValue(lnkRow.LNK_ID.ToInt32(), out var nestingAutoParams))
                                    {

                                        this.LinearNestingAuto(mefResults, nestingAutoParams);
                                    }
                                }

                                // Plate nesting is recalculated after linear nesting, for
                                // rectangle entries only.
                                this.RecalcPlateNesting(mefResults);

                                if (m_ProductionResult is null)
                                {
                                    m_ProductionResult = new CuttingSheetImportInfoList();
                                }

                                // Mefs are queued for production only when this link's id is in
                                // SendToProductionIds.
                                var sendToProductionId = m_Param.Args.SendToProductionIds;
                                if (sendToProductionId?.Count > 0)
                                {
                                    if (m_Param.Args.SendToProductionIds.Contains(lnkRow.LNK_ID.ToInt32()))
                                    {
                                        m_ProductionResult.Merge(mefResults);
                                    }
                                }

                                // Because the queue is processed and cleared here, the production
                                // steps run once per imported file and not once per run.
                                this.CheckNestingAutomateAndProductionList();
                            }

                            try
                            {
                                // The working file is archived into a ".arch" subfolder of the
                                // link folder. The archived copy, which still carries .processed,
                                // is then renamed back to the extension of the original file.
                                string fileArchived = ValvoNia.Base.Directory.ArchiveFile(hdrFileProcessed, Path.Combine(linkDirName, ".arch"));
                                if (File.Exists(fileArchived))
                                {
                                    File.Move(fileArchived, Path.ChangeExtension(fileArchived, Path.GetExtension(hdrFile)));
                                }
                            }
                            catch (Exception ex)
                            {
                                // An archiving failure is reported like an import failure,
                                // including the attempt to copy the file into the error archive.
                                this.ManageError(ex, lnkRow, dllPath, hdrFileProcessed);
                            }

                        }
                        catch (Exception ex)
                        {
                            // Failures of the import or of the mef post-processing skip the
                            // archiving step. ManageError logs them and moves the .processed file
                            // into the error archive.
                            this.ManageError(ex, lnkRow, dllPath, hdrFileProcessed);
                        }
                    }
                }
                else
                {
                    this.OnLog(LogEventType.Warning, $"No file found in directory", string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Failures outside the file loop, such as resolving the import or listing files,
                // are logged without a header file, so nothing is archived.
                this.ManageError(ex, lnkRow, dllPath);
            }

            return createAgis;
        }

        /// <summary>
        /// Builds an error message from the link name, the path and the exception message, adding
        /// one level of inner-exception message and any loader exception messages. The message is
        /// always logged. When a header file is given, the file is also archived into a
        /// ".errorarch" folder beside it, with the message written to a .txt file next to it. Any
        /// failure during that archiving is ignored, so this method does not throw from there.
        /// </summary>
        private void ManageError(Exception ex, Link_Row lnkRow, string path, string headerFile = null)
        {
            StringBuilder sbMsg = new StringBuilder();
            sbMsg.AppendFormat("Import of {0} with path '{1}' error: '{2}'" + Environment.NewLine,
                lnkRow.LNK_NAM,
                path,
                ex.InnerException != null ? ex.Message + Environment.NewLine + ex.InnerException.Message : ex.Message);
            if (ex is ReflectionTypeLoadException)
            {
                Exception[] ieList = (ex as ReflectionTypeLoadException).LoaderExceptions;
                for (int i = 0; i < ieList.Length; ++i)
                {
                    Exception subEx = ieList[i];
                    sbMsg.AppendLine(subEx.Message);
                }
            }

            this.OnLog(LogEventType.Error, sbMsg.ToString(), string.Empty);

            if (!string.IsNullOrWhiteSpace(headerFile))
            {
                try
                {
                    string archFile = Core.Base.Directory.ArchiveFile(headerFile, Path.Combine(Path.GetDirectoryName(headerFile), ".errorarch"));
                    // The log file takes the archived file's name with its extension replaced by
                    // .txt.
                    string logFile = Path.ChangeExtension(archFile, ".txt");
                    File.WriteAllText(logFile, sbMsg.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the profile-group check, then the recut check, then the export, in that order, when
        /// the queue holds mef ids. The queue is cleared in both cases.
        /// </summary>
        private void CheckNestingAutomateAndProductionList()
        {
            if (m_ProductionResult != null)
            {
                if (m_ProductionResult.GetMefIds().Count > 0)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Info, "Processing of mefs created by AGI import", "");
                    this.CheckProfileGroup();
                    this.CheckProductionMefs();
                    this.ExportMefsToProduction();
                }
                else
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, "The mef list is empty", "");
                }

                m_ProductionResult = null;
            }
        }

        /// <summary>
        /// Runs the recut check over the queued mef ids with SaveMode on, and disposes the check
        /// whether or not it throws.
        /// </summary>
        private void CheckProductionMefs()
        {
            var bradavanMefIds = m_ProductionResult?.GetMefIds();
            if (bradavanMefIds?.Count > 0)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, $"Check of the mefs to recut {string.Join(",", bradavanMefIds)}", "");

                CheckProductionMef check = new CheckProductionMef();
                try
                {
                    check.BradavanMef = bradavanMefIds;
                    check.SaveMode = true;
                    check.Run();
                }
                finally
                {
                    if (check != null)
                    {
                        check.Dispose();
                    }
                }


            }
        }

        /// <summary>
        /// Loads the saved check parameters into a new UpdateMef, runs it over the queued mef ids,
        /// then copies its nesting mef list into its machining mef list before disposal. The
        /// handler is subscribed before Run so that the profile-group verification requests raised
        /// during Run reach CheckProfileGroupEventHandler.
        /// </summary>
        private void CheckProfileGroup()
        {
            CuttingSheetImportInfoList mefIdList = m_ProductionResult;
            if (mefIdList?.GetMefIds().Count > 0)
            {
                if (m_CheckMefErrorParams is null)
                {
                    // Created once and reused for later files, and reset by Import when the
                    // company changes.
                    m_CheckMefErrorParams = new UpdateMefParams();
                }
                List<int> bradavanMef = mefIdList.GetMefIds();
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Check of the profile group index error for mefIds " + string.Join(",", bradavanMef), "");
                Jalvavel.Processes.Plm.Nesting.UpdateMef dialog = new Jalvavel.Processes.Plm.Nesting.UpdateMef();
                try
                {
                    m_CheckMefErrorParams.SetParams(dialog);
                    dialog.UpdateVerifGrp -= CheckProfileGroupEventHandler;
                    m_CheckMefErrorParams.GetParams(dialog);

                    dialog.BradavanMefNesting = mefIdList.GetMefIds();
                    dialog.UpdateVerifGrp += new UpdateMef.UpdateVerifGrpEventHandler(this.CheckProfileGroupEventHandler);
                    dialog.Run();
                    dialog.BradavanMefUsi = dialog.BradavanMefNesting;
                }
                finally
                {
                    if (dialog != null)
                    {
                        dialog.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Runs a CheckProfileGroup over the mef ids carried by the event and disposes it
        /// afterwards.
        /// </summary>
        private void CheckProfileGroupEventHandler(object sender, UpdateMefVerifGrpEventArgs e)
        {
            CheckProfileGroup checkProfileGroup = new CheckProfileGroup("InterfaceService", "CheckProfileGroup", e.BradavanMef, null);
            try
            {
                checkProfileGroup.Run();
            }
            finally
            {
                if (checkProfileGroup != null)
                {
                    checkProfileGroup.Dispose();
                }
            }
        }

        /// <summary>
        /// Exports each queued mef separately. Names are taken from the fabrication job rows when
        /// that lookup returns a table; otherwise the mef id fallback is used.
        /// </summary>
        private void ExportMefsToProduction()
        {
            CuttingSheetImportInfoList mefIdList = m_ProductionResult;
            if (mefIdList?.GetMefIds().Count > 0)
            {
                List<int> bradavanMefIds = m_ProductionResult.GetMefIds();
                Dictionary<int, string> mefNames = null;
                var fabjobTable = Fabjob_Factory.GetByMefIds(bradavanMefIds.ToArray());
                if (fabjobTable != null)
                {
                    mefNames = fabjobTable.ToDictionary(fabjobRow => fabjobRow.MEF_ID.ToInt32(), fabjobRow => fabjobRow.MEF_NAM.ToString());
                }

                bradavanMefIds.ForEach(mefId =>
                {
                    this.ExportToProduction(mefId, mefNames);
                });
            }
        }

        /// <summary>
        /// Runs one ExportToProductionProcess for the whole mef with exports enabled. When no name
        /// is known, it uses "mef_" plus the id, for example "mef_42" for id 42.
        /// </summary>
        private void ExportToProduction(int mefId, Dictionary<int, string> mefNames)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Post of mef " + mefId.ToString(), "");
            ExportToProductionProcess process = new ExportToProductionProcess();
            try
            {
                ExportToProductionArgs args = new ExportToProductionArgs();
                args.MefId = mefId;
                if (mefNames != null && mefNames.ContainsKey(mefId))
                {
                    args.MefName = mefNames[mefId];
                }
                else
                {
                    args.MefName = "mef_" + mefId.ToString();
                }
                args.EntireMef = true;
                args.RunExports = true;
                process.Run(args);
            }
            finally
            {
                if (process != null)
                {
                    process.Dispose();
                }
            }

        }

        /// <summary>
        /// Renames the file in place by swapping its extension, for example job.xml becomes
        /// job.processed. File.Move throws when the target already exists, and the method then logs
        /// the error and returns null.
        /// </summary>
        private string MoveFileToProcessedDirectory(string file)
        {
            string processedFile = Path.ChangeExtension(file, ".processed");
            try
            {
                File.Move(file, processedFile);
            }
            catch (Exception ex)
            {
                processedFile = null;
                this.OnLog(ex, string.Empty);
            }

            return processedFile;
        }

        /// <summary>
        /// Recalculates plate nesting for each entry whose nesting type is Rectangle and does
        /// nothing for a null or empty list. The material equality table is read again for each
        /// such entry, and the list stays null when the table is empty.
        /// </summary>
        public void RecalcPlateNesting(CuttingSheetImportInfoList mefResults)
        {
            if(mefResults != null && mefResults.Count > 0)
            {
                if (mefResults.Any(info => info.NestingType == NestingType.Rectangle))
                {
                    mefResults.ForEach(info =>
                    {
                        if (info.NestingType == NestingType.Rectangle)
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Recalc plate nesting : " + info.MefId.ToString(), "", "");
                            using (var process = new Jalvavel.Processes.Plm.Met.RecalcPlateNesting())
                            {
                                MaterialEqualityList items = null;
                                var params_Table = NormeLin.Base.MaterialEquality.MaterialEquality_Factory.GetAll();
                                if (params_Table.Count > 0)
                                {
                                    items = new MaterialEqualityList(params_Table);
                                }

                                // The positional arguments pass the entry's mef id, nesting id and
                                // nesting number, the material equality list and three boolean
                                // flags. The IsRefreshAgi flag is then set separately.
                                var args = new Jalvavel.Processes.Plm.Met.RecalcPlateNestingRunArgs(info.MefId, info.NestingId, info.NestingNumber, null, null, null, null, null, items, null, null, null, null, true, true, false);
                                args.IsRefreshAgi = true;
                                process.Run(args);
                            }
                        }
                    });
                }

            }
        }

        /// <summary>
        /// Collects the nesting ids of the Linear entries and runs automatic linear nesting for
        /// each one. A null list does nothing.
        /// </summary>
        public void LinearNestingAuto(CuttingSheetImportInfoList mefResults, NestingAutoParams nestingAutoParams)
        {
            var nestIds = mefResults?.Where(info => info.NestingType == NestingType.Linear).Select(i => i.NestingId).ToList();
            if (nestIds?.Count > 0)
            {
                foreach (var id in nestIds)
                {
                    this.LinearNestingAuto(id, nestingAutoParams);
                }
            }
        }

        /// <summary>
        /// Loads the nesting, derives the linear parameters from the given options, runs the
        /// algorithm into a profile collection, sorts its solutions, writes the chosen solution and
        /// saves. An invalid nesting is logged as a warning. Any exception is written to the global
        /// log and not rethrown, so the caller moves on to the next nesting id.
        /// </summary>
        public void LinearNestingAuto(int nesId, NestingAutoParams nestingAutoParams)
        {
            try
            {
                var nestingAutoData = new NestingAutoData(nesId);
                if (nestingAutoData.IsValid())
                {
                    var nestingParameter = nestingAutoData.GetLinearParameter(nestingAutoParams);
                    var linearAuto = nestingAutoData.GetLinearAuto(nestingParameter);
                    var profileAutoCollection = new ProfileAutoCollection();

                    {
                        new Algo()
                        {
                            ProfileAutoCollection = profileAutoCollection,
                            LinearAuto = linearAuto
                        }.Start();

                        profileAutoCollection.SetProfileAutoCollection(linearAuto);
                        profileAutoCollection.DefaultStockType = linearAuto.DefaultStockType;

                        // A non-zero NbRepereMaxi uses the plain sort. Otherwise solutions are
                        // sorted by priority, with the flag true only when BarWithSamePriority is
                        // MaxNumber.
                        if (linearAuto.LinearParameter.NbRepereMaxi != 0)
                        {
                            profileAutoCollection.SortSolutions();
                        }
                        else
                        {
                            profileAutoCollection.SortSolutionsByPriority(linearAuto.LinearParameter.BarWithSamePriority == PriorityNesting.MaxNumber);
                        }

                        if (linearAuto.LinearParameter.ManualChoice)
                        {
                            // Manual choice can't be served here. The exception is caught below,
                            // so nothing is written or saved for this nesting.
                            throw new NotSupportedException();
                        }

                        profileAutoCollection.CreateSolutionInOptimizeCuttingViewTable(linearAuto, 0);
                    }
                    nestingAutoData.Save();
                }
                else
                {
                    this.OnLog(LogEventType.Warning, $"No profileconfig in nesting number {nesId}", string.Empty);
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, $"InterfaceServiceProcess : [LinearNestingAuto0] Error for automatic nesting {nesId}: {ex.Message}", "", "");
            }
        }

        /// <summary>
        /// Reads the previous alarms from AlarmError.txt, queries every machine that
        /// IsTelsazoMachine accepts and returns the new alarms found, or null when there are none.
        /// Rensaren and XBlade machines are read in one batch; every other machine is read on its
        /// own, and its alarm is dropped when it matches a previous alarm by key and value.
        /// </summary>
        private WsAlarmList CheckAlarms()
        {
            WsAlarmList returnList = null;
            WsAlarmList lastAlarms = null;
            string file = Variables.ApplicationPath + "//AlarmError.txt";
            try
            {
                if (File.Exists(file))
                {
                    string[] lines = File.ReadAllLines(file);
                    if (lines.Length > 0)
                    {
                        foreach (string str in lines)
                        {
                            // Leading spaces are allowed before the marker. A line needs a
                            // semicolon after its first character, for example "[METERROR]12;3"
                            // gives key 12 and value 3.
                            if (str.ToTrim().StartsWith("[METERROR]"))
                            {
                                int startIndex = str.IndexOf(";");
                                if (startIndex > 0)
                                {
                                    // The key is everything before the first semicolon, with the
                                    // marker removed, converted with ToInt32.
                                    int key = str.Left(startIndex).Replace("[METERROR]", string.Empty).Trim().ToInt32();
                                    // The value is everything after the first semicolon.
                                    int value = str.Substring(startIndex + 1).ToInt32();
                                    if (lastAlarms == null) lastAlarms = new WsAlarmList();
                                    lastAlarms.Add(new WsAlarm(0, key, value));
                                }
                            }
                        }
                    }
                    else
                    {
                        this.OnLog(LogEventType.Warning, $"Alarm file is empty.", string.Empty);
                        // An existing but empty file holds no previous alarms; the machines are
                        // still queried.
                    }
                }
            }
            catch (Exception ex)
            {
                // A read failure is logged and the machines are still queried, with whatever
                // previous alarms were read before the failure.
                ValvoNia.Base.Log.WriteLog(ex, "", "", false);
            }

            var wsTable = Ws_Factory.GetWsAlarmQueryable();            

            if (wsTable != null && wsTable.Count > 0)
            {
                this.OnLog(LogEventType.Info, $"[Debug]search alarms on ws list {string.Join(",",wsTable.Select(ws => ws.WS_NAM.ToTrim()))}.", string.Empty);

                List<RensarenSupervisorReaderWsArgs> rensarenArgs = null;
                List<Ws_Row> rensarenWsRowList = null;

                foreach (var wsRow in wsTable)
                {
                    // The WS_ACK_BS column is multiplied by 60, so 5 gives a delay of 300.
                    int delay = wsRow["WS_ACK_BS"].ToInt32() * 60;
                    if (!wsRow.IsTelsazoMachine())
                        continue;
                    wsRow.WS_NAM.ToString();
                    wsRow.WS_ID.ToInt32();

                    // Rensaren and XBlade machines are gathered so they can be read in a single
                    // call after the loop; all other machines are read one by one.
                    if (wsRow.IsRensarenOrXBladeCnc())
                    {
                        if (rensarenArgs == null) rensarenArgs = new List<RensarenSupervisorReaderWsArgs>();
                        if (rensarenWsRowList == null) rensarenWsRowList = new List<Ws_Row>();
                        var rensarenWsArg = new RensarenSupervisorReaderWsArgs();
                        rensarenArgs.Add(rensarenWsArg);
                        rensarenWsRowList.Add(wsRow);
                        rensarenWsArg.WsType = wsRow.WS_TYP.ToEnumType<WsType>();
                        rensarenWsArg.WsId = wsRow.WS_ID.ToInt32();
                        rensarenWsArg.WsIpAddress = wsRow.WS_IP_ADDRESS.ToString();
                    }
                    else
                    {
                        using (var melbevanAlarmReader = new MelbevanAlarmReader())
                        {
                            var melbevanArgs = new MelbevanAlarmReaderArgs();
                            melbevanArgs.WsRow = wsRow;
                            var result = melbevanAlarmReader.Run(melbevanArgs);
                            if (result != null)
                            {
                                if (!result.IsAlarmEmpty())
                                {
                                    if (lastAlarms != null && lastAlarms.Count > 0)
                                    {
                                        if (lastAlarms.Exists((WsAlarm match) => match.Key == result.Alarm.Key && match.Value == result.Alarm.Value))
                                        {
                                            this.OnLog(LogEventType.Warning, $"The alarm {result.Alarm} was already triggered in last alarm check.", string.Empty);
                                            // Skipping inside the using block still disposes the
                                            // reader.
                                            continue;
                                        }
                                    }

                                    if (returnList == null)
                                    {
                                        returnList = new WsAlarmList();
                                    }
                                    result.Alarm.Delay = delay;
                                    // EMP_ID holds comma-separated ids, so "3,7" gives the list 3
                                    // and 7.
                                    result.Alarm.EmpIdList = wsRow["EMP_ID"].ToStringValue( string.Empty).Split(',').Select(bn => bn.ToInt32()).ToList();
                                    returnList.Add(result.Alarm);
                                }
                            }
                        }
                    }
                }
                if (rensarenArgs != null && rensarenArgs.Count > 0)
                {
                    using (var rensarenReader = new RensarenSupervisorReader())
                    {
                        var rensarenReaderArgs = new RensarenSupervisorReaderArgs();
                        // All gathered Rensaren and XBlade machines are read in one call, with no
                        // message dictionary and no language.
                        rensarenReaderArgs.WsArgs = rensarenArgs.ToArray();
                        rensarenReaderArgs.DicAlarmMsg = null;
                        rensarenReaderArgs.Language = null;
                        var rensarenReaderResult = rensarenReader.Run(rensarenReaderArgs);
                        if (rensarenReaderResult != null)
                        {
                            if (rensarenReaderResult.WsItems != null && rensarenReaderResult.WsItems.Length > 0)
                            {
                                foreach (var wsItem in rensarenReaderResult.WsItems)
                                {
                                    // Only a positive AlarmNumber counts as an active alarm;
                                    // Rensaren alarms are not compared with the last alarm file.
                                    if (wsItem.AlarmNumber > 0)
                                    {
                                        if (returnList == null)
                                        {
                                            returnList = new WsAlarmList();
                                        }

                                        var alarm = new WsAlarm()
                                        {
                                            WsId = wsItem.WsId,
                                            Key = wsItem.AlarmNumber,
                                            Value = wsItem.AlarmParameter
                                        };

                                        this.OnLog(LogEventType.Info, $"[Debug]Rensaren alarm : {alarm}.", string.Empty);

                                        if (rensarenWsRowList != null && rensarenWsRowList.Count > 0)
                                        {
                                            // The result is matched back to its machine row by
                                            // WsId to fill in the name, delay and employee ids. An
                                            // alarm with no matching row keeps only its machine
                                            // id, key and value.
                                            var wsRow = rensarenWsRowList.FirstOrDefault(x => x.WS_ID.ToInt32() == wsItem.WsId);
                                            if(wsRow is {})
                                            {
                                                alarm.WsName = wsRow.WS_NAM.ToString();
                                                alarm.Delay = wsRow["WS_ACK_BS"].ToInt32() * 60;
                                                alarm.EmpIdList = wsRow["EMP_ID"].ToStringValue(string.Empty).Split(',').Select(bn => bn.ToInt32()).ToList();
                                            }
                                        }

                                        returnList.Add(alarm);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.OnLog(LogEventType.Warning, $"There is no alarm to search.", string.Empty);
            }

            return returnList;
        }

        /// <summary>
        /// Null arguments throw before the try block, so that error reaches the caller instead of
        /// the Aborted event. Import and the alarm check each have their own catch, so a failure in
        /// one still lets the other run and the run completes. A failure in InitImport goes to the
        /// outer catch, aborts the run and leaves no result.
        /// </summary>
        protected override void OnRun(RunParam<InterfaceServiceProcessArgs, InterfaceServiceProcessResult> param)
        {
            if (param.Args == null)
            {
                throw new ArgumentNullException("No arguments");
            }

            m_Param = param;
            this.OnLog(LogEventType.Information, this.Text + " started", "");
            this.OnStarted(Traduction.TradWord("Recherche d'erreurs sur les bases:"));

            try
            {
                this.OnInitializing(Traduction.TradWord("Initializing..."));

                InitImport();
                WsAlarmList wsAlarmList = null;
                try
                {
                    Import();
                }
                catch (Exception ex)
                {
                    this.OnLog(ex, "");
                }

                try
                {
                    if (m_Param.Args.CheckAlarms)
                    {
                        wsAlarmList = CheckAlarms();
                    }
                    else
                    {
                        this.OnLog(Core.Base.Enums.LogEventType.Warning, $"{this.Text} CheckAlarms disabled!", string.Empty);

                    }
                }
                catch (Exception ex)
                {
                    this.OnLog(ex, "");
                }


                // The result always carries null as its first value and the alarm list, which is
                // null when alarms were disabled, failed or found nothing.
                param.Result = new InterfaceServiceProcessResult(null, wsAlarmList);

                this.OnLog(LogEventType.Information, this.Text + " completed", "");
                this.OnCompleted(Traduction.TradWord("Completed"));
            }
            catch (Exception ex)
            {
                this.OnLog(ex, $"Error while launching {this.Text}");
                this.OnAborted(ex);
            }
        }

        /// <summary>
        /// Disposes the base first, then drops the references to the link rows, the production
        /// queue and the run parameters.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            m_LnkTable = null;
            m_ProductionResult = null;
            m_Param = null;
        }

        /// <summary>
        /// Writes only a log entry naming the mef id.
        /// </summary>
        private void LaunchProductionList(int mefId)
        {
            this.OnLog(LogEventType.Info, $"Post of mef {mefId}", string.Empty);
        }
    }
}
