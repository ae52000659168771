using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Parameters;
using ValvoNia.Base.Tools;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Plm.PartImport;
using VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.BuildPartGuid;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Pni;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using NormeLin.Base.Link;
using NormeLin.Plm.Part;
using NormeLin.Plm.Fabjob;
using Jalvavel.Interfaces.Solvivan.Base;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Solvivan.JobImport
{
    /// <remarks>
    /// PNIImport Link.
    /// </remarks>
    [ExcludeFromCodeCoverage]
    public class JobImport : IServiceFabricationJobImport, ElnoRa.IBackGroundWorkerForm
    {
        #region Private Fields

        private bool cancel = false;
        private BackGroundWorkerForm bgwImport;
        private System.ComponentModel.DoWorkEventArgs doWorkEventArgs = null;
        private string[] filePath = null;
        private FeatureInfo softProtect = null;
        private bool readOnly = false;
        private ImportOptions options = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the processing exception that occurred.
        /// </summary>
        public Exception LastException
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the link contains options.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the detail of the link.
        /// </summary>
        public ILinkData LinkData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the link row behind the link data.
        /// </summary>
        private Link_Row LinkRow
        {
            get
            {
                // Only a Link_Row is accepted. Any other ILinkData, and null, makes this throw.
                if (LinkData != null && LinkData is Link_Row)
                {
                    return (Link_Row)LinkData;
                }
                throw new ArgumentNullException(nameof(LinkData));
            }
        }

        /// <summary>
        /// Gets the fabrication jobs created by the last import.
        /// </summary>
        public CuttingSheetImportInfoList CreatedMefs
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form must close automatically
        /// after the background task is successfully completed.
        /// </summary>
        public bool LogModeAutoClose
        {
            get
            {
                return bgwImport != null && bgwImport.LogModeAutoClose;
            }
            set
            {
                if (bgwImport != null)
                {
                    bgwImport.LogModeAutoClose = value;
                }
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Opération d'import terminée.
        /// </summary>
        public event EventHandler Completed;

        #endregion

        #region Private Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public JobImport()
        {
            // Without an initialized manager there is no feature info, so CheckLicense returns
            // false and both Run and ShowDialogOptions throw.
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.PNIImport];
            }
            options = new ImportOptions();
            options.SetProperties(true, true);
        }

        /// <summary>
        /// manage the 'DoWork' event of the background worker.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A 'DoWorkEventArgs' that contains the event data.</param>
        private void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not inherit the application culture, so it is set here for
            // number and text formatting.
            System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
            // Kept so that CancellationPending can flag the worker result as cancelled.
            doWorkEventArgs = e;
            DoImport();
        }

        /// <summary>
        /// manage the 'RunWorkerCompleted' event of the background worker.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A 'RunWorkerCompletedEventArgs' that contains the result of the background task.</param>
        private void BgwImportRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Interactive runs raise Completed with the link row as sender and the worker's
            // completion args. Unattended runs in Run use this instance and empty args instead.
            if (Completed != null)
            {
                Completed(LinkRow, e);
            }
        }

        /// <summary>
        /// Creates parts and submit imported parts.
        /// </summary>
        /// <param name="pni">The business layer created from the file import.</param>
        /// <param name="linkUserId">Identifier of the user in whose name part creation is executed.</param>
        internal void ImportPni(ProductionNestingIntegration pni, int linkUserId)
        {
            try
            {
                PniPartsImporterResult partImport = Commons.ImportParts(pni, options, this);           
                if (partImport != null && partImport.Parts != null && partImport.Parts.Count > 0)
                {
                    List<ProjectEntity> bradavanParts = partImport.Parts;

                    // The parts import goes ahead when the file supplies 3D CAM data, or when a CAM
                    // file already exists in the temp directory.
                    bool importFile = partImport.Cam3D != null;
                    if (importFile || File.Exists(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName)))
                    {
                        int importedPart = PartImportHelper.ImportPartAndRefreshGeometries(this, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(LinkRow.LNK_ID, -1), doWorkEventArgs, partImport);
                        if (CancellationPending)
                        {
                            return;
                        }
                        // GUIDs are assigned only after at least one part was imported, because the
                        // expansion looks up the parts in the database by name.
                        if (Core.Base.Param.GestionGuid)
                        {
                            // GUID management case only, assign Guid to parts after having imported these parts
                            if (importedPart > 0)
                            {
                                var parts = GenereteInternalGuids(pni, bradavanParts);
                                if (parts != null)
                                {
                                    bradavanParts = parts;
                                }
                            }
                        }
                    }    
                    // Nestings are imported even when the parts import was skipped, using the parts
                    // list as it stood before any GUID expansion.
                    ImportNestings(pni, bradavanParts, linkUserId);
                }
            }
            finally
            {
                // The pni is disposed here, so callers must not use it after ImportPni returns. It is
                // also disposed when the import returns early or throws.
                if (pni != null)
                {
                    pni.Dispose();
                    pni = null;
                }
            }
        }

        /// <summary>
        /// Expands each order part that carries part GUIDs into one single-unit entity per unit,
        /// each with its own part GUID and the GUID of its assembly. Returns null when no order
        /// part has GUIDs, so the caller keeps its own list; otherwise returns a copy of bradavanParts
        /// with those parts replaced.
        /// </summary>
        private List<ProjectEntity> GenereteInternalGuids(ProductionNestingIntegration pni, List<ProjectEntity> bradavanParts)
        {
            // Generate part guids
            List<ProjectEntity> output = null;
            List<OrderPart> partWithInternalGuids = null;
            if (pni.OrderParts != null && pni.OrderParts.Count > 0)
            {
                // Distinct relies on OrderPart equality, so the same order part listed twice is
                // expanded only once.
                partWithInternalGuids = pni.OrderParts.Where(orderPart => orderPart.HasPartGuid()).Distinct().ToList();
            }
            if (partWithInternalGuids != null && partWithInternalGuids.Count > 0)
            {
                // Works on a copy so that the caller's list stays untouched when nothing is
                // replaced.
                output = new List<ProjectEntity>(bradavanParts);
                var keys = partWithInternalGuids.ToPartKeys();
                Part_Table parts = Part_Factory.GetPartInfoFromNames(CurrentCompany.ID, keys);
                if (parts != null && parts.Count > 0)
                {
                    HashSet<int> partIds = new HashSet<int>();
                    foreach (OrderPart orderPart in partWithInternalGuids)
                    {
                        // Project and part names go through StringToRowFilter before being put
                        // into the row filter expression, so names that contain quotes still
                        // match. Only the first matching row is used.
                        var rows = parts.SelectDataRows(Part_Table.NAME_C + " = '" + orderPart.Project.StringToRowFilter() + "' AND " + Part_Table.REF_C + " = '" + orderPart.Part.StringToRowFilter() + "'");
                        if (rows.Length > 0)
                        {
                            // Add article to be generated
                            int partId = rows[0][Part_Table.ID_C].ToInt32(0);
                            if (partId > 0)
                            {
                                partIds.Add(partId);
                            }
                        }
                        // JobQuantity takes precedence over Quantity. A job quantity below 1 falls
                        // back to the order quantity, and if both are 0 or less no per-unit
                        // entities are created for that part.
                        int quantity = orderPart.JobQuantity;
                        if (quantity < 1)
                        {
                            // Pas de barre sur la commande
                            quantity = orderPart.Quantity;
                        }
                        // Renseigner les GUID des pièces pour le lancement des calculs
                        if (quantity > 0)
                        {
                            ProjectEntity jobStart = orderPart.ToProjectEntity();
                            // Removes the grouped entity before its per-unit copies are added.
                            // This depends on ProjectEntity equality matching the entity that was
                            // built from the same order part.
                            output.Remove(jobStart);
                            for (int i = 0; i < quantity; i++)
                            {
                                // Each copy stands for exactly one unit. QuantityBack keeps the
                                // original total so it can be traced back. For example, a job
                                // quantity of 3 gives three entities with Quantity 1 and
                                // QuantityBack 3.
                                ProjectEntity partJobStart = new ProjectEntity(jobStart); // nouvel objet pour la ne pièce
                                partJobStart.Quantity = 1;
                                partJobStart.QuantityBack = jobStart.JobQuantity == 0 ? jobStart.Quantity : jobStart.JobQuantity;
                                // Use available guid
                                partJobStart.PartGuid = orderPart.PartGuids.ToList()[i].Guid.ToString();
                                // AssemblyIndex is 1-based. An AssemblyIndex of 1 selects the
                                // first entry of AssemblyGuids.
                                partJobStart.AssemblyGuid = orderPart.AssemblyGuids.ToList()[orderPart.PartGuids.ToList()[i].AssemblyIndex - 1].Guid.ToString();
                                output.Add(partJobStart);
                            }
                        }
                    }
                    // Lancer les calculs pour générer les GUID
                    if (partIds.Count > 0)
                    {
                        BuildPartGuidOptions buildGuidOptions = new BuildPartGuidOptions();
                        // Generation is requested at project level for the collected part ids,
                        // using default options.
                        BuildPartGuidProcessArgs args = new BuildPartGuidProcessArgs(Level.Project, partIds, buildGuidOptions);
                        using (BuildPartGuidProcess process = new BuildPartGuidProcess())
                        {
                            process.Run(args);
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// run of import.
        /// </summary>
        private void DoImport()
        {         
            // The user id is read once for all files. A missing or non-numeric value becomes 0.
            object userId = LinkRow.GetUserId();
            for (int i = 0; i < filePath.Length; i++)
            {
                if (CancellationPending)
                {
                    return;
                }

                try
                {
                    if (CancellationPending)
                    {
                        return;
                    }
                    // This flag is passed by reference to the serializer. Its value is not read
                    // afterwards.
                    bool outThrow = false;

                    AddLogMessage(string.Empty);
                    AddLogMessage(string.Format("{0} : {1}", Traduction.TradWord("MF_FILE"), filePath[i]));
                    ProductionNestingIntegration pni = PniSerializer.Open(filePath[i], ref outThrow);
                    // CNC parts are dropped before import when the options ask to ignore them.
                    if (options.IgnoreCNCPart)
                    {
                        pni.CNCParts.Clear();
                    }

                    ImportPni(pni, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(userId, 0));
                    if (CancellationPending)
                    {
                        return;
                    }
                    // Progress is the share of files done before this one. For example, with 4
                    // files, file index 2 reports 50. The final 100 is sent after the loop.
                    ReportProgress((i * 100) / filePath.Length, new BackgroundWorkerUserState("", false, eProgressBarItemColor.Normal));
                }
                catch (Exception ex)
                {
                    //Logs the error in the background and continue import
                    AddLogMessage(ex);
                    AddLogMessage(string.Empty);
                    AddLogMessage(Traduction.TradWord("MM_FILE_NAME_NOT_FOUND_ERROR"));
                    ReportProgress((i * 100) / filePath.Length, new BackgroundWorkerUserState("MM_FILE_NAME_NOT_FOUND_ERROR", true, eProgressBarItemColor.Error));
                }
                // Process executed with or without error
                try
                {
                    //Delete imported files
                    if (options.DeleteImportedFiles)
                    {
                        System.IO.File.Delete(filePath[i]);
                    }
                }
                catch (Exception ex)
                {
                    AddLogMessage(ex);
                }
            }
            // A cancellation returns before this line, so 100 is never reported after a cancel.
            ReportProgress(100, null);
        }

        /// <summary>
        /// Imports nestings.
        /// </summary>
        /// <param name="pni">The business layer created from the CMC file import.</param>
        /// <param name="bradavanParts">List of imported parts.</param>
        /// <param name="usrId">User ID.</param>
        /// <returns>A value indicating whether the cancel button of the interactive progress bar was clicked.</returns>
        private bool ImportNestings(ProductionNestingIntegration pni, List<ProjectEntity> bradavanParts, int usrId)
        {
            bool canceled = false;

            if (pni == null)
            {
                throw new ArgumentNullException("pni");
            }

            AddLogMessage(string.Format("--------------------"));
            AddLogMessage(string.Format("{0}...", Traduction.TradWord("MF_IMPORT")));
            AddLogMessage(string.Format("--------------------"));
            using (PniNestingsImporter pniNestingsCreator = new PniNestingsImporter())
            {
                PniNestingsImporterArgs args = new PniNestingsImporterArgs()
                {
                    InventoryItems = pni.InventoryItems,
                    Nestings = pni.Nestings,
                    ProjectEntities = bradavanParts,
                    UserId = usrId,
                    DeleteExistingFabjob = options.DeleteExistingMEF,
                    IncreaseProjectQty = options.IncreaseProjectQty,
                    OptimizeShape = options.OptimizeShape
                };

                #region Fabjob metadata

                // Just before the fabrication job is saved, its metadata is rebuilt with one entry
                // per distinct PartId, holding that part's starting points. Every ProjectEntity
                // must be a PartEntityBase, or the cast throws.
                pniNestingsCreator.FabjobCreator.BeforeSave += (sender, e) =>
                {
                    FabjobCreator fabjobCreator = (FabjobCreator)sender;
                    FabjobMetaData metaData = new FabjobMetaData("METADATA");
                    Fabjob_Row fabjob = fabjobCreator.FabjobTable.FirstOrDefault();
                    FabjobMetaDataInfo fabjobMetaData = metaData.FirstOrDefault();
                    if (fabjob != null && metaData != null)
                    {
                        fabjobMetaData.Content = new List<MetaDataItem>();
                        foreach (ProjectEntity projectEntity in bradavanParts)
                        {
                            if (!fabjobMetaData.Content.Exists(match => ((PartEntityBase)match).PartId == ((PartEntityBase)projectEntity).PartId))
                            {
                                PartEntityBase partEntityBase = new PartEntityBase(((PartEntityBase)projectEntity).PartId, ((PartEntityBase)projectEntity).StartingPoints);
                                fabjobMetaData.Content.Add(partEntityBase);
                            }
                        }
                        fabjob.MEF_XID = FabjobMetaData.Serialize(metaData);
                    }
                };

                #endregion

                if (Variables.ExecutionMode == ExecutionMode.API)
                {
                    // Si l'action est exécuté via l'API WEB, ne pas mettre à jour les dimensions articles
                    args.CheckProductionMode = CheckProductionMode.API;
                }

                // Cancellation is checked on every progress event. The importer is then told to
                // stop, and the method reports that it was cancelled.
                pniNestingsCreator.ProgressChanged += (sender, e) =>
                {
                    ReportProgress(e.Percent, e.StatusText);
                    if (CancellationPending)
                    {
                        pniNestingsCreator.CancelProcess();
                        canceled = true;
                    }
                    AddLogMessage(string.Format("{0}...", e.StatusText));
                };

                // Rethrowing an exception from the log handler aborts the run, and the exception
                // reaches the file-level catch in DoImport.
                pniNestingsCreator.Log += (sender, e) =>
                {
                    if (e.Exception != null)
                    {
                        // Exit loop and stop process
                       throw e.Exception;
                    }
                    if (e.Type == LogEventType.Warning)
                    {
                        // Each {0} is replaced by the message, so the message appears three times
                        // before the braces, once inside them and twice after.
                        AddLogMessage(string.Format("{0}{0}{0}{{{0}}}{0}{0}", e.Message));
                    }                   
                };

                PniNestingsImporterResult result = pniNestingsCreator.Run(args);

                if (result != null)
                {
                    // Exceptions individuelles
                    if (result.Exceptions != null && result.Exceptions.Count > 0)
                    {
                        AddLogMessage(string.Empty);
                        foreach (Exception ex in result.Exceptions)
                        {
                            // A critical fabrication job error stops this file. Any other error is
                            // logged and the loop continues.
                            if (ex is FabjobCreatorException)
                            {
                                // Si l'erreur est critique, finir le traitement
                                if (((FabjobCreatorException)ex).Critical)
                                {
                                    throw ex;
                                }
                            }
                            AddLogMessage(ex);
                        }
                    }
                    // Overwritten for every file, so after a run of several files this holds only
                    // the last file's jobs.
                    CreatedMefs = result.ImportInfos;
                }
            }
            return canceled;
        }

        #endregion

        #region ILinkDataImport

        /// <summary>
        /// bool indicating whether the operation has been cancelled.
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                // Reads the flag from the worker when a window exists, and from the local flag
                // when unattended. Side effect: a pending cancel also marks the DoWork result as
                // cancelled.
                bool result = false;
                if (bgwImport != null)
                {
                    result = bgwImport.CancellationPending;
                }
                else
                {
                    result = cancel;
                }
                if (result)
                {
                    if (doWorkEventArgs != null)
                    {
                        doWorkEventArgs.Cancel = true;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the main 
        /// </summary>
        public Control Control
        {
            get
            {
                if (bgwImport != null)
                {
                    return bgwImport.Form;
                }
                return null;
            }
        }

        /// <summary>
        /// Writes a message in the interactive log.
        /// </summary>
        /// <param name="message">Message to write in the interactive log.</param>
        public void AddLogMessage(string message)
        {
            if (bgwImport != null)
            {
                bgwImport.AddLogMessage(message);
            }
            else
            {
                Log.WriteLog(LogEventType.Information, message);
            }
        }

        /// <summary>
        /// Writes an exception in the interactive log.
        /// </summary>
        /// <param name="exception">Exception to write in the interactive log.</param>
        public void AddLogMessage(Exception exception)
        {
            if (bgwImport != null)
            {
                bgwImport.AddLogMessage(exception);
            }
            else
            {
                Log.WriteLog(exception);
                // Without a window, inner exceptions are written one at a time down the chain. The
                // worker form handles the whole exception itself.
                if (exception.InnerException != null)
                {
                    AddLogMessage(exception.InnerException);
                }
            }
        }

        /// <summary>
        /// Send progress information to the caller's interface.
        /// </summary>
        /// <param name="percentProgress">Percent of progress.</param>
        /// <param name="userState">User state and display informations.</param>
        public void ReportProgress(int percentProgress, object userState = null)
        {
            if (bgwImport != null)
            {
                bgwImport.ReportProgress(percentProgress, userState);
            }
        }

        /// <summary>
        /// Invoques methodInvoker in bgwImport context.
        /// </summary>
        /// <param name="methodInvoker">The method invoker to invoques.</param>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            if (bgwImport != null)
            {
                bgwImport.InvokMethod(methodInvoker);
            }
            else
            {
                // Without a window, the delegate runs at once on the calling thread.
                methodInvoker();
            }
        }

        #endregion

        #region Link Import

        /// <summary>
        /// Name of the link.
        /// </summary>
        public string Name
        {
            get
            {
                return "API PNI";
            }
        }

        /// <summary>
        /// Gets a bool indicating whether the link takes only one input file.
        /// </summary>
        public bool SingleFile
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a file list of files to import.
        /// </summary>
        /// <returns>File list to import.</returns>
        public string GetFileFilter()
        {
            return "*.*";
        }

        /// <summary>
        /// Gets a bool indicating whether the link manages the insertion of files in subfolders of the entry point.
        /// </summary>
        public bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Run the link.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <param name="parameters">Input parameters of the link.</param>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // The license is checked on every run. An invalid or missing feature throws before any
            // file is touched.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            this.filePath = filePath;
            // The background window exists only in interactive mode. Other modes import on the
            // calling thread and raise Completed even when an error is thrown.
            if (Variables.ExecutionMode == ExecutionMode.Application)
            {
                // The form and its handlers are created only once, so running again does not
                // attach the handlers twice.
                if (bgwImport == null)
                {
                    bgwImport = new BackGroundWorkerForm(false, false, false);
                    bgwImport.StartLogMode(false);
                    bgwImport.Text = "PNIEdition";
                    // Cancellation is enabled on this worker, so Cancel can stop the import in
                    // interactive mode.
                    bgwImport.WorkerSupportsCancellation = true;
                    bgwImport.LogEnabled = true;
                    bgwImport.TradStatusText = false;
                    bgwImport.WorkerReportsProgress = true;
                    bgwImport.RunWorkerCompleted += BgwImportRunWorkerCompleted;
                    bgwImport.DoWork += BgwImportDoWork;
                }
                bgwImport.RunWorkerAsync();
            }
            else
            {
                try
                {
                    DoImport();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (Completed != null)
                    {
                        Completed(this, new EventArgs());
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Open link options form
        /// </summary>
        /// <exception cref="ProtectException">License server not connected</exception>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            DialogResult result = DialogResult.None;
            using (FormImportOptionsManager formPassword = new FormImportOptionsManager(options, readOnly))
            {
                formPassword.Load();
                result = formPassword.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Update the link's options.
        /// </summary>
        /// <param name="options">Input link options.</param>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // Only ImportOptions are accepted. A null argument leaves the current options as
                // they are.
                ImportOptions iO = options as ImportOptions;
                if (iO == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = iO;
                // The default unit parameter overrides any unit carried by the options.
                if (Core.Base.Param.UniteDefaut)
                {
                    this.options.Unit = Core.Base.Param.Unite;
                }
            }
        }

        /// <summary>
        /// Gets Link options.
        /// </summary>
        /// <returns>Link options.</returns>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Serialize link options.
        /// </summary>
        /// <returns>Serialized options as a string.</returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Deserialize link options.
        /// </summary>
        /// <param name="xml">Serialized options as a string.</param>
        public void DeserializeOptions(string xml)
        {            
            // A blank or unreadable string falls back to default options. The default unit and the
            // base properties are then applied in the same way as in the constructor.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
            {
                options = new ImportOptions();
            }
            if (Core.Base.Param.UniteDefaut)
            {
                options.Unit = Core.Base.Param.Unite;
            }
            options.SetProperties(true, true);
        }

        /// <summary>
        /// Check whether the companion has a valid license.
        /// </summary>
        /// <returns>True if the license is valid otherwise false.</returns>
        public bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        /// <summary>
        /// Allows to set the link component in read only mode.
        /// </summary>
        /// <param name="value">Value indicating whether the link component is in read-only mode.</param>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Cancel the import.
        /// </summary>
        public void Cancel()
        {
            if (bgwImport != null)
            {
                bgwImport.CancelAsync();
            }
            else
            {
                // Unattended runs see this flag on their next CancellationPending check, between
                // steps.
                cancel = true;
            }
        }

        #endregion
    }
}
