/*
 * Runs the Solvivan fabrication job export and holds its options. Run checks the license and takes
 * the MEF id and nesting ids from the parameters. It then builds the PNI job through
 * PniJobExporter, forwarding progress and log events to the threading manager. For communication
 * types other than File, it hands the result to SpPniHelper for transfer. Failures inside Run are
 * logged instead of thrown, and progress is pushed to 100 at the end. The options object is shared
 * by Run, the options dialog and the get, set and serialize methods, and the license comes from a
 * feature looked up once in the constructor.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Interfaces.Solvivan.Utilities;
using VelviLor;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Pni;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Solvivan.JobExport
{
    public class JobExport : IFabricationJobExport
    {
        #region Members

        /// <summary>
        /// Stays null when Manager was not initialized at construction, which makes CheckLicense
        /// return false for the life of this instance.
        /// </summary>
        private FeatureInfo softProtect;
        private ExportOptions options;
        /// <summary>
        /// Passed to the options dialog; changed only through SetReadOnly.
        /// </summary>
        private bool readOnly = false;
        #endregion

        #region Properties

        public bool HasOptions { get { return true; } }
        public string Name { get { return "Solvivan"; } }

        #endregion

        #region Ctor

        public JobExport()
        {
            if (Manager.Initialized)
                this.softProtect = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.PNIImport];
            this.options = new ExportOptions();
        }
        #endregion

        #region Methods

        #region Export
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The ProtectException thrown below is caught by this block's own catch, so the caller
            // gets a log entry instead of an exception, and the finally step still runs.
            try
            {
                // Licensing check
                if (!CheckLicense())
                    throw new ProtectException();

                // Get mef and nesting id's
                int? mefIntId = null;
                List<int> nestingIntIdList = null;
                // Only FabricationJobExportParameters carries a MefId; any other parameter type
                // leaves mefIntId null, so the run stops at the check below.
                if (parameters is FabricationJobExportParameters)
                {
                    FabricationJobExportParameters fabParams = parameters as FabricationJobExportParameters;
                    mefIntId = fabParams.MefId;
                    nestingIntIdList = fabParams.NestingIdList;
                }
                else
                    nestingIntIdList = parameters.NestingIdList;

                // Mef Id must be Db value
                if (!mefIntId.HasValue || mefIntId.Value <= 0)
                {
                    // A missing or non-positive id, for example 0, ends the run here without an
                    // exception; the finally block still reports 100 percent.
                    Log.WriteLog(LogEventType.Error, "Solvivan export: no mef item selected in project", "", "");
                    return;
                }

                PniJobExporterResult processResult = null;
                using (PniJobExporter process = new PniJobExporter())
                {
                    // Scalar option values are read once here, while DstvOptions is passed as the
                    // same object. The cast to IMethodInvoker requires the threading manager to
                    // implement that interface, or it throws into the catch below; a null manager
                    // casts to null.
                    PniJobExporterArgs processParam = new PniJobExporterArgs()
                    {
                        MefId = mefIntId.Value,
                        Note2BarName = options.Note2BarName,
                        DstvOptions = this.options.DstvOptions,
                        ExportFolderPath = exportFolderPath,
                        MethodInvoker = (IMethodInvoker)exportThreading,
                        PartExportFormat = options.ExportFormat,
                        EntityUnit = options.EntityUnit,
                        ExportTooling = options.ExportTooling,
                        WithPreview = options.WithPreview,
                        NestingIdList = nestingIntIdList
                    };
                    // Saving the PNI file is switched off for every communication type except
                    // File, which keeps the default of the args object.
                    if (options.CommType != CommunicationType.File)
                        processParam.SavePniFile = false;
                    process.ProgressChanged += (sender, e) =>
                    {
                        // Both handlers check for a null threading manager and then drop the
                        // event.
                        if (exportThreading != null)
                            exportThreading.ReportProgress(e.Percent);
                    };
                    process.Log += (sender, e) =>
                    {
                        if (exportThreading == null)
                            return;

                        if (e.Exception != null)
                        {
                            exportThreading.AddLogMessage(e.Exception);
                            return;
                        }

                        // An Info event with Percent 0 or more counts as progress only: Percent 40
                        // moves progress to 40 and logs no text. Info with a negative Percent
                        // falls through and is logged as a message, and Debug messages are
                        // dropped.
                        if (e.Type == LogEventType.Info)
                        {
                            if (e.Percent >= 0) // percent value
                            {
                                exportThreading.ReportProgress(e.Percent);
                                return;
                            }
                        }

                        if (e.Type != LogEventType.Debug)
                            exportThreading.AddLogMessage(e.Message);
                    };
                    // The result is kept in a variable outside the using block, so it can still be
                    // read after the process is disposed.
                    processResult = process.Run(processParam);
                }
                if (this.options.CommType != CommunicationType.File)
                {
                    bool webResult = false;
                    // A transfer is attempted only when the job produced a PNI object and a
                    // non-empty file name; otherwise webResult stays false and the communication
                    // error is logged.
                    if (processResult != null && processResult.PniObject != null && !string.IsNullOrEmpty(processResult.FileName))
                    {
                        switch (this.options.CommType)
                        {
                            case CommunicationType.Web:
                                // ExportWeb receives the whole options object, which carries the
                                // host, port, entry point and web-call settings.
                                webResult = SpPniHelper.ExportWeb(processResult.PniObject, exportThreading, this.options);
                                break;
                            case CommunicationType.File:
                                webResult = SpPniHelper.ExportFile(processResult.PniObject, processResult.FileName, exportThreading, this.options);
                                break;
                        }
                    }
                    // A communication type without a case above also leaves webResult false and
                    // ends in this error.
                    if (!webResult)
                    {
                        Log.WriteLog(LogEventType.Error, "Solvivan export: communication problem", "", "");
                        if (exportThreading != null)
                            exportThreading.AddLogMessage("Solvivan export: communication problem");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
            }
            finally
            {
                // Runs after success, early return and error alike; DoEvents processes pending
                // window messages so the final progress can be shown.
                if (exportThreading != null)
                {
                    exportThreading.ReportProgress(100);
                    Application.DoEvents();
                }
            }
        }




        #endregion

        /// <summary>
        /// Unlike Run, this throws ProtectException to the caller when unlicensed. The dialog
        /// manager receives the live options instance and the read-only flag. Load runs before
        /// ShowDialog, and the manager is disposed once the dialog returns.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult diagResult = DialogResult.None;

            using (FormExportOptionsManager manager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                manager.Load();
                diagResult = manager.ShowDialog();
            }

            return diagResult;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept, while an options object of
        /// another LinkOptions type throws ArgumentOutOfRangeException; the given instance is
        /// stored, not copied.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions exportOptions = options as ExportOptions;
                if (exportOptions == null)
                    throw new ArgumentOutOfRangeException();
                this.options = exportOptions;
            }
        }

        /// <summary>
        /// Returns the same instance this exporter uses, so changes made through it affect later
        /// runs and the dialog.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return this.options;
        }
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // A null result, or an object of another type turned into null by the as cast, is
            // replaced by a fresh default ExportOptions, so options is never left null by this
            // method.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
                this.options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            // True only when the feature was found at construction and reports itself valid.
            return this.softProtect != null && this.softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        #endregion
    }
}
