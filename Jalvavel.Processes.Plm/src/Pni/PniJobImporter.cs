/*
 * Imports PNI nesting job files into the application as a cancellable process. OnRun validates the
 * arguments and can first extract a zip archive into a temp folder, after checking that each entry
 * stays inside that folder. It then reads each .pniz file with PniSerializer. For each file,
 * CreatePartsToNest runs a PniPartsImporter to build project entities, an optional
 * PartImportProcess imports a pending CAM file, and ImportPni runs a PniNestingsImporter that also
 * writes part metadata into the fabjob before it is saved. Errors collected in the run result are
 * rethrown at the end as one AggregateException, which makes the run end aborted.
 */
using Ionic.Zip;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Single;
using NormeLin.Plm.Fabjob;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Nesting;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Directory = System.IO.Directory;



namespace Jalvavel.Processes.Plm.Pni
{
    /// <summary>
    /// Class d'import de job PniNestings
    /// </summary>
    public class PniJobImporter : ApplicationProcess<PniJobImporterArgs, PniJobImporterResult>, IDisposable
    {
        #region Fields
        /// <summary>
        /// Holds the arguments and result of the current run. OnRun assigns it first, and
        /// CreatePartsToNest and ImportPni read it, so those helpers may only be called after OnRun
        /// has set it.
        /// </summary>
        private RunParam<PniJobImporterArgs, PniJobImporterResult> _runParam;
        private MultiThreading _multiThreading;

        /// <summary>
        /// Attached to the PartImportProcess created in OnRun for the length of its run, so
        /// subscribers of this process receive its requests.
        /// </summary>
        public event ProjectImportManagerRequiredEventHandler ProjectImportManagerRequired;
        #endregion

        #region Override
        public override string Name => "PNI Job Import";

        public override string Text => "PNI Job Import";
        #endregion

        #region Constructors, Destructor, Initializer
        /// <summary>
        /// Crée une instance de PniJobImporter
        /// </summary>
        public PniJobImporter()
        {
            // Lets the Cancel flag be set; the progress callbacks and the file loop below poll it
            // through CheckIfCanceled.
            CanCancel = true;
            this.TradStatus = false;
        }

        /// <summary>
        /// Returns true when Cancel is set, after logging an error and raising the cancelled
        /// notification; callers use the result to stop their own work.
        /// </summary>
        private bool CheckIfCanceled()
        {
            if (Cancel)
            {
                OnLog(LogEventType.Error, Text + " is cancelled.");
                OnCancelled(String.Empty);
                return true;
            }

            return false;
        }

        private void InitializeNbProcessed()
        {
            NbProcessed = 0;
        }

        /// <summary>
        /// Runs PniPartsImporter on the deserialized PNI to build the project entities to nest, in
        /// the unit given by the run arguments. Returns null if the run was cancelled from a
        /// progress callback, otherwise the importer's part list. Exceptions reported in the
        /// importer's result are copied into this run's result rather than thrown.
        /// </summary>
        private List<ProjectEntity> CreatePartsToNest(ProductionNestingIntegration pni)
        {
            if (pni == null)
                throw new ArgumentNullException("pni");

            bool canceled = false;

            using (PniPartsImporter pniPartsCreator = new PniPartsImporter())
            {
                var pniPartsCreatorArgs = new PniPartsImporterArgs() { Pni = pni, Unit = _runParam.Args.Unit };

                // Progress is relayed to this process; on cancel the sub-importer is asked to stop
                // and the flag makes this method return null.
                pniPartsCreator.ProgressChanged += (obj, args) =>
                {
                    this.OnProgressChanged(args.Percent, args.StatusText, null);

                    if (CheckIfCanceled())
                    {
                        pniPartsCreator.CancelProcess();
                        canceled = true;
                    }

                    OnLog(LogEventType.Trace, string.Format(" - {0}", args.StatusText));
                };

                // An exception reported through the log event is rethrown from the handler instead
                // of being logged here.
                pniPartsCreator.Log += (obj, args) =>
                {
                    if (args.Exception != null)
                    {
                        throw args.Exception;
                    }
                };

                var pniParts = pniPartsCreator.Run(pniPartsCreatorArgs);

                // These errors do not stop the import: they are added to the run result, and OnRun
                // throws them together after the file loop.
                if (pniParts.Exceptions != null && pniParts.Exceptions.Count > 0)
                {
                    OnLog(LogEventType.Error, string.Empty);

                    foreach (Exception ex in pniParts.Exceptions)
                    {
                        _runParam.Result.Exceptions.Add(ex);
                        OnLog(LogEventType.Error, string.Format(" - {0}", ex.Message));
                    }
                }

                return canceled ? null : pniParts.Parts;
            }
        }

        /// <summary>
        /// Runs PniNestingsImporter with the inventory items and nestings of the PNI and the parts
        /// built by CreatePartsToNest. Returns true if the run was cancelled from a progress
        /// callback; the importer's ImportInfos become the run result's ImportInfos.
        /// </summary>
        private bool ImportPni(ProductionNestingIntegration pni, List<ProjectEntity> bradavanParts, int userId)
        {
            bool canceled = false;

            if (pni == null)
                throw new ArgumentNullException("pni");

            OnLog(LogEventType.Trace, string.Format("----------"));
            OnLog(LogEventType.Trace, string.Format("{0}", Traduction.TradWord("Importing nestings")));
            OnLog(LogEventType.Trace, string.Format("----------"));

            using (PniNestingsImporter pniNestingsCreator = new PniNestingsImporter())
            {
                var pniNestingsCreatorArgs = new PniNestingsImporterArgs()
                {
                    InventoryItems = pni.InventoryItems,
                    Nestings = pni.Nestings,
                    ProjectEntities = bradavanParts,
                    UserId = userId
                };

                // The importer gets CheckProductionMode.Check only in production execution mode;
                // otherwise that argument keeps its default.
                if (Variables.ExecutionMode == ExecutionMode.Production)
                {
                    pniNestingsCreatorArgs.CheckProductionMode = CheckProductionMode.Check;
                }

                pniNestingsCreator.ProgressChanged += (obj, args) =>
                {
                    OnProgressChanged(args.Percent, args.StatusText, null);

                    if (CheckIfCanceled())
                    {
                        pniNestingsCreator.CancelProcess();
                        canceled = true;
                    }

                    OnLog(LogEventType.Trace, string.Format(" - {0}", args.StatusText));
                };

                pniNestingsCreator.Log += (obj, args) =>
                {
                    if (args.Exception != null)
                    {
                        throw args.Exception;
                    }
                };

                // Before the fabjob is saved, a METADATA object listing each part's PartId and
                // StartingPoints is serialized into the MEF_XID column of the first fabjob row. If
                // the fabjob table has no row, nothing is written.
                pniNestingsCreator.FabjobCreator.BeforeSave += (obj, args) =>
                {
                    FabjobCreator fabjobCreator = (FabjobCreator)obj;
                    FabjobMetaData mdfabjob = new FabjobMetaData("METADATA");
                    Fabjob_Row fabjobRow = fabjobCreator.FabjobTable.FirstOrDefault();
                    FabjobMetaDataInfo fabjobInfo = mdfabjob.FirstOrDefault();

                    if (fabjobRow != null && mdfabjob != null)
                    {
                        // Content is replaced so the metadata holds exactly one entry per element
                        // of bradavanParts, in list order.
                        fabjobInfo.Content = new List<MetaDataItem>();
                        foreach (ProjectEntity projectEntity in bradavanParts)
                        {
                            PartEntityBase partEntity = new PartEntityBase(projectEntity.PartId, projectEntity.StartingPoints);
                            fabjobInfo.Content.Add(partEntity);
                        }
                        fabjobRow.MEF_XID = FabjobMetaData.Serialize(mdfabjob);
                    }
                };

                var pniNestings = pniNestingsCreator.Run(pniNestingsCreatorArgs);

                // A null result is tolerated: no exceptions are copied and ImportInfos is left
                // unchanged.
                if (pniNestings != null)
                {
                    if (pniNestings.Exceptions != null && pniNestings.Exceptions.Count > 0)
                    {
                        OnLog(LogEventType.Error, string.Empty);

                        foreach (Exception ex in pniNestings.Exceptions)
                        {
                            _runParam.Result.Exceptions.Add(ex);
                            OnLog(LogEventType.Error, string.Format(" - {0}", ex.Message));
                        }
                    }

                    // Overwritten on each call, so after several files the result holds the infos
                    // of the last file that reached this step.
                    _runParam.Result.ImportInfos = pniNestings.ImportInfos;
                }

                return canceled;
            }
        }

        /// <summary>
        /// Action à réaliser
        /// </summary>
        /// <param name="param"></param>
        protected override void OnRun(RunParam<PniJobImporterArgs, PniJobImporterResult> param)
        {
            if (param.Args == null)
                throw new ArgumentNullException("param.Args");

            // At least one of ImportSourcePath and ZipFilePath must be non-blank. When both are
            // given, the zip is used, because its extraction folder replaces ImportSourcePath
            // below.
            if (String.IsNullOrWhiteSpace(param.Args.ImportSourcePath) && String.IsNullOrWhiteSpace(param.Args.ZipFilePath))
                throw new ArgumentNullException("ImportSourcePath");

            _runParam = param;

            // A fresh result is created on each run, so exceptions and ImportInfos from an earlier
            // run do not carry over.
            this._runParam.Result = new PniJobImporterResult();

            OnLog(LogEventType.Information, Text + " started.");
            OnStarted(Traduction.TradWord("Started"));

            try
            {
                OnInitializing(Traduction.TradWord("Initializing"));
                InitializeNbProcessed();

                this.OnProgressChanged(0, Traduction.TradWord("Reading files"), null);

                if (!String.IsNullOrWhiteSpace(_runParam.Args.ZipFilePath))
                {
                    // The archive goes into a temp subfolder named after the zip without its
                    // extension; for example, jobs/job42.zip extracts to the temp folder's job42
                    // subfolder, and existing files there are overwritten.
                    string tempPath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(_runParam.Args.ZipFilePath));

                    using (ZipFile zip = new ZipFile(_runParam.Args.ZipFilePath))
                    {
                        try
                        {
                            this.OnProgressChanged(0, Traduction.TradWord("Extracting file"), null);

                            // The archive is accepted only when its comment contains the PASSWORD
                            // marker. Any other archive is rejected with an exception, which
                            // aborts the run through the outer catch.
                            if (zip.Comment != null && zip.Comment.Contains("PASSWORD=\"CLEARZIP\""))
                            {

                                // If the archive does not open with an empty password,
                                // Tools.SetZipPassword is applied to it before extraction.
                                if (!ZipFile.CheckZipPassword(zip.Name, String.Empty))
                                {
                                    Tools.SetZipPassword(zip);
                                }

                                // Each entry is validated before anything is written, so one bad
                                // entry stops the import with no files extracted.
                                CheckZipEntries(zip, tempPath);

                                zip.ExtractProgress += ExtracProgress;
                                zip.ExtractAll(tempPath, ExtractExistingFileAction.OverwriteSilently);
                            }
                            else
                            {
                                throw new Exception("Unable to read the zip file.");
                            }

                            this.OnProgressChanged(100, Traduction.TradWord("Extracting file"), null);
                        }
                        finally
                        {
                            // The handler is detached even when extraction throws.
                            zip.ExtractProgress -= ExtracProgress;
                        }
                    }

                    // From here on the extracted folder is the import source; the cleanup after
                    // the file loop deletes it because ZipFilePath is set.
                    _runParam.Args.ImportSourcePath = tempPath;
                }

                if (!String.IsNullOrWhiteSpace(_runParam.Args.ImportSourcePath))
                {
                    string[] filesToProcess = null;
                    // SourcePathIsFullPath means ImportSourcePath names a single file. Otherwise
                    // it is a folder, and only its top-level .pniz files are processed.
                    if (!_runParam.Args.SourcePathIsFullPath)
                        filesToProcess = Directory.GetFiles(_runParam.Args.ImportSourcePath, "*.pniz");
                    else
                        filesToProcess = new string[] { _runParam.Args.ImportSourcePath };


                    for (int i = 0; i < filesToProcess.Length; i++)
                    {
                        string fileName = filesToProcess[i];
                        // Cancellation is checked before each file; returning here ends the run
                        // without the completion log or the final exception check.
                        if (CheckIfCanceled())
                        {
                            return;
                        }

                        OnLog(LogEventType.Trace, string.Format("{0} '{1}'", Traduction.TradWord("Reading file"), fileName));

                        bool canceled = false;
                        // The file is deserialized into a PNI object, which is disposed at the end
                        // of each iteration.
                        ProductionNestingIntegration pni = PniSerializer.Open(fileName, ref canceled);
                        var bradavanParts = this.CreatePartsToNest(pni);

                        // Files that yield no parts, or whose parts import was cancelled (null),
                        // skip the CAM and nesting imports but still have their PNI disposed.
                        if (bradavanParts != null && bradavanParts.Count > 0)
                        {
                            // Importation du fichier cam si nécessaire
                            if (File.Exists(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName)))
                            {
                                // Runs only when the pending CAM file exists in the temp
                                // directory. Its progress and manager requests are relayed through
                                // this process and detached in the finally block.
                                PartImportProcess processImport = new PartImportProcess();
                                processImport.ProgressChanged += this.OnProgressChanged;
                                processImport.ProjectImportManagerRequired += ProjectImportManagerRequired;

                                try
                                {
                                    processImport.Run(new PartImportProcessArgs()
                                    {
                                        LinkId = _runParam.Args.LinkId,
                                        Restitution = false
                                    });
                                }
                                finally
                                {
                                    processImport.ProgressChanged -= this.OnProgressChanged;
                                    processImport.ProjectImportManagerRequired -= ProjectImportManagerRequired;
                                }
                            }

                            if (_runParam.Args.ImportNestings)
                            {
                                // The LinkId argument is passed as the user id of the nesting
                                // import.
                                this.ImportPni(pni, bradavanParts, _runParam.Args.LinkId);
                            }
                        }

                        if (pni != null)
                        {
                            pni.Dispose();
                            pni = null;
                        }
                    }

                    // When the source came from a zip, the extraction folder is deleted
                    // recursively; a failed delete is logged and does not fail the import.
                    if(!string.IsNullOrWhiteSpace(_runParam.Args.ZipFilePath))
                    {
                        try
                        {
                            Directory.Delete(_runParam.Args.ImportSourcePath, true);
                        }
                        catch (Exception ex)
                        {
                            this.OnLog(ex);
                        }
                    }
                }

                // Errors gathered from both sub-importers across all files are raised together
                // here, so a run with any such error ends aborted instead of completed.
                if (_runParam != null && _runParam.Result != null)
                {
                    var exceptions = _runParam.Result.Exceptions;
                    if (exceptions != null && exceptions.Count > 0)
                    {
                        throw new AggregateException(_runParam.Result.Exceptions);
                    }
                }

                OnLog(LogEventType.Information, Text + " is completed.");
                OnCompleted(Traduction.TradWord("Completed"));
            }
            catch (Exception ex)
            {
                // Any exception thrown inside the try is logged and reported through OnAborted
                // rather than passed to the caller.
                OnLog(ex, "An error occurred during the " + Text + " process");
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Resolves each entry name against the normalized target folder and throws if the result
        /// falls outside it. For example, with target /tmp/job42, an entry named ../x.txt resolves
        /// to /tmp/x.txt and is rejected. The added trailing separator stops a sibling such as
        /// /tmp/job42b from passing the prefix test.
        /// </summary>
        private static void CheckZipEntries(ZipFile zip, string targetPath)
        {
            string basePath = Path.GetFullPath(targetPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            foreach (ZipEntry entry in zip.Entries)
            {
                string entryPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new Exception("Unable to read the zip file.");
            }
        }

        /// <summary>
        /// Turns zip extraction events into progress reports with the entry name as status text.
        /// Percent is 0 before and after each entry, the written-bytes ratio while an entry is
        /// written (512 of 2048 bytes gives 25), and 100 after the whole archive. Nothing is
        /// reported once Cancel is set.
        /// </summary>
        private void ExtracProgress(object sender, ExtractProgressEventArgs e)
        {
            if (CheckIfCanceled())
            {
                return;
            }

            int percent = 0;
            string filename = null;

            if (e.CurrentEntry != null)
            {
                filename = e.CurrentEntry.FileName;
            }

            if (e.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
            {
                percent = 0;
            }
            else if (e.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry)
            {
                percent = 0;
            }
            else if (e.EventType == ZipProgressEventType.Extracting_ExtractEntryWouldOverwrite)
            {
                // Only logs a trace with the extracted and total entry counts; the progress for
                // this event is reported as 0.
                OnLog(LogEventType.Trace, String.Format("Extracting_ExtractEntryWouldOverwrite {0} of {1} files...({2})", e.EntriesExtracted, e.EntriesTotal, e.CurrentEntry.FileName));
            }
            else if (e.EventType == ZipProgressEventType.Extracting_EntryBytesWritten)
            {
                percent = (int)Math.Round(((double)e.BytesTransferred / (double)e.TotalBytesToTransfer) * 100, 0);
            }
            else if (e.EventType == ZipProgressEventType.Extracting_AfterExtractAll)
            {
                percent = 100;
            }

            OnProgressChanged(percent, filename, null);
        }

        /// <summary>
        /// Effectue les activité lors du dispose
        /// </summary>
        public override void Dispose()
        {
            // Only the reference is dropped before the base class disposal runs.
            if (this._multiThreading != null)
            {
                this._multiThreading = null;
            }

            base.Dispose();
        }
        #endregion
    }
}
