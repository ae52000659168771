/*
 * Builds a production status report from feedback records and writes it to .Psr files. It also
 * remembers how far each kind of feedback has been exported, so the next run can resume from
 * there. Run checks the license and the link data, then asks a PsrCreator for a report that starts
 * from the four last-processed ids in ExportOptions. It raises those ids and can convert units. It
 * then saves either one file, or one file per machine name in subfolders of the export folder. The
 * options object is shared state: SetOptions, DeserializeOptions and the options dialog replace or
 * edit it, while Run both reads it and writes to it.
 */
using NormeLin.Base.Link;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Psr;
using Jalvavel.Psr;
using Jalvavel.Psr.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ValvoNia.Base;
using VelviLor;
using Core = ValvoNia;
using Directory = System.IO.Directory;


namespace Jalvavel.Interfaces.Feedback.Psr.Export
{
    public class Export : IFeedbackDataExport
    {
        #region Fields
        /// <summary>
        /// Feature entry that CheckLicense queries; it is assigned only when Manager is already
        /// initialized at construction time.
        /// </summary>
        private FeatureInfo softProtect;
        private ExportOptions options;
        /// <summary>
        /// Passed to the options form so the dialog can be opened without allowing edits; changed
        /// only through SetReadOnly.
        /// </summary>
        private bool readOnly = false;
        #endregion Fields

        #region Constructors

        public Export()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.PNIImport];
            }
            options = new ExportOptions();
        }
        #endregion Constructors

        #region Properties
        public bool HasOptions
        {
            get { return true; }
        }

        public string Name
        {
            get
            {
                return "Psr";
            }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// The license is checked before linkData, so an unlicensed call throws ProtectException
        /// even when linkData is null. The outer finally logs the end of the export on every path,
        /// including exceptions and early returns.
        /// </summary>
        public void Run(Jalvavel.Processes.Api.Model.Link.ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            ProductionStatusReport productionStatusReport = null;
            try
            {
                if (CheckLicense() == false)
                {
                    throw new ProtectException();
                }
                if (linkData == null)
                {
                    throw new ArgumentNullException("linkData");
                }


                Log.WriteLog(Core.Base.Enums.LogEventType.Information, "Start export " + Name);
                var id = linkData.Id;
                Log.WriteLog(Core.Base.Enums.LogEventType.Information, "Send request for id " + id);
                PsrCreatorResult result = null;

                using (var creator = new PsrCreator())
                {
                    // Each start value is the matching last-processed id from the options, so the
                    // creator gets where the previous run stopped; for example, a stored
                    // LastProcessedFeedbackId of 120 is passed as StartNesting 120.
                    var args = new PsrCreatorArgs()
                    {
                        
                        StartNesting = this.options.LastProcessedFeedbackId,
                        StartOp = this.options.LastProcessedOperationFeedbackId,
                        StartParts = this.options.LastProcessedPartFeedbackId,
                        StartBundle = this.options.LastProcessedBundleFeedbackId,
                        CpyId = linkData.CpyId,
                        ExportAllBars = this.options.ExportAllBar,
                        ExportBundles = this.options.ExportBundle,
                        Note2BarName = this.options.Note2BarName,
                        ExportTimeTracking = this.options.ExportTimeTracking
                    };
                    result = creator.Run(args);

                }

                productionStatusReport = result.PsrObject;
                // Both early returns here leave the last-processed ids unchanged, so the next run
                // asks again from the same starting points.
                if (productionStatusReport == null)
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.Error, "Psr object null");
                    return;
                }
                if(productionStatusReport.HasValidData() == false)
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Psr object has no valid data. Nothing to send");
                    return;
                }

                // Math.Max keeps each id from moving backwards. For example, a stored 120 with a
                // report LastId.Nesting of 95 stays 120, while a report value of 150 moves it to
                // 150. The new values live only in this options object until SerializeOptions is
                // called.
                options.LastProcessedFeedbackId = Math.Max(options.LastProcessedFeedbackId, productionStatusReport.LastId.Nesting);
                options.LastProcessedBundleFeedbackId = Math.Max(options.LastProcessedBundleFeedbackId, productionStatusReport.LastId.Bundle);
                options.LastProcessedOperationFeedbackId = Math.Max(options.LastProcessedOperationFeedbackId, productionStatusReport.LastId.Operation);
                options.LastProcessedPartFeedbackId = Math.Max(options.LastProcessedPartFeedbackId, productionStatusReport.LastId.SinglePart);

                // EntityUnit defaults to true, so the report is converted by PsrObjectSwitchUnit
                // only when that option is switched off, and before anything is saved.
                if(options.EntityUnit == false)
                {
                    new PsrObjectSwitchUnit(productionStatusReport).Execute();
                }
                

                if (productionStatusReport == null)
                {
                    return;
                }
                try
                {
                    productionStatusReport.Program = Name;
                    // The version comes from the WinForms application hosting this code, not from
                    // this assembly.
                    productionStatusReport.ProgramVersion = System.Windows.Forms.Application.ProductVersion;
                    string filepath = null;
                    // When DividePerWs is set, every bar, part, operation and bundled bar is
                    // routed by its MachineName into a separate report per machine, and the
                    // single-file save below is skipped.
                    if (this.options.DividePerWs)
                    {

                        try
                        {
                            // Keyed by MachineName. A machine that appears in any of the lists
                            // gets its own report, created on first sight. A null MachineName
                            // makes the dictionary throw, and the catch below then logs the
                            // exception and ends the export.
                            var reportsPerWs = new System.Collections.Generic.Dictionary<string, ProductionStatusReport>();
                            var wsName = ((string)null);
                            foreach (var bar in productionStatusReport.Bars)
                            {
                                wsName = bar.MachineName;
                                if (reportsPerWs.ContainsKey(wsName) == false)
                                {
                                    reportsPerWs.Add(wsName, new ProductionStatusReport());
                                }
                                reportsPerWs[wsName].Bars.Add(bar);
                            }
                            foreach (var part in productionStatusReport.Parts)
                            {
                                wsName = part.MachineName;
                                if (reportsPerWs.ContainsKey(wsName) == false)
                                {
                                    reportsPerWs.Add(wsName, new ProductionStatusReport());
                                }
                                reportsPerWs[wsName].Parts.Add(part);
                            }
                            foreach (var operation in productionStatusReport.Operations)
                            {
                                wsName = operation.MachineName;
                                if (reportsPerWs.ContainsKey(wsName) == false)
                                {
                                    reportsPerWs.Add(wsName, new ProductionStatusReport());
                                }
                                reportsPerWs[wsName].Operations.Add(operation);
                            }

                            // Bundles are numbered 1, 2, 3… in list order, overwriting any
                            // existing BundleId. The per-machine copies built below are matched
                            // back to their source bundle by this number.
                            int bundleId = 0;
                            foreach (var bundle in productionStatusReport.Bundles)
                            {
                                bundleId++;
                                bundle.BundleId = bundleId;
                            }

                            // A bundle whose bars run on two machines ends up in both machine
                            // reports. Each copy shares the source BundleId and holds only the
                            // bars for that machine.
                            foreach (var bundle in productionStatusReport.Bundles)
                            {
                                var bundleInfo = bundle;
                                foreach (var bar in bundleInfo.Bars)
                                {
                                    wsName = bar.MachineName;
                                    if (reportsPerWs.ContainsKey(wsName) == false)
                                    {
                                        reportsPerWs.Add(wsName, new ProductionStatusReport());
                                    }
                                    PsrBundleInfo probableBundle = null;
                                    try
                                    {
                                        // First throws when no bundle matches, and the catch turns
                                        // that into null so a new copy is created.
                                        probableBundle = reportsPerWs[wsName].Bundles.First(o => o.BundleId == bundleInfo.BundleId);
                                    }
                                    catch
                                    {
                                        probableBundle = null;
                                    }
                                    if (probableBundle == null)
                                    {
                                        probableBundle = new PsrBundleInfo(bundleInfo, false);
                                        reportsPerWs[wsName].Bundles.Add(probableBundle);
                                    }
                                    probableBundle.Bars.Add(bar);
                                }
                            }


                            // Each machine gets a subfolder named after it, created if missing.
                            // Its report takes Program, ProgramVersion, Timestamp and LastId from
                            // the full report before saving.
                            if (reportsPerWs.Count > 0)
                            {
                                foreach (var pair in reportsPerWs)
                                {
                                    filepath = Path.Combine(exportFolderPath, pair.Key);
                                    if (Directory.Exists(filepath) == false)
                                    {
                                        Directory.CreateDirectory(filepath);
                                    }

                                    pair.Value.Program = productionStatusReport.Program;
                                    pair.Value.ProgramVersion = productionStatusReport.ProgramVersion;
                                    pair.Value.Timestamp = productionStatusReport.Timestamp;
                                    pair.Value.LastId = productionStatusReport.LastId;

                                    // The timestamp has one-second precision, so the fresh GUID
                                    // keeps two saves in the same second from sharing a file name.
                                    filepath = Path.Combine(filepath, string.Format("Psr_{0}_{1}.Psr", pair.Value.Timestamp.ToString("yyyyMMdd_HHmmss"), Guid.NewGuid()));
                                    PsrSerializer.Save(pair.Value, filepath);
                                }
                            }
                            // Returning here skips the single-file save; the inner finally still
                            // disposes the full report.
                            return;
                        }
                        catch (Exception ex)
                        {

                            // Any exception in the split path is logged and swallowed, so Run
                            // returns normally, and files already saved for earlier machines stay
                            // on disk.
                            Log.WriteLog(ex, "", "",false);
                            return;
                        }

                    }


                    // Without DividePerWs, the whole report is saved straight into
                    // exportFolderPath, using the same name pattern; this path does not create the
                    // folder.
                    filepath = Path.Combine(exportFolderPath, string.Format("Psr_{0}_{1}.Psr", productionStatusReport.Timestamp.ToString("yyyyMMdd_HHmmss"), Guid.NewGuid()));
                    PsrSerializer.Save(productionStatusReport, filepath);

                }
                finally
                {
                    // Runs on every path that reaches the inner try, including the per-machine
                    // return and a failed save.
                    if (productionStatusReport != null)
                    {
                        productionStatusReport.Dispose();
                    }
                }
            }
            finally
            {
                Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "End export " + Name);
            }

        }

        /// <summary>
        /// Needs a valid license. The form receives the live options object and the read-only flag,
        /// and the dialog result is passed back unchanged.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }
            var result = System.Windows.Forms.DialogResult.None;
            using (var form = new FormExportOptionsManager(this.options, readOnly))
            {
                form.Load();
                result = form.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept. Any other type than
        /// ExportOptions throws. The object is stored by reference, so Run later writes its
        /// advanced ids into the caller's instance.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var opt = options as ExportOptions;
                if (opt == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = opt;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// When Deserialize returns null or a different type, fresh defaults are used, which resets
        /// all four last-processed ids to zero.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            return this.softProtect.CheckFeedbackDataExportLicense();
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        #endregion Methods
    }

    /// <summary>
    /// Settings for one export link. The four int ids are the resume points for nesting, bundle,
    /// operation and single-part feedback, and all start at zero. EntityUnit and Note2BarName
    /// default to true; every other flag defaults to false.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("LastProcessedFeedbackId={this.LastProcessedFeedbackId}")]
    public class ExportOptions : LinkOptions
    {
        public int LastProcessedFeedbackId
        {
            get { return lastProcessedFeedbackId; }
            set { lastProcessedFeedbackId = value; }
        }

        public int LastProcessedBundleFeedbackId
        {
            get { return lastProcessedBundleFeedbackId; }
            set { lastProcessedBundleFeedbackId = value; }
        }
        public bool ExportBundle
        {
            get { return exportBundle; }
            set { exportBundle = value; }
        }
        public bool ExportAllBar
        {
            get { return exportAllBar; }
            set { exportAllBar = value; }
        }
        public bool ExportTimeTracking
        {
            get { return exportTimeTracking; }
            set { exportTimeTracking = value; }
        }
        public bool CreateWebLog
        {
            get { return createWebLog; }
            set { createWebLog = value; }
        }

        public int LastProcessedPartFeedbackId { get => lastProcessedPartFeedbackId; set => lastProcessedPartFeedbackId = value; }
        public int LastProcessedOperationFeedbackId { get => lastProcessedOperationFeedbackId; set => lastProcessedOperationFeedbackId = value; }
        public bool DividePerWs { get => dividePerWs; set => dividePerWs = value; }
        public bool EntityUnit { get => entityUnit; set => entityUnit = value; }
        public bool Note2BarName { get => note2BarName; set => note2BarName = value; }

        private int lastProcessedFeedbackId;

        private int lastProcessedPartFeedbackId;
        private int lastProcessedOperationFeedbackId;
        private int lastProcessedBundleFeedbackId;
        private bool exportAllBar;
        private bool exportBundle;
        private bool dividePerWs;
        private bool exportTimeTracking;
        private bool createWebLog;
        private bool entityUnit=true;
        private bool note2BarName=true;
    }
}
