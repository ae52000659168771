/*
 * Imports SAP production orders and turns them into 3D models on a background worker. Options come
 * from SetOptions, DeserializeOptions or the options dialog. BgwImportDoWork picks a start
 * timestamp or a project from the operation mode and fetches orders through SapHelper. OdPMapper
 * groups the orders into projects, part data is synchronized per project, and Cam3DBuilder
 * produces a Cam3D that is held in importResult and returned by GetResult. In Refresh mode the
 * stored timestamp moves forward after each run. At Information or Debug log level a
 * semicolon-delimited trace file is attached to the process-wide Trace listeners until OnDisposing
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport 
{
    public class Import : BackgroundImport, IProjectImport, ILinkDataImport, SOLVEVANReadOnly
    {
        #region Resulttyp
        /// <summary>
        /// Result handed out by GetResult. It starts with an empty log and no error flag, and the
        /// built models go into the inherited Cam3D list.
        /// </summary>
        private class ImportResult : LinkImportResult
        {
            #region Properties
            private string log;
            public string Log { get { return log; } set { log = value; } }

            private bool hasErrors;
            public bool HasErrors { get { return hasErrors; } set { hasErrors = value; } }
            #endregion

            #region Constructor
            public ImportResult()
            {
                log = string.Empty;
                hasErrors = false;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Null models are skipped, so the list holds only real Cam3D instances.
            /// </summary>
            public void Add(Cam3D cam3D)
            {
                if (cam3D != null)
                {
                    Cam3D.Add(cam3D);
                }
            }

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                UnitMode = unitMode;
            }
            #endregion
        }
        #endregion

        #region Constructor
        /// <summary>
        /// softProtect is assigned only when Manager is initialized. Otherwise it stays null and
        /// CheckLicense returns false.
        /// </summary>
        public Import()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            options = new ImportOptions();

            Log.WriteLog(LogEventType.DebugInformation, Name + " Import Environment: LogLevel: ");
            // The trace file is created only when LogArgs is set or the local log level is
            // Information or Debug. Otherwise sapPerfTraceWritter stays null and OnDisposing skips
            // it.
            if ((Variables.LogArgs) || ((Variables.LocalSettings != null)
                                    && ((Variables.LocalSettings.GlobalOptions.LogLevel == LogLevel.Information) ||
                (Variables.LocalSettings.GlobalOptions.LogLevel == LogLevel.Debug))))
            {
                // The file name carries the current date under the application data folder, so
                // every run on the same day targets the same file.
                String appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                       sapPerfTraceFile = Path.Combine(appData, @"Jalvabex\SapPerfTrace", string.Format("SapPerfTrace - ({0:dd-MM-yyyy}).csv", DateTime.Now.Date));

                // The folder must exist before the listener opens its file. CreateDirectory does
                // nothing when the folder is already there.
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(sapPerfTraceFile));
                sapPerfTraceWritter = new(sapPerfTraceFile, "Logger") { Delimiter = ";" };
                sapPerfTraceWritter.TraceOutputOptions = TraceOptions.DateTime | TraceOptions.Timestamp;
                // Trace.Listeners is shared by the whole process, so every Trace write lands in
                // this file until OnDisposing removes the listener. AutoFlush writes each entry at
                // once.
                Trace.Listeners.Add(sapPerfTraceWritter);
                Trace.AutoFlush = true;
            }
        }
        #endregion

        #region Properties
        private bool readOnly;

        private FeatureInfo softProtect;

        private ImportOptions options;

        private ImportResult importResult;

        private DelimitedListTraceListener sapPerfTraceWritter;

        public override string Name => Constants.OdPinterfaceName;

        public override bool SingleFile => false;

        public bool IsDebugMode { get { return true; } }
        #endregion

        #region Methods
        /// <summary>
        /// The listener is flushed and removed before it is disposed, so no later Trace call
        /// reaches a disposed writer. The built Cam3D objects are then disposed and the list
        /// cleared, so GetResult afterwards yields an empty list.
        /// </summary>
        protected override void OnDisposing()
        {
            Log.WriteLog(LogEventType.DebugInformation, "ImportOdP: Start Dispose");

            if (sapPerfTraceWritter != null)
            {
                sapPerfTraceWritter.Flush();
                Trace.Listeners.Remove(sapPerfTraceWritter);
                sapPerfTraceWritter.Dispose();
                sapPerfTraceWritter = null;
            }

            Log.WriteLog(LogEventType.DebugInformation, "ImportOdP: End sapPerfTraceWritter flush");


            // importResult is null when no import has run yet.
            if (importResult?.Cam3D != null)
            {

                Log.WriteLog(LogEventType.DebugInformation, "ImportOdP: try to dispose the cam3ds");
                foreach (var item in importResult.Cam3D)
                {
                    item.Dispose();
                }
                importResult.Cam3D.Clear();
            }
            
            base.OnDisposing();
        }

        private void AddLogErrorMessage(string message)
        {
            Log.WriteLog(LogEventType.Error, message);
        }

        private bool CheckProtection()
        {
            if (!CheckLicense())
            {
                if (!IsDebugMode)
                {
                    throw new ProtectException();
                }
            }
            return true;
        }

        public override bool HasOptions => true;

        public override bool LookInSubFolders => false;

        /// <summary>
        /// Input comes from SAP through the connection options, not from files, so no file filter
        /// is offered.
        /// </summary>
        public override string GetFileFilter()
        {
            return null;
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Each run starts a fresh result, so GetResult reflects only the latest run.
            importResult = new ImportResult();
            bgwImport.StartLogMode(true);

            Log.WriteLog(LogEventType.DebugInformation, "IsDebugMode: " + IsDebugMode);

            try
            {
                using SapHelper dataHelper = new SapHelper(options.ConnectionOptions, IsDebugMode);
                // Default start point for the query. It is used as is in InputProject mode, in any
                // mode not handled below, and in Refresh when the stored timestamp is not later
                // than BeginningOfTimeDT.
                String timeStamp = SapHelper.BeginningOfTimeTS;
                string exo_project = null;
              

                if (options.OperationMode == OperationMode.Refresh)
                {
                    if(options.TimeStamp > SapHelper.BeginningOfTimeDT)
                        timeStamp = options.TimeStamp.ToSapTimeStamp();
                }
                else if (options.OperationMode == OperationMode.InputProject || options.OperationMode == OperationMode.InputDateTime)
                {
                    var form = new FormAdditionalOptionsManager(options.OperationMode, options.TimeStamp, readOnly);

                    form.Load();
                    // The loop never repeats. OK leaves it, and any other dialog result throws
                    // UserCanceledOperationException, which the catch below turns into a cancelled
                    // run.
                    while (true)
                    {
                        // open form to get project or timestamp for selecting ODPs
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            break;
                        }
                        else
                        {
                            throw new UserCanceledOperationException();
                        }
                    }

                    // InputDateTime queries from the chosen start date. InputProject queries one
                    // project over the full history.
                    if (options.OperationMode == OperationMode.InputDateTime)
                        timeStamp = form.StartDate.ToSapTimeStamp();
                    else
                    {
                        exo_project = form.Project;
                        timeStamp = SapHelper.BeginningOfTimeTS;
                    }
                }

                // ensure connection to SAP
                dataHelper.GetToken();

                bgwImport.AddLogMessage("Reading production orders from SAP...");
                bgwImport.ReportProgress(-1, new BackgroundWorkerUserState("Reading production orders from SAP...", true, eProgressBarItemColor.Normal));
                List<Odp> odPs = null;

                // Without a project, orders changed since the timestamp are fetched and those
                // whose Kdauf is the all-zero string are dropped. The project query has no such
                // filter.
                if (string.IsNullOrWhiteSpace(exo_project))
                {
                    odPs = dataHelper.GetOdPsChangedSince(options.Division, timeStamp).Where(o => o.Kdauf != "0000000000")
                                                                                   .ToList();
                } else
                {
                    odPs = dataHelper.GetOdPsForProject(options.Division, exo_project, timeStamp);
                }

                // When no orders are returned, progress jumps to 100 and no Cam3D is added to the
                // result.
                if (odPs != null && odPs.Count > 0)
                {
                    bgwImport.AddLogMessage(string.Format("{0} production orders found since {1}.", odPs.Count, timeStamp));

                    // convert OdPs to 3D
                    bgwImport.ReportProgress(-1, new BackgroundWorkerUserState("Converting production orders to 3D...", true, eProgressBarItemColor.Normal));

                    using (var mapper = new OdPMapper())
                    using (var builder = new Cam3DBuilder())
                    {
                        // Mapper and builder events are routed to the worker log and the
                        // application log while they run. The handlers are detached before both
                        // objects are disposed.
                        mapper.LogMessage += PerformLogMessage;
                        mapper.LogException += PerformLogException;
                        mapper.ProgressUpdate += PerformProgressUpdate;

                        builder.LogMessage += PerformLogMessage;
                        builder.LogException += PerformLogException;
                        builder.ProgressUpdate += PerformProgressUpdate;

                        // The part count is summed across all projects. For example, projects with
                        // 4, 5 and 6 parts log "15 parts in 3 projects."
                        var projects = mapper.MapOdPClusters(odPs);
                        bgwImport.AddLogMessage(String.Format("{0} parts", projects.SelectMany(p => p.Parts).Count())
                                              + String.Format(" in {0} projects.", projects.Count));                    

                        // create exo part data
                        GarvevanPartData_Factory.CreateTable();
                        foreach (var project in projects)
                        {
                            // Part data for each project is synchronized under the current company
                            // before the build. Each manager is disposed right after its project.
                            using (ProjectPartExoDataManager pm = new ProjectPartExoDataManager(CurrentCompany.ID, project.ProjectName))
                            {
                                pm.Synchronize(project);
                            }
                        }

                        // The builder combines the projects with the customers, profiles and
                        // grades collected during mapping. It yields one Cam3D for the whole run.
                        builder.Build(projects, mapper.AllCustomers, mapper.AllProfiles, mapper.AllGrades);
                        importResult.Cam3D.Add(builder.ResultingCam3D);

                        mapper.LogMessage -= PerformLogMessage;
                        mapper.LogException -= PerformLogException;
                        mapper.ProgressUpdate -= PerformProgressUpdate;

                        builder.LogMessage -= PerformLogMessage;
                        builder.LogException -= PerformLogException;
                        builder.ProgressUpdate -= PerformProgressUpdate;
                    }
                }
                else
                {
                    bgwImport.ReportProgress(100);
                }
                // update timestamp
                if (options.OperationMode == OperationMode.Refresh)
                {
                    // Refresh mode moves the stored timestamp to the value returned by
                    // GetMaxTimeStamp, so the next refresh asks only for later changes. For
                    // example, stored 09:00 and newest order 11:30 means the next run starts at
                    // 11:30. A null return keeps the old timestamp.
                    var maxTimestamp = odPs.GetMaxTimeStamp();

                    if (maxTimestamp != null)
                    {
                        options.TimeStamp = maxTimestamp.Value;
                        // Tells the caller that the changed options must be persisted.
                        options.SaveAfterRun = true;
                    }
                }
            }
            catch (UserCanceledOperationException)
            {
                // A cancelled dialog ends the run at 100 percent with the paused color and cancels
                // the worker.
                bgwImport.ReportProgress(100, new BackgroundWorkerUserState("Import canceled by user.", true, eProgressBarItemColor.Paused));
                bgwImport.Cancel();
            }
            catch (Exception ex)
            {
                // show exception in logarea and log event log
                var contentBuilder = new StringBuilder();
                // Other exceptions are decoded into text for the log area and the error log. They
                // are not rethrown, so the run still finishes with progress 100.
                SapHelperBase<ZIP_SRV_Entities>.DecodeExcep(ex, contentBuilder);
                bgwImport.AddLogMessage(contentBuilder.ToString());
                Log.WriteLog(LogEventType.Error, contentBuilder.ToString());
            }
            
            // Runs after success and after either handled failure.
            bgwImport.ReportProgress(100);
        }

        private void PerformProgressUpdate(int value)
        {
            // Forwards progress from the mapper and builder to the worker.
            bgwImport.ReportProgress(value);
        }

        private void PerformLogException(Exception ex)
        {
            // Shows the exception in the log area and writes it to the application log under the
            // interface name.
            bgwImport.AddLogMessage(ex);
            Log.WriteLog(ex, "", Constants.OdPinterfaceName, true);
        }

        private void PerformLogMessage(string value)
        {
            // Mirrors mapper and builder messages into the log area and the debug log.
            bgwImport.AddLogMessage(value);
            Log.WriteLog(LogEventType.DebugInformation, value, Constants.OdPinterfaceName);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckProtection())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;
            // readOnly goes to the form constructor and is applied again with SetReadOnly after
            // Load.
            using (var form = new FormImportOptionsManager(options, readOnly))
            {
                if (IsDebugMode)
                {
                    // The window title is prefixed with the interface name.
                    form.SetTitle(Name + " " + form.Form.Text);
                }
                form.Load();
                form.SetReadOnly(readOnly);                
                result = form.ShowDialog();
            }
            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            // Null is ignored and the current options stay in place. Any non-ImportOptions type
            // throws.
            if (options != null)
            {
                ImportOptions importOptions = options as ImportOptions;
                if (importOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = importOptions;
                // A non-default global unit overrides the unit stored in the options.
                if (!Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        public override LinkOptions GetOptions()
        {
            return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void DeserializeOptions(string xml)
        {
            // When the XML does not yield ImportOptions, default options are used instead. The
            // same global unit override then applies.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
            {
                options = new ImportOptions();
            }
            if (!Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        public override bool CheckLicense()
        {
            // Returns false when the feature info is missing or not valid.
            return softProtect != null && softProtect.IsValid;
        }

        /// <summary>
        /// Defines ReadOnly Configuration
        /// </summary>
        /// <param name="value">true: read-only-configuration</param>
        public void SetReadOnly(bool value)
        {
            // Read by ShowDialogOptions and by the additional-options form of the next run, so it
            // must be set before those calls.
            readOnly = value;
        }

        public bool Restitution => false;

        /// <summary>
        /// Returns null before the first run.
        /// </summary>
        public ILinkImportResult GetResult() => importResult;
        #endregion
    }
}
