/*
 * Imports nesting files into fabrication jobs. Run stores the file paths and either starts a
 * background worker form or calls DoWork directly. DoWork reads each file and ToMefEntity turns it
 * into one MefEntity, which FabjobCreator then builds into jobs; the result is kept in
 * CreatedMefs. ToMefEntity checks each part against planification data cached per project by
 * GetPlanificationInfo, writes CAM headers for parts whose planned quantity falls short, imports
 * those parts, reloads the cache, and builds one bar per nesting. Logging, progress and
 * cancellation go through the worker form when one exists, and otherwise fall back to the log and
 * a local flag.
 */
using ElnoRa;
using NormeLin.Base.Link;
using NormeLin.Plm.Part;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Module;
using ValvoNia.Cad.Cam;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Interfaces.Pronest.JobImport.File;
using Jalvavel.Interfaces.Plm.PartImport;
using NormeLin.Base.Profile;
using NormeLin.Plm.GrpFab;

namespace Jalvavel.Interfaces.Pronest.JobImport
{
    /// <summary>
    /// Serves as the import service, the progress host for PartImportHelper and FabjobCreator, and
    /// the method invoker. The license read at construction gates both Run and the options dialog.
    /// </summary>
    public class JobImport : IServiceFabricationJobImport, IBackGroundWorkerForm, IMethodInvoker, SOLVEVANReadOnly
    {
        /// <summary>
        /// Only a planification quantity row whose status column, trimmed, equals this value can
        /// supply the planned quantity in ToMefEntity.
        /// </summary>
        private const string NESTING_STATUS_FINISHED = "01";

        /// <summary>
        /// Cancellation flag used only when no worker form exists, that is, when DoWork runs
        /// synchronously; Cancel sets it.
        /// </summary>
        private bool _CancellationPending;
        private BackGroundWorkerForm _backgroundWorker;
        /// <summary>
        /// Event args of the running worker, set in backgroundWorker_DoWork; CancellationPending
        /// sets Cancel on them and ToMefEntity passes them to the part import.
        /// </summary>
        private DoWorkEventArgs _eventArgs;
        /// <summary>
        /// Paths given to the last Run call; DoWork walks them in order.
        /// </summary>
        private string[] _filePath;
        private bool _isReadOnly;
        private ImportOptions _lastOptions;
        /// <summary>
        /// Left null when Manager was not initialized at construction, so CheckLicense then returns
        /// false.
        /// </summary>
        private FeatureInfo _License = null;

        public Exception LastException { get; private set; }
        public bool HasOptions => false;

        public ILinkData LinkData { get; set; }

        /// <summary>
        /// Typed view of LinkData; any other type, or null, throws ArgumentNullException carrying
        /// the type name (null when LinkData is null).
        /// </summary>
        private Link_Row LINK => LinkData is Link_Row row ? row : throw new ArgumentNullException(LinkData?.GetType().Name);

        public string Name => "NSRSP";
        public bool SingleFile => false;
        public bool LookInSubFolders => false;

        /// <summary>
        /// Mefs created by <see cref="Run(string[], ILinkImportParameters)"/>;
        /// </summary>
        public CuttingSheetImportInfoList CreatedMefs { get; private set; }

        /// <summary>
        /// Reads false and ignores writes until Run has created the worker form.
        /// </summary>
        public bool LogModeAutoClose
        {
            get => this._backgroundWorker?.LogModeAutoClose == true;
            set
            {
                if (this._backgroundWorker != null)
                    this._backgroundWorker.LogModeAutoClose = value;
            }
        }

        /// <summary>
        /// true si demande d'annulation de l'import activée.
        /// </summary>
        public bool CancellationPending
        {
            // Reads the worker's flag when a worker exists, else the local flag. When true it also
            // sets Cancel on the current DoWork args, so merely polling this property marks the
            // worker run as cancelled.
            get
            {
                var r = false;
                if (_backgroundWorker != null)
                {
                    r = _backgroundWorker.CancellationPending;
                }
                else
                {
                    r = _CancellationPending;
                }
                if (r)
                {
                    if (_eventArgs != null)
                        _eventArgs.Cancel = true;
                }
                return r;
            }
        }

        public event EventHandler Completed;

        public Control Control => _backgroundWorker?.Form;

        /// <summary>
        /// The license is looked up once here; if Manager initializes later, this instance still
        /// stays unlicensed.
        /// </summary>
        public JobImport()
        {
            if (Manager.Initialized)
                _License = Manager.CompleteFeatureInfoList[Features.PronestInterface];

            _lastOptions = new ImportOptions();
        }
        /// <summary>
        /// Planification DataSets keyed by project number, each holding the part table, the project
        /// table and the relation between them; kept for the life of this instance.
        /// </summary>
        private readonly Dictionary<string, DataSet> _partInfoDictionaryBookmark = new Dictionary<string, DataSet>();

        /// <summary>
        /// Returns the part table for a project, from the cache unless forceRefresh is set. A
        /// refresh rebuilds both tables from the factory and replaces the cached entry under the
        /// same key.
        /// </summary>
        private DataTable GetPlanificationInfo(string projectNumber, bool forceRefresh = false)
        {
            var ds = (DataSet)null;

            if (_partInfoDictionaryBookmark.ContainsKey(projectNumber))
            {
                if (!forceRefresh)
                {
                    ds = _partInfoDictionaryBookmark[projectNumber];
                    return ds.Tables[Planification_Row.URI];
                }
            }

            var part = Part_Factory.GetPartInfoForImport(projectNumber, true, true);
            part.TableName = Planification_Row.URI;
            var project = Part_Factory.GetProjectInfoForImport(projectNumber);
            project.TableName = Project_Row.URI;

            ds = new DataSet();
            ds.Tables.Add(part);
            ds.Tables.Add(project);
            // Relates project rows to part rows on the project id column, so each part row has a
            // parent project row within the same DataSet.
            ds.Relations.Add(URI.PROJECT_PART, project.Columns[Project_Row.PRO_ID], part.Columns[Planification_Row.PRO_ID]);

            if (_partInfoDictionaryBookmark.ContainsKey(projectNumber))
                _partInfoDictionaryBookmark[projectNumber] = ds;
            else
                _partInfoDictionaryBookmark.Add(projectNumber, ds);

            return ds.Tables[Planification_Row.URI];
        }

        /// <summary>
        /// Builds one MefEntity from a nesting file, or returns null (after logging) when no part
        /// of the file can be matched to planification rows. Parts are split into those already
        /// covered by planification and those that need a CAM written and imported first; only
        /// matched parts reach the bars.
        /// </summary>
        private MefEntity ToMefEntity(NestingsFile file)
        {
            var camHeaderFilePath = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            // Clears the temp CAM file before the loop so only the headers written for this file
            // are fed to the part import below.
            System.IO.File.Delete(camHeaderFilePath);

            // Names of parts whose CAM was written in this call; after import they are looked up
            // again in the refreshed planification table.
            var importedPartNames = new HashSet<string>();
            // Maps group id to workstation id; loaded lazily at most once per call, and only when
            // a bar lacks a workstation.
            var grpFabIdDico = (Dictionary<string, string>)null;
            var planifTable = GetPlanificationInfo(file.ProjectNumber);
            // Part name to planification row for every part that can be used in a bar.
            var cachedPartRows = new Dictionary<string, DataRow>();

            var mef = new MefEntity();
            mef.Description = file.FileName;
            mef.PrepareSheets = false;

            // Each file part adds one entity with its total file quantity to the MEF, whether or
            // not it is matched later.
            foreach (var i in file.GetParts())
            {
                #region Intégration de la cam
                var entity = new ProjectEntity();
                entity.ProjectName = file.ProjectNumber;
                entity.DrawingName = file.Drawing;
                entity.PartName = i.Key;
                entity.Quantity = i.Value;
                mef.Entities.Add(entity);
                // Looks the part up by the table's primary key using the part name.
                var planifRow = planifTable.Rows.Find(i.Key);

                var cam = (CCam)null;
                var planifCount = 0;

                if (planifRow != null)
                {
                    var planifQtyRows = planifRow.GetChildRows(Planif_qty_Row.URI);
                    var planifQtyRowForDrawing = (DataRow)null;

                    // Takes the first quantity row for this drawing whose status matches
                    // NESTING_STATUS_FINISHED; rows for other drawings or with other statuses are
                    // skipped.
                    foreach (var planifQty in planifQtyRows)
                    {
                        if (planifQty[Planif_qty_Row.PLAN_DESSIN_FORMATED].ToString().Trim() == file.Drawing)
                            if (planifQty[Planif_qty_Row.PLAN_STAT_FORMATED].ToString().Trim() == NESTING_STATUS_FINISHED)
                            {
                                planifQtyRowForDrawing = planifQty;
                                break;
                            }
                    }

                    if (planifQtyRowForDrawing != null)
                    {
                        // Planned count is plates times parts per plate times repeats; the plate
                        // count is forced to 1 when Param.bQuantitePlan is off. Example: 2 plates,
                        // 3 parts per plate, 1 repeat gives 6; a file quantity of 6 is then
                        // covered. Any empty cell converts to 0 and makes the count 0.
                        planifCount = (Param.bQuantitePlan ? planifQtyRowForDrawing[Planif_qty_Row.PLAN_QTE].ToInt32(0) : 1)        //Nombre de plaques a produire
                                        * planifQtyRowForDrawing[Planif_qty_Row.LINK_PLAN_QTE].ToInt32(0)                       //Nombre de pieces par plaques
                                        * planifQtyRowForDrawing[Planif_qty_Row.LINK_PLAN_REPET].ToInt32(0);

                    }
                }

                // Covered parts use the existing planification row as is; the others go through
                // the CAM branch, or are logged as not found.
                if (planifCount >= i.Value)
                {
                    cachedPartRows.Add(i.Key, planifRow);
                }
                else
                {
                    var nt = (Nesting)null;
                    // Finds the part's geometry and its owning nesting in the file; both must be
                    // present or the part is only logged.
                    var nestingPart = file.GetNestingPart(i.Key, out nt);
                    if (nt != null)
                    {
                        if (nestingPart != null)
                        {
                            if (planifRow != null)
                            {
                                //Utilisation de la cam de la planification
                                cam = new CCam();
                                cam.Lire(CamHelper.GetCamString((byte[])planifRow[Planif_Row.PLAN_CAM]));
                            }

                            var length = nestingPart.GetSize().Length.ToMetric();
                            Double width;
                            Double? weight;

                            // Without a planification CAM, a rectangular profile CAM is built from
                            // the nesting part's size, with the stock thickness for both profile
                            // values.
                            if (cam == null)
                            {
                                width = nestingPart.GetSize().Width.ToMetric();

                                weight = nestingPart.GetWeight().ToMetric();

                                var profileCam = new ProfileCam();
                                profileCam.Category = Profile_Category.Rec;
                                profileCam.A = nt.GetStockThickness().ToMetric();
                                profileCam.E = profileCam.A;

                                cam = new CCam
                                {
                                    nom = ValvoNia.Base.Variables.TempImportCamFileName,
                                    type = CamEntitee.Profile
                                };
                                cam.InitCam(profileCam, length, width, nestingPart.GetSize().Length.GetUnit(), true);
                            }
                            else
                            {
                                length = cam.Shape.Length;
                                width = cam.Shape.Width;
                                // No weight is written when the shape comes from the planification
                                // CAM, so the VOLUME header is skipped.
                                weight = null;
                            }

                            //Ecriture du header
                            cam.WriteHead(CAM_HEADER_HEAD.PROJECT, file.ProjectNumber);
                            cam.WriteHead(CAM_HEADER_HEAD.DRAWING, file.Drawing);
                            cam.WriteHead(CAM_HEADER_HEAD.QUANTITY, CAM_HEADER_VALUE.ONE);
                            cam.WriteHead(CAM_HEADER_HEAD.PROCESS, "01");
                            cam.WriteHead(CAM_HEADER_HEAD.ERECTION, CAM_HEADER_VALUE.NO);
                            cam.WriteHead(CAM_HEADER_HEAD.REFERENCE, i.Key);  //Part name
                            cam.WriteHead(CAM_HEADER_HEAD.PROFILE, Profile_Row.GetProfileNameFromProfileAuto(cam.Shape));
                            // The format keeps one to three decimals, so 12 becomes "12.0", 12.5
                            // stays "12.5" and 12.34567 becomes "12.346".
                            cam.WriteHead(CAM_HEADER_HEAD.HEIGHT, string.Format("{0:0.0##}", length));
                            cam.WriteHead(CAM_HEADER_HEAD.THICKNESS, string.Format("{0:0.0##}", width));
                            // The file quantity of the part is written here, while QUANTITY above
                            // always gets the ONE value.
                            cam.WriteHead(CAM_HEADER_HEAD.URN_PIECE, i.Value.ToString());
                            cam.WriteHead(CAM_HEADER_HEAD.MARKING, nestingPart.Reference);
                            cam.WriteHead(CAM_HEADER_HEAD.AREA, nestingPart.Area);

                            if (weight != null)
                                cam.WriteHead(CAM_HEADER_HEAD.VOLUME, string.Format("{0:0.0##}", weight));

                            // Each written part goes into the same temp file whose path
                            // PartImportHelper reads below.
                            cam.Ecrire_Entite_In_File(camHeaderFilePath, true);

                            importedPartNames.Add(i.Key);
                            // Skips the not-found log line, which is reached only when the
                            // nesting, the nesting part or both are missing.
                            continue;
                        }
                    }

                    AddLogMessage(string.Format(Traductions.Tid_Part_not_found_Project_Compose, Traduction.TradWord(Traductions.Tid_file), file.ProjectNumber, i.Key));
                }
            }

            // The import and the forced refresh of the planification table run only if at least
            // one CAM was written, so the newly imported parts can be found by name.
            if (importedPartNames.Count > 0)
            {
                PartImportHelper.ImportPartAndRefreshGeometries((IBackGroundWorkerForm)_backgroundWorker, this.LINK.LNK_ID.ToInt32(-1), _eventArgs, null);
                planifTable = GetPlanificationInfo(file.ProjectNumber, true);

                foreach (var partName in importedPartNames)
                {
                    var row = planifTable.Rows.Find(partName);
                    // A part that is still missing after import stays out of cachedPartRows, so it
                    // is left out of every bar.
                    if (row != null)
                        cachedPartRows.Add(partName, row);
                }
            }
            #endregion

            // One bar is built per nesting that contains at least one matched part; index counts
            // every nesting, so bar numbers follow the file order even when nestings are skipped.
            if (cachedPartRows.Count > 0)
            {
                var index = 0;
                foreach (var nesting in file)
                {
                    index++;
                    AddLogMessage(string.Format(Traductions.Tid_Objects_ToBeImported, Traduction.TradWord(Traductions.Tid_Nestings_r), nesting.Nest));

                    //Create worksheet
                    var parts = nesting.GetParts(cachedPartRows.Keys);
                    if (parts.Count > 0)
                    {
                        AddLogMessage(string.Format(Traductions.Tid_Objects_ToBeImported_Compose, Traduction.TradWord(Traductions.Tid_parts_r), parts.Count, nesting.GetParts().Count));

                        #region create mef
                        // Profile and material of the bar come from the first matched part only.
                        var firstRow = cachedPartRows[parts.Keys.ToArray()[0]];

                        var bar = new BarEntity()
                        {
                            StockType = ValvoNia.Base.Enums.StockType.Stock,
                            ProfileName = firstRow[Planif_Row.PROFIL].ToString().Trim(),
                            Quantity = 1,
                            NestingNumber = 1,
                            MaterialName = firstRow[Planif_Row.MATERIALNAME].ToString().Trim(),
                            Width = nesting.GetStockWidth().ToMetric(),
                            Unit = nesting.GetStockLength().UOM.ToUnit(),
                            BarNumber = index,
                            Length = nesting.GetStockLength().ToMetric(),
                            PlateGuid = nesting.OutputFileName,
                            Workstation = nesting.Machine.ToUpper().Trim(),
                        };

                        foreach (var nestPart in parts)
                        {
                            var entity = new ProjectEntity
                            {
                                ProjectName = file.ProjectNumber,
                                DrawingName = file.Drawing,
                                PartName = nestPart.Key,
                                Quantity = nestPart.Value,
                                NestedQuantity = nestPart.Value
                            };
                            bar.Entities.Add(entity);
                            // The group lookup only happens while the bar has neither a
                            // workstation id nor a workstation name, so a non-empty nesting
                            // machine name skips it.
                            if (string.IsNullOrWhiteSpace(bar.WorkstationId) && string.IsNullOrWhiteSpace(bar.Workstation))
                            {
                                var row = cachedPartRows[nestPart.Key];

                                // If the group table fails to load or the part's group has no
                                // entry, the bar simply keeps no workstation id and the loop goes
                                // on.
                                try
                                {
                                    if (grpFabIdDico == null)
                                        grpFabIdDico = GrpFab_Factory.GetForCompany(CurrentCompany.ID).ToDictionary((g) => g.GRP_ID.ToString(), (w) => w.WS_ID.ToString());

                                    bar.WorkstationId = grpFabIdDico[row[Programming_Row.GRP_ID].ToString()];
                                }
                                catch { }
                            }
                        }
                        mef.Bars.Add(bar);
                        #endregion
                    }
                }
                return mef;
            }

            AddLogMessage(string.Format(Traductions.Tid_no_Imported_object, Traduction.TradWord(Traductions.Tid_File)));
            return null;
        }
        /// <summary>
        /// Runs on the worker thread; the culture is set first so formatting in DoWork matches the
        /// application culture.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Variables.Culture;

            _eventArgs = e;
            DoWork();
        }

        /// <summary>
        /// Raises Completed with the link row as sender, while the synchronous path in Run passes
        /// this instance.
        /// </summary>
        private void backgroundWorker_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            Completed?.Invoke(LINK, e);
        }

        /// <summary>
        /// Processes each path in turn. Cancellation is checked before and after each file, and an
        /// exception is logged, shown as an incident and rethrown, which ends the run and leaves
        /// the remaining files unprocessed.
        /// </summary>
        private void DoWork()
        {

            var userId = LINK.GetUserId();

            for (var index = 0; index < _filePath.Length; index++)
            {
                if (CancellationPending)
                    return;

                try
                {
                    if (CancellationPending)
                        return;

                    AddLogMessage(string.Empty);
                    AddLogMessage(string.Format(Traductions.Tid_Browse_file, Traduction.TradWord(Traductions.Tid_file), _filePath[index]));
                    AddLogMessage(string.Format(Traductions.Tid_Start_of_import, Traduction.TradWord(Traductions.Tid_link_r)));

                    // Counts of nestings and parts in the file are logged before it is converted.
                    var file = NestingsFile.Read(_filePath[index]);

                    AddLogMessage(string.Format(Traductions.Tid_Objects_ToBeImported_Compose, Traduction.TradWord(Traductions.Tid_Nestings_r), file.Count));
                    AddLogMessage(string.Format(Traductions.Tid_Objects_ToBeImported_Compose, Traduction.TradWord(Traductions.ModA_Partnumber), file.GetParts().Count));

                    if (file != null)
                    {
                        var mef = this.ToMefEntity(file);

                        AddLogMessage(string.Format(Traductions.Tid_Start_of_task, Traduction.TradWord(Traductions.ModMnf_Fabjob)));

                        if (mef != null)
                        {
                            var args = new FabjobCreatorArgs
                            {
                                UserId = userId.ToInt32(0),                        // current user id
                                CreateBars = true,                      // create stock datas
                                CreateMefEntities = true,               // create Mef entities, created from "MefList"
                                MefList = new List<MefEntity>() { mef },   // "Mef" list to create Fabjobs
                                AutoSetNestingNumber = true,            // number set automatically    
                                ResolveBarProfile = true,
                                CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
                                CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting)
                            };

                            using (var fabjobCreator = new FabjobCreator())
                            {
                                // Relays the creator's progress to this worker, cancels the
                                // creator when cancellation is pending, and logs the status text.
                                fabjobCreator.ProgressChanged += (sender, e) =>
                                {
                                    this.ReportProgress(e.Percent, e.StatusText);
                                    if (this.CancellationPending)
                                        fabjobCreator.CancelProcess();

                                    this.AddLogMessage(string.Format(Traductions.Fabjob_creator_, e.StatusText));
                                };

                                fabjobCreator.Log += FabjobCreator_Log;

                                var result = fabjobCreator.Run(args);

                                // Any exception reported by the creator is logged one by one, then
                                // all messages are joined into one exception that the catch below
                                // logs and rethrows.
                                if (result.Exceptions != null && result.Exceptions.Count > 0)
                                {
                                    AddLogMessage(string.Empty);
                                    foreach (var e1 in result.Exceptions)
                                        AddLogMessage(string.Format(Traductions.Tid_Exception_is, e1.Message));

                                    throw new Exception(string.Join(Environment.NewLine, result.Exceptions.Select((m) => m.Message)));
                                }
                                // Overwritten for each file, so after several files it holds only
                                // the last file's result.
                                CreatedMefs = result.ImportInfos;

                                AddLogMessage(Traduction.TradWord(Traductions.Tid_End_of_task));
                            }
                        }
                    }

                    if (CancellationPending)
                        return;

                    // Percentage is computed from the index before it advances, with integer
                    // division: for 4 files, the first and third report 0 and 50. The final 100 is
                    // reported after the loop.
                    ReportProgress((index * 100) / _filePath.Length, new BackgroundWorkerUserState(string.Empty, false, DevComponents.DotNetBar.eProgressBarItemColor.Normal));
                }
                catch (Exception exception)
                {
                    AddLogMessage(exception);
                    AddLogMessage(string.Empty);
                    AddLogMessage(Traduction.TradWord(Traductions.Tid_Incident));
                    ReportProgress((index * 100) / _filePath.Length, new BackgroundWorkerUserState(Traductions.Tid_Incident, true, DevComponents.DotNetBar.eProgressBarItemColor.Error));

                    throw exception;
                }
            }

            ReportProgress(100);
        }

        /// <summary>
        /// Goes to the worker form's log when one exists, else to the application log as a normal
        /// event.
        /// </summary>
        public void AddLogMessage(string message)
        {
            if (_backgroundWorker != null)
            {
                _backgroundWorker.AddLogMessage(message);
                return;
            }

            Log.WriteLog(LogEventType.Normal, message, string.Empty, string.Empty);
        }
        /// <summary>
        /// Without a worker form, the exception and then each inner exception in turn are written
        /// to the log, through recursion.
        /// </summary>
        public void AddLogMessage(Exception exception)
        {
            if (_backgroundWorker != null)
            {
                _backgroundWorker.AddLogMessage(exception);
                return;
            }

            Log.WriteLog(exception, string.Empty, string.Empty, false);
            if (exception.InnerException != null)
                this.AddLogMessage(exception.InnerException);
        }
        /// <summary>
        /// Has no effect when no worker form exists.
        /// </summary>
        public void ReportProgress(int percentProgress, object userState = null)
        {
            if (_backgroundWorker != null)
                _backgroundWorker.ReportProgress(percentProgress, userState);
        }

        /// <summary>
        /// Uses the worker form's invoke when one exists; otherwise the delegate runs on the
        /// calling thread.
        /// </summary>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            if (_backgroundWorker != null)
                _backgroundWorker.InvokMethod(methodInvoker);
            else
                methodInvoker.Invoke();
        }

        public string GetFileFilter()
        {
            return "MNF (*.MNF)|*.mnf";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filePath">Chemin des fichiers à importer</param>
        /// <param name="parameters"></param>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException();

            // Must be set before either path starts, since DoWork reads it.
            this._filePath = filePath;

            if (Variables.ExecutionMode == ExecutionMode.Interface)
            {
                if (_backgroundWorker == null)
                {
                    _backgroundWorker = new BackGroundWorkerForm(false, false, false);
                    _backgroundWorker.WorkerSupportsCancellation = false;
                    _backgroundWorker.Text = Traductions.Tid_Import;
                    _backgroundWorker.TradStatusText = false;
                    _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                    _backgroundWorker.WorkerReportsProgress = true;
                    _backgroundWorker.StartLogMode(false);
                    _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_Completed);
                    _backgroundWorker.LogEnabled = true;
                }
                _backgroundWorker.RunWorkerAsync();
            }
            else
            {
                try
                {
                    DoWork();
                }
                finally
                {
                    Completed?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Shows the options dialog on _lastOptions, read-only when SetReadOnly was given true;
        /// throws ProtectException when unlicensed.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            var dr = DialogResult.None;
            using (var manager = new FormImportOptionsManager(_lastOptions, _isReadOnly))
            {
                manager.Load();
                dr = manager.ShowDialog();
            }
            return dr;
        }

        /// <summary>
        /// A null value is ignored and leaves the current options; any type other than
        /// ImportOptions throws. When Param.UniteDefaut is set, the unit is forced to Param.Unite.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                if (!(options is ImportOptions io))
                    throw new ArgumentOutOfRangeException();

                _lastOptions = io;

                if (Param.UniteDefaut)
                    _lastOptions.Unit = Param.Unite;
            }
        }

        public LinkOptions GetOptions()
        {
            return _lastOptions;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_lastOptions);
        }
        /// <summary>
        /// A failed or mistyped deserialization gives fresh default options, and the default unit
        /// rule of SetOptions applies here too.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            _lastOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_lastOptions == null)
                _lastOptions = new ImportOptions();

            if (Param.UniteDefaut)
                _lastOptions.Unit = Param.Unite;
        }

        public bool CheckLicense()
        {
            return _License != null && _License.IsValid;

        }

        public void SetReadOnly(bool value)
        {
            _isReadOnly = value;
        }

        /// <summary>
        /// Uses the worker form's cancellation when one exists, else sets the local flag polled
        /// through CancellationPending.
        /// </summary>
        public void Cancel()
        {
            if (_backgroundWorker != null)
                this._backgroundWorker.CancelAsync();
            else
                _CancellationPending = true;
        }

        /// <summary>
        /// Relays each FabjobCreator log message into this import's log using the exception message
        /// format.
        /// </summary>
        private void FabjobCreator_Log(object sender, LogEventArgs e)
        {
            this.AddLogMessage(string.Format(Traductions.Exception_is_0, (object)e.Message));
        }
    }
}
