/*
 * Imports part definitions from files into the fabrication database and then builds a fabrication
 * job from them, or records part deletions. Run checks the license and stores the file list. In
 * application mode it runs DoImport on a reusable background worker form; otherwise it runs
 * DoImport inline and raises Completed afterwards. For each file, ImportFile sorts the pieces into
 * insert, update and delete lists and handles one of them: inserts or updates go through
 * ImportParts and then ImportPartInMef, and deletions go to ExportDeletedParts. Every step polls
 * CancellationPending, and logging and progress go to the worker form when one exists, or to the
 * log otherwise.
 */
namespace Jalvavel.Interfaces.Fenlenix.Job
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Blocs;
    using NormeLin;
    using NormeLin.Base.Link;
    using NormeLin.Base.Param;
    using NormeLin.Plm.Fabdet;
    using NormeLin.Plm.Part;
    using Jalvavel.Forms;
    using Jalvavel.Interfaces.Fenlenix.File;
    using Jalvavel.Interfaces.Plm.PartImport;
    using VelviLor;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Base.Nesting;
    using Jalvavel.Processes.Plm.Nesting;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Action = Jalvavel.Interfaces.Fenlenix.File.Action;

    /// <summary>
    /// One instance keeps its worker form, options, license lookup and last file list across runs,
    /// so later calls to Run reuse the state built by earlier ones.
    /// </summary>
    public class Import : IServiceFabricationJobImport, IFabricationJobImport, ILinkImport, ILinkDataImport, ILinkObject, IBackGroundWorkerForm, IMethodInvoker, SOLVEVANReadOnly
    {
        // Fields
        private bool cancel;
        /// <summary>
        /// Created lazily by the first Run in application mode and reused afterwards. While it is
        /// null, logging, progress and method invocation fall back to direct calls.
        /// </summary>
        private BackGroundWorkerForm bgwImport;
        /// <summary>
        /// Captured on the worker thread so CancellationPending can mark the worker's run as
        /// cancelled, and so ImportParts can pass it on to the geometry import. It stays null
        /// during inline runs.
        /// </summary>
        private DoWorkEventArgs doWorkEventArgs;
        /// <summary>
        /// Set by Run before DoImport reads it. DoImport needs this order, because it iterates this
        /// array directly.
        /// </summary>
        private string[] filePath;
        /// <summary>
        /// Stays null when Manager is not initialized at construction, which makes CheckLicense
        /// return false for the life of the instance.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Only passed to the options dialog.
        /// </summary>
        private bool readOnly;
        private ImportOptions options;

        // Methods
        public Import()
        {
            // The license feature is looked up only here, so an instance created before Manager
            // initialization stays unlicensed even after initialization.
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            this.options = new ImportOptions();
        }

        /// <summary>
        /// Runs on the worker thread. The culture is set so that formatting and parsing there use
        /// the application's culture and not the thread's default.
        /// </summary>
        private void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            this.doWorkEventArgs = e;
            this.DoImport();
        }

        /// <summary>
        /// Forwards worker completion with the link row as sender and the worker's completion args.
        /// The inline path in Run passes this and empty EventArgs instead, so handlers must not
        /// rely on one sender type.
        /// </summary>
        private void BgwImportRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.Completed != null)
            {
                this.Completed(this.LinkRow, e);
            }
        }

        /// <summary>
        /// Reads cancellation from the worker when one exists and from the local flag otherwise.
        /// When cancellation is pending during a worker run, reading this property also sets Cancel
        /// on the DoWork args, so the worker reports a cancelled result.
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                bool cancel;
                if (this.bgwImport != null)
                {
                    cancel = ((BackgroundWorker)this.bgwImport).CancellationPending;
                }
                else
                {
                    cancel = this.cancel;
                }
                if (cancel && (this.doWorkEventArgs != null))
                {
                    this.doWorkEventArgs.Cancel = true;
                }
                return cancel;
            }
        }

        /// <summary>
        /// Returns the worker's form, or null before the first application-mode Run and in any
        /// other execution mode.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                if (this.bgwImport != null)
                {
                    return this.bgwImport.Form;
                }
                return null;
            }
        }

        /// <summary>
        /// Set only at the end of ImportPartInMef. It is overwritten per file, so after several
        /// files it holds the last file's result. It stays unchanged when a file only deletes
        /// parts, yields nothing to import, or is cancelled before job creation.
        /// </summary>
        public CuttingSheetImportInfoList CreatedMefs { get; private set; }

        /// <summary>
        /// Without a worker form, the message is written to the log as an information entry.
        /// </summary>
        public void AddLogMessage(string message)
        {
            if (this.bgwImport != null)
            {
                this.bgwImport.AddLogMessage(message);
                return;
            }
            Log.WriteLog(LogEventType.Information, message, "", "");
        }

        /// <summary>
        /// The inline path recurses through InnerException, so each nested exception gets its own
        /// log entry. The worker path hands only the outer exception to the form.
        /// </summary>
        public void AddLogMessage(Exception exception)
        {
            if (this.bgwImport != null)
            {
                this.bgwImport.AddLogMessage(exception);
                return;
            }
            Log.WriteLog(exception, "", "", false);
            if (exception.InnerException != null)
            {
                this.AddLogMessage(exception.InnerException);
            }
        }

        /// <summary>
        /// Progress is dropped silently when no worker form exists.
        /// </summary>
        public void ReportProgress(int percentProgress, object userState = null)
        {
            if (this.bgwImport != null)
            {
                ((BackgroundWorker)this.bgwImport).ReportProgress(percentProgress, userState);
            }
        }

        /// <summary>
        /// Runs the delegate through the worker form when one exists; otherwise it runs
        /// synchronously on the calling thread.
        /// </summary>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            if (this.bgwImport != null)
            {
                this.bgwImport.InvokMethod(methodInvoker);
                return;
            }
            methodInvoker();
        }

        /// <summary>
        /// Throws ProtectException before touching any state when the license is invalid. In
        /// application mode it returns at once and results arrive through Completed. In other modes
        /// it runs synchronously, and the finally block raises Completed even when DoImport throws,
        /// after which the exception still propagates.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException((string)null);
            }
            this.filePath = filePath;
            if (Variables.ExecutionMode == ExecutionMode.Application)
            {
                if (this.bgwImport == null)
                {
                    this.bgwImport = new BackGroundWorkerForm(false, false, false);
                    this.bgwImport.Text = StringDecoder.GetString(12818);
                    this.bgwImport.TradStatusText = false;
                    this.bgwImport.WorkerSupportsCancellation = false;
                    this.bgwImport.WorkerReportsProgress = true;
                    this.bgwImport.DoWork += new DoWorkEventHandler(this.BgwImportDoWork);
                    this.bgwImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BgwImportRunWorkerCompleted);
                    this.bgwImport.StartLogMode(false);
                    this.bgwImport.LogEnabled = true;
                }
                // Starts the reused worker. Calling Run again while the previous run is still busy
                // makes BackgroundWorker throw.
                this.bgwImport.RunWorkerAsync();
                return;
            }
            try
            {
                this.DoImport();
            }
            finally
            {
                if (this.Completed != null)
                {
                    this.Completed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Writes a parameter built from the user and company ids, then checks a date-valued
        /// parameter in the same group. A missing value defaults to DateTime.MinValue, so it is
        /// always older than the limit and gets reset. For example, on the 10th the limit is the
        /// 3rd at midnight: a stored value on the 1st becomes the 3rd, while one on the 5th is
        /// kept. LinkRow throws here if LinkData is not a Link_Row.
        /// </summary>
        private void DoImport()
        {
            object userId = this.LinkRow.GetUserId();
            DateTime now = DateTime.Now;
            DateTime limit = now.Date.AddDays(-7.0);
            Param_Factory.EcritParam(this.LinkRow.CPY_ID.ToInt32(0), StringDecoder.GetString(12587), StringDecoder.GetString(12552), string.Format(StringDecoder.GetString(12558), userId.ToInt32(0), this.LinkRow.CPY_ID.ToInt32(0)), null);
            if (Param_Factory.ValeurParam(this.LinkRow.CPY_ID.ToInt32(0), StringDecoder.GetString(12587), DateTime.MinValue, (string)null, null).ToDateTime(true) < limit)
            {
                Param_Factory.EcritParam(this.LinkRow.CPY_ID.ToInt32(0), StringDecoder.GetString(12587), StringDecoder.GetString(12623), limit, null);
            }
            // A failure in one file is logged and marked as an error in progress, and the loop
            // moves on to the next file. Progress is (i * 100) / count. With 4 files, the values
            // after each file are 0, 25, 50 and 75, and the final call reports 100. ImportFile
            // also reports 100 at the end of each file, so the bar can jump up and back down.
            for (int i = 0; i < this.filePath.Length; i++)
            {
                if (this.CancellationPending)
                {
                    return;
                }
                try
                {
                    // Checked again inside the try so a cancel is caught before the header lines
                    // are logged. The check after ImportFile stops the loop before the progress
                    // report.
                    if (this.CancellationPending)
                    {
                        return;
                    }
                    this.AddLogMessage(string.Format(StringDecoder.GetString(12621), new object[0]));
                    this.AddLogMessage(string.Format(StringDecoder.GetString(12947), Traduction.TradWord(StringDecoder.GetString(13036))));
                    this.AddLogMessage(string.Format(StringDecoder.GetString(12621), new object[0]));
                    this.AddLogMessage(string.Format(StringDecoder.GetString(12955), System.IO.Path.GetFileName(this.filePath[i])));
                    this.ImportFile(this.filePath[i]);
                    if (this.CancellationPending)
                    {
                        return;
                    }
                    this.ReportProgress((i * 100) / this.filePath.Length, new BackgroundWorkerUserState("", false, eProgressBarItemColor.Normal));
                }
                catch (Exception exception)
                {
                    this.AddLogMessage(exception);
                    this.AddLogMessage(string.Empty);
                    this.AddLogMessage(Traduction.TradWord(StringDecoder.GetString(13028)));
                    this.ReportProgress((i * 100) / this.filePath.Length, new BackgroundWorkerUserState(StringDecoder.GetString(13028), true, eProgressBarItemColor.Error));
                }
            }
            this.ReportProgress(100);
        }

        /// <summary>
        /// DataTable.Select filters delimit string literals with single quotes, so each quote is
        /// doubled. For example, A'B becomes A''B. A null value stays null and formats as empty
        /// text in the filter.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds, for each deleted part, the rows of the exported-path table for this file name
        /// that match its project, drawing, assembly and part. It groups the parts by the integer
        /// key of those rows. A part that matches several rows joins several groups, and a part
        /// with no match is skipped without any message. For each key, it writes one revision-type
        /// CAM entity to the export file derived from the stored path, with one PartDeletion
        /// revision per part.
        /// </summary>
        private static void ExportDeletedParts(PartItem<PartData>[] items, string fileNameNoExtension)
        {
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            Dictionary<int, List<PartItem<PartData>>> dictionary2 = new Dictionary<int, List<PartItem<PartData>>>();
            DataTable exportedPathForMefs = Fabdet_Factory.GetExportedPathForMefs(fileNameNoExtension);
            foreach (PartItem<PartData> item in items)
            {
                DataRow[] rowArray = exportedPathForMefs.Select(string.Format(StringDecoder.GetString(13235), new object[] { EscapeFilterValue(item.ProjectItemDescription.ProjectName), EscapeFilterValue(item.ProjectItemDescription.DrawingName), EscapeFilterValue(item.ProjectItemDescription.AssemblyName), EscapeFilterValue(item.ProjectItemDescription.PartName) }));
                if ((rowArray != null) && (rowArray.Length > 0))
                {
                    foreach (DataRow row in rowArray)
                    {
                        int key = row[StringDecoder.GetString(13255)].ToInt32(0);
                        // When several rows share a key, the path string is taken from the first
                        // row seen with that key.
                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, row[StringDecoder.GetString(13278)].ToString());
                        }
                        List<PartItem<PartData>> list = new List<PartItem<PartData>>();
                        if (dictionary2.ContainsKey(key))
                        {
                            list = dictionary2[key];
                        }
                        else
                        {
                            list = new List<PartItem<PartData>>();
                            dictionary2.Add(key, list);
                        }
                        list.Add(item);
                    }
                }
            }
            foreach (KeyValuePair<int, List<PartItem<PartData>>> pair in dictionary2)
            {
                string exportFileName = CamHelper.GetExportFileName(dictionary[pair.Key]);
                CCam cam = new CCam {
                    nom = Variables.TempImportCamFileName,
                    type = CamEntitee.CAM_REVISION
                };
                foreach (PartItem<PartData> item2 in pair.Value)
                {
                    string content = string.Format(StringDecoder.GetString(13118), new object[] { item2.ProjectItemDescription.ProjectName, item2.ProjectItemDescription.DrawingName, item2.ProjectItemDescription.AssemblyName, item2.ProjectItemDescription.PartName });
                    cam.Revision.Add(new CamRevision(StringDecoder.GetString(13173), RevisionCode.PartDeletion, content, DateTime.Now.ToString(StringDecoder.GetString(13135)), DateTime.Now.ToString(StringDecoder.GetString(13144)), string.Empty, string.Empty));
                }
                cam.Ecrire_Entite_In_File(exportFileName, true);
            }
        }

        public string GetFileFilter()
        {
            return StringDecoder.GetString(12824);
        }

        /// <summary>
        /// Returns after reporting 100 when the file has no pieces, without importing anything.
        /// Pieces whose project item description cannot be built are skipped. Pieces with the same
        /// description and action merge into one item.
        /// </summary>
        private void ImportFile(string filePath)
        {
            try
            {
                Root root = FileHelper.LoadFromFile(filePath);
                if (((root == null) || (root.Pieces == null)) || (root.Pieces.Count <= 0))
                {
                    this.ReportProgress(100);
                    return;
                }
                // Caches, per project name, the part info table and the quantity table. Repeated
                // update pieces for one project then query the database once.
                Dictionary<string, Tuple<DataTable, DataTable>> dictionary = new Dictionary<string, Tuple<DataTable, DataTable>>();
                PartItemList<PartData> list = new PartItemList<PartData>();
                PartItemList<PartData> list2 = new PartItemList<PartData>();
                PartItemList<PartData> list3 = new PartItemList<PartData>();
                foreach (Piece piece in root.Pieces)
                {
                    ProjectItemDescription projectItemDescription = PieceHelper.GetProjectItemDescription(piece);
                    if (projectItemDescription == null)
                    {
                        continue;
                    }
                    PartItemList<PartData> list4 = null;
                    switch (piece.Action)
                    {
                        case Action.Insert:
                            list4 = list;
                            break;

                        case Action.Update:
                            list4 = list2;
                            break;

                        case Action.Delete:
                            list4 = list3;
                            break;

                        // Any action outside Insert, Update and Delete throws. The caller's
                        // catch logs it, and the rest of the file is abandoned.
                        default:
                            throw new InvalidOperationException();
                    }
                    // The indexer returns null when no item with this description is in the list
                    // yet, which starts a new item. Otherwise the piece's quantity is added to the
                    // existing item. For example, two Insert pieces for the same part with
                    // quantities 2 and 3 yield one item of 5.
                    PartItem<PartData> item = list4[projectItemDescription];
                    if (item == null)
                    {
                        PartItem<PartData> item2 = new PartItem<PartData>(projectItemDescription);
                        CCam cam = null;
                        if (piece.Action == Action.Insert)
                        {
                            item2.Data = new PartData(PieceHelper.BuildCam(piece), piece.Quantity, PieceHelper.GetDeliveryDate(piece), false);
                        }
                        else if (piece.Action == Action.Update)
                        {
                            // An update that carries a profile is rebuilt from the piece, like an
                            // insert. One without a profile starts from the CAM stored in the
                            // database.
                            if (piece.Profile != null)
                            {
                                item2.Data = new PartData(PieceHelper.BuildCam(piece), piece.Quantity, PieceHelper.GetDeliveryDate(piece), false);
                            }
                            else
                            {
                                Tuple<DataTable, DataTable> tuple = null;
                                if (dictionary.ContainsKey(projectItemDescription.ProjectName))
                                {
                                    tuple = dictionary[projectItemDescription.ProjectName];
                                }
                                else
                                {
                                    DataTable partInfoForImport = Part_Factory.GetPartInfoForImport(projectItemDescription.ProjectName, false, true);
                                    DataTable partQuantityForFenlenixImport = Part_Factory.GetPartQuantityForFenlenixImport(projectItemDescription.ProjectName);
                                    tuple = new Tuple<DataTable, DataTable>(partInfoForImport, partQuantityForFenlenixImport);
                                    dictionary.Add(projectItemDescription.ProjectName, tuple);
                                }
                                // Rows.Find needs primary keys on these tables: the part name for
                                // the info table, and the assembly plus part name for the quantity
                                // table.
                                DataRow row = tuple.Item1.Rows.Find(projectItemDescription.PartName);
                                DataRow row2 = tuple.Item2.Rows.Find(new object[] { projectItemDescription.AssemblyName, projectItemDescription.PartName });
                                // If either row is missing or the stored CAM column is empty, Data
                                // stays null and the update piece is dropped without a message.
                                if (((row != null) && (row2 != null)) && !row[StringDecoder.GetString(12821)].IsNullOrDbNull())
                                {
                                    string camString = CamHelper.GetCamString((byte[]) row[StringDecoder.GetString(12821)]);
                                    cam = new CCam();
                                    cam.Lire(camString);
                                    string operation = row[StringDecoder.GetString(12903)].ToString();
                                    string str6 = row[StringDecoder.GetString(12876)].ToString();
                                    string str7 = row[StringDecoder.GetString(12927)].ToString();
                                    int quantity = row2[StringDecoder.GetString(12919)].ToInt32(0);
                                    PieceHelper.UpdateCam(piece, cam, operation, str6, str7);
                                    // The quantity comes from the database and FixedQuantity is
                                    // true. Later duplicate update pieces therefore do not add
                                    // their quantities to this item.
                                    item2.Data = new PartData(cam, quantity, PieceHelper.GetDeliveryDate(piece), true);
                                }
                            }
                        }
                        else if (piece.Action == Action.Delete)
                        {
                            // Deletion items carry no CAM and a quantity of 0; only their
                            // description is used later.
                            item2.Data = new PartData(null, 0, null, false);
                        }
                        if (item2.Data != null)
                        {
                            list4.Add(item2);
                        }
                    }
                    else if (!item.Data.FixedQuantity)
                    {
                        item.Data.Quantity += piece.Quantity;
                    }
                }
                if (this.CancellationPending)
                {
                    return;
                }
                string fileNameNoExtension = System.IO.Path.GetFileNameWithoutExtension(filePath);
                // Only the first non-empty list, in the order insert, update, delete, is
                // processed. The other lists of the same file are not used.
                PartItem<PartData>[] array = list.GetArray();
                if (array.Length != 0)
                {
                    this.ImportPartAndMef(array, fileNameNoExtension);
                }
                else
                {
                    PartItem<PartData>[] itemArray2 = list2.GetArray();
                    if (itemArray2.Length != 0)
                    {
                        this.ImportPartAndMef(itemArray2, fileNameNoExtension);
                    }
                    else
                    {
                        PartItem<PartData>[] itemArray3 = list3.GetArray();
                        if (itemArray3.Length != 0)
                        {
                            ExportDeletedParts(itemArray3, fileNameNoExtension);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Reached only when the file was processed without an exception or a cancellation.
            this.ReportProgress(100);
        }

        /// <summary>
        /// Throws on a null array and does nothing for an empty one.
        /// </summary>
        private void ImportParts(PartItem<PartData>[] parts)
        {
            if (parts == null)
            {
                throw new ArgumentNullException(StringDecoder.GetString(13473));
            }
            if (parts.Length != 0)
            {
                // The temporary CAM file is deleted first so that it holds only this batch.
                // File.Delete does not throw when the file is absent.
                string path = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
                System.IO.File.Delete(path);
                // Groups parts by project name, then by job name. Each pair gets one job-type CAM
                // entity, with the project and job written as headers.
                Dictionary<string, Dictionary<string, CCam>> dictionary = new Dictionary<string, Dictionary<string, CCam>>();
                for (int i = 0; i < parts.Length; i++)
                {
                    PartItem<PartData> item = parts[i];
                    Dictionary<string, CCam> dictionary2 = null;
                    if (dictionary.ContainsKey(item.ProjectItemDescription.ProjectName))
                    {
                        dictionary2 = dictionary[item.ProjectItemDescription.ProjectName];
                    }
                    else
                    {
                        dictionary2 = new Dictionary<string, CCam>();
                        dictionary.Add(item.ProjectItemDescription.ProjectName, dictionary2);
                    }
                    CCam cam = null;
                    if (dictionary2.ContainsKey(item.ProjectItemDescription.JobName))
                    {
                        cam = dictionary2[item.ProjectItemDescription.JobName];
                    }
                    else
                    {
                        cam = new CCam { nom = Variables.TempImportCamFileName, type = CamEntitee.CAM_JOB };
                        cam.WriteHead(StringDecoder.GetString(13452), item.ProjectItemDescription.ProjectName);
                        cam.WriteHead(StringDecoder.GetString(13492), item.ProjectItemDescription.JobName);
                        dictionary2.Add(item.ProjectItemDescription.JobName, cam);
                    }
                    // Parts without a CAM still create their group's job entity but add no job to
                    // it. Each part's own CAM gets two header entries, one of them its quantity,
                    // and is appended to the temporary file.
                    if ((item.Data != null) && (item.Data.Cam != null))
                    {
                        item.Data.Cam.WriteHead(StringDecoder.GetString(13444), StringDecoder.GetString(13468));
                        CamJob job = new CamJob {
                            ass = item.ProjectItemDescription.AssemblyName,
                            pce = item.ProjectItemDescription.PartName,
                            dwg = item.ProjectItemDescription.DrawingName,
                            aff = item.ProjectItemDescription.ProjectName,
                            qte = item.Data.Quantity
                        };
                        item.Data.Cam.WriteHead(StringDecoder.GetString(13458), item.Data.Quantity.ToString());
                        cam.Job.Add(job);
                        item.Data.Cam.Ecrire_Entite_In_File(path, true);
                    }
                }
                // The job entities are appended after all part CAMs, and only those holding at
                // least one job. The file therefore ends up with part entities first and job
                // entities last.
                foreach (KeyValuePair<string, Dictionary<string, CCam>> pair in dictionary)
                {
                    foreach (KeyValuePair<string, CCam> pair2 in pair.Value)
                    {
                        if (pair2.Value.Job.Count <= 0)
                        {
                            continue;
                        }
                        pair2.Value.Ecrire_Entite_In_File(path, true);
                    }
                }
                if (this.CancellationPending)
                {
                    return;
                }
                // Imports the temporary file for this link, using -1 as the link id when LNK_ID
                // does not convert. It passes the worker form and the DoWork args, which are both
                // null during inline runs.
                PartImportHelper.ImportPartAndRefreshGeometries(this.bgwImport, this.LinkRow.LNK_ID.ToInt32(-1), this.doWorkEventArgs, null);
            }
        }

        /// <summary>
        /// Parts are imported first. The fabrication job is built only if no cancellation arrived
        /// during that import.
        /// </summary>
        private void ImportPartAndMef(PartItem<PartData>[] parts, string fileNameNoExtension)
        {
            this.ImportParts(parts);
            if (!this.CancellationPending)
            {
                this.ImportPartInMef(parts, fileNameNoExtension);
            }
        }

        /// <summary>
        /// Builds one MefEntity named after the file, without sheet preparation, holding one
        /// project entity per part with its delivery date and quantity.
        /// </summary>
        private void ImportPartInMef(PartItem<PartData>[] parts, string fileNameNoExtension)
        {
            this.AddLogMessage(string.Format(StringDecoder.GetString(13546), new object[0]));
            this.AddLogMessage(string.Format(StringDecoder.GetString(13344), Traduction.TradWord(StringDecoder.GetString(13408))));
            this.AddLogMessage(string.Format(StringDecoder.GetString(13546), new object[0]));
            MefEntity item = new MefEntity {
                Description = fileNameNoExtension,
                PrepareSheets = false
            };
            for (int i = 0; i < parts.Length; i++)
            {
                PartItem<PartData> partItem = parts[i];
                ProjectEntity projectEntity = new ProjectEntity {
                    JobName = partItem.ProjectItemDescription.JobName,
                    AssemblyName = partItem.ProjectItemDescription.AssemblyName,
                    PartName = partItem.ProjectItemDescription.PartName,
                    ProjectName = partItem.ProjectItemDescription.ProjectName,
                    DrawingName = partItem.ProjectItemDescription.DrawingName,
                    DeliveryDate = partItem.Data.DeliveryDate,
                    Quantity = partItem.Data.Quantity
                };
                item.Entities.Add(projectEntity);
            }
            if (!this.CancellationPending)
            {
                FabjobCreator creator = new FabjobCreator();
                // The creator is disposed in the finally block on every path, including the early
                // return on cancellation.
                try
                {
                    FabjobCreatorArgs args = new FabjobCreatorArgs();
                    creator.ProgressChanged += new Jalvavel.Processes.ProgressChangedEventHandler(this.CreatorProgressChanged);
                    if (this.CancellationPending)
                    {
                        return;
                    }
                    // When the link has no user, DBNull.Value goes through ToInt32 with 0 as its
                    // default value.
                    object userId = DBNull.Value;
                    if ((this.LinkRow != null) && !this.LinkRow.USR_ID.IsNullOrDbNull())
                    {
                        userId = this.LinkRow.USR_ID.ToInt32(0);
                    }
                    args.MefList = new List<MefEntity> { item };
                    args.UserId = userId.ToInt32(0);
                    args.CreateBars = true;
                    args.AutoSetNestingNumber = true;
                    args.ResolveBarProfile = true;
                    args.CreateMefEntities = true;
                    // Plate and section nesting are allowed only when the matching modules are
                    // available.
                    args.CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting);
                    args.CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting);
                    FabjobCreatorResult result = creator.Run(args);
                    // Errors that the creator collects are only logged, one line per exception
                    // message, and do not stop the import.
                    if ((result.Exceptions != null) && (result.Exceptions.Count > 0))
                    {
                        this.AddLogMessage(string.Empty);
                        foreach (Exception exception in result.Exceptions)
                        {
                            this.AddLogMessage(string.Format(StringDecoder.GetString(13391), exception.Message));
                        }
                    }
                    result.ImportInfos.ExportMefWithoutNesting = true;
                    this.CreatedMefs = result.ImportInfos;
                }
                finally
                {
                    if (creator != null)
                    {
                        ((IDisposable) creator).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the creator's percentage, with its status text as the user state. The log line
        /// is skipped once cancellation is pending.
        /// </summary>
        private void CreatorProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e)
        {
            this.ReportProgress(e.Percent, e.StatusText);
            if (this.CancellationPending)
            {
                return;
            }
            this.AddLogMessage(string.Format(StringDecoder.GetString(13383), e.StatusText));
        }

        /// <summary>
        /// Throws ProtectException when unlicensed. Otherwise it shows the options dialog for the
        /// current options and the read-only flag, and returns the dialog result.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException((string)null);
            }
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
            using (FormImportOptionsManager manager = new FormImportOptionsManager(this.options, this.readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept. Any type other than
        /// ImportOptions throws. The given instance itself is stored. When the default-unit
        /// parameter is on, its unit replaces the one in the options.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions importOptions = options as ImportOptions;
                if (importOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = importOptions;
                if (ValvoNia.Base.Param.UniteDefaut)
                {
                    this.options.Unit = ValvoNia.Base.Param.Unite;
                }
            }
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// A null result or a result of another type from deserialization falls back to fresh
        /// default options. The default-unit override is then applied as in SetOptions.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.options == null)
            {
                this.options = new ImportOptions();
            }
            if (ValvoNia.Base.Param.UniteDefaut)
            {
                this.options.Unit = ValvoNia.Base.Param.Unite;
            }
        }

        /// <summary>
        /// True only when the feature was found at construction and is currently valid.
        /// </summary>
        public bool CheckLicense()
        {
            return (this.softProtect != null) && this.softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        /// <summary>
        /// Always returns null; outcomes are exposed only through CreatedMefs and the log.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return null;
        }

        public string Name
        {
            get
            {
                return StringDecoder.GetString(12710);
            }
        }

        /// <summary>
        /// Reads false, and assignments are ignored, until the first application-mode Run has
        /// created the worker form.
        /// </summary>
        public bool LogModeAutoClose
        {
            get
            {
                return ((this.bgwImport != null) && this.bgwImport.LogModeAutoClose);
            }
            set
            {
                if (this.bgwImport != null)
                {
                    this.bgwImport.LogModeAutoClose = value;
                }
            }
        }

        public bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        public Exception LastException { get; private set; }

        public event EventHandler Completed;

        public ILinkData LinkData { get; set; }

        /// <summary>
        /// Throws ArgumentNullException both when LinkData is null and when it is some other
        /// ILinkData type. Callers such as DoImport therefore fail at their first use of LinkRow.
        /// </summary>
        private NormeLin.Base.Link.Link_Row LinkRow
        {
            get
            {
                if (this.LinkData != null)
                {
                    if (this.LinkData is NormeLin.Base.Link.Link_Row)
                    {
                        return (NormeLin.Base.Link.Link_Row) this.LinkData;
                    }
                }
                throw new ArgumentNullException(StringDecoder.GetString(12528));
            }
        }

        public bool HasOptions
        {
            get
            {
                return false;
            }
        }

        public bool SingleFile
        {
            get
            {
                return false;
            }
        }
    }
}
