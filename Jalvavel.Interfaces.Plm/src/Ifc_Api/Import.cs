/*
 * Imports IFC files in a background worker by sending each selected file to a remote conversion
 * service, polling that service until the job ends, and mapping the returned model into an import
 * result. Settings live in one ImportOptions instance, which SetOptions, DeserializeOptions or the
 * options dialog can replace or edit. The worker and the options dialog both refuse to run unless
 * the license feature read at construction is valid. Each run builds a fresh result and a text log
 * per file, and GetResult copies the unit mode and debug-write flag from the options onto that
 * result, so it belongs after the work completes.
 */
namespace Jalvavel.Interfaces.Plm.Ifc_Api
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Ifc;
    using ElnoRa.Link;
    using NormeLin;
    using Jalvavel.Forms.Data.Link;
    using VelviLor;
    using ZalneBex.Cad.Cam3D;
    using ZalneBex.Cad.Interface.Ifc;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.BackendService;
    using Jalvavel.Processes.Base.BackendService.Callers;
    using Jalvavel.Interfaces.Plm.Ifc_Api.Mappers;
    using Newtonsoft.Json;

    [LinkObjectInfo((int)Common.LinkObjectInfoId.Ifc_Api)] // other version: ZalneBexLinkType.IFCImport
    public class Import : BackgroundImport, IProjectImport
    {
        #region Fields

        private const string IfcExtension = ".ifc";

        private bool isReadOnly;

        /// <summary>
        /// Stays null when the Manager is not initialized at construction, which makes CheckLicense
        /// false for the whole life of this instance.
        /// </summary>
        private FeatureInfo idStdKey;

        /// <summary>
        /// Replaced on every run and set to null on cancellation, so GetResult returns null after a
        /// cancelled import.
        /// </summary>
        private ImportResult result;

        private ImportOptions importOptions;

        #endregion Fields

        #region Properties

        public override bool HasOptions => true;

        public override string Name => TradIfc.Id_67.Replace(DrillMachining.InstitutionSeparator, string.Empty);

        public override bool SingleFile => false;

        public override bool LookInSubFolders => false;

        #endregion

        #region Constructor

        public Import()
            : base()
        {
            // The feature list is read only once, here; a Manager initialized later does not
            // enable the license for this instance.
            if (Manager.Initialized)
            {
                idStdKey = Manager.CompleteFeatureInfoList[Features.IFCImport];  // chargement  des informations de licence
            }

            importOptions = new ImportOptions();
        }


        #endregion Constructor

        private void Bgw_ErrorHDBRemoteProcedure(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }

        #region Methods

        public override string GetFileFilter()
        {
            // Windows Forms filter syntax pairs a description with a pattern, separated by pipes:
            // the first pair shows only .ifc files, the second shows all files.
            return TradFile.IfcFile + " (*" + IfcExtension + ")|*" + IfcExtension + "|" + TradFile.AllFiles + " (*.*)|*.*";
        }


        /// <summary>
        /// Processes the files one at a time: convert remotely, poll, map, add. Cancellation is
        /// checked before each file, during polling and before adding a model, and every cancel
        /// throws away the whole result, including models from files already done.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            result = new ImportResult();
            bgwImport.StartLogMode(false);

            for (var ii = 0; ii < filePath.Length; ii++)
            {
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    result = null;
                    return;
                }

                Cam3DDto cam3D = null;

                // A failure on one file is written to the worker log, and the loop moves on to the
                // next file.
                try
                {
                    result.Log += Environment.NewLine + Traduction.TradWord("103199") + TradConst.Colon + filePath[ii] + " ..." + Environment.NewLine + Environment.NewLine;
                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        result = null;
                        return;
                    }
                    result.Log += Environment.NewLine;
                    result.Log += Environment.NewLine + Traduction.TradWord("ConvertIfcToCam3D") + TradConst.Colon + Environment.NewLine + Environment.NewLine;
                    result.Log += "Sending file to the conversion service..." + Environment.NewLine;
                    var caller = new CadCaller(BackendServiceContext.DefaultContext);
                    var convertIfcOptionsMapper = new IfcConverterOptionsMapper();
                    // The mapped options are sent to the service as JSON text, beside the file
                    // stream.
                    var options  = convertIfcOptionsMapper.ConvertIfcOption(this.importOptions.ConverterOptions);

                    Stream fileStream = new FileStream(filePath[ii], FileMode.Open, FileAccess.Read);
                    // The service returns a job guid at once; the conversion itself runs remotely
                    // and is followed through the status calls below.
                    var guid = caller.ConvertIfcToCam3DWorkUnit(fileStream, JsonConvert.SerializeObject(options)).guid;
                    var run = false;
                    // Ends when the service reports a finished job (progress disabled at 100
                    // percent) or returns no status; any other answer reports progress and waits
                    // half a second before asking again.
                    while (!run)
                    {
                        if (bgwImport.CancellationPending)
                        {
                            e.Cancel = true;
                            result = null;
                            return;
                        }
                        var status = caller.ConvertIfcToCam3DWorkUnitStatus(guid);
                        // A finished job may carry no result, and then cam3D stays null and the
                        // file ends with the not-found message.
                        if (status.progressEnabled == false && status.percentProgress == 100)
                        {
                            if (status.result != null)
                            {
                                cam3D = status.result.cam3D;
                                result.Log += status.result.logs + Environment.NewLine;
                            }
                            run = true;
                            continue;
                        }
                        // A missing status ends the wait without a model, so this file adds
                        // nothing to the result.
                        if (status.status == null)
                        {
                            run = true;
                            continue;
                        }
                        // While polling, the progress shown is the service's percentage for the
                        // current file, not the overall share of files done.
                        bgwImport.ReportProgress(status.percentProgress);
                        Thread.Sleep(500);
                    }

                    // Only logged; the mapping below still runs with the null model.
                    if (cam3D == null)
                    {
                        result.Log += Environment.NewLine + Traduction.TradWord("104068") + " ..." + Environment.NewLine;
                        result.Log += "No found 3D model..." + Environment.NewLine;
                    }
                    var convertCam3DMapper = new Cam3DDtoMapper();
                    var cam = convertCam3DMapper.ConvertCam3D(cam3D);
                    // Only a non-null mapped model reaches the result; otherwise the not-found
                    // message is appended.
                    if (cam != null)
                    {
                        if (cam == null)
                        {
                            result.Log += Environment.NewLine + Traduction.TradWord("104068") + " ..." + Environment.NewLine;
                            result.Log += "No found 3D model..." + Environment.NewLine;
                        }
                        else
                        {
                            // A cancel that arrives after a successful conversion still discards
                            // the model and everything gathered before it.
                            if (bgwImport.CancellationPending)
                            {
                                result.Log += "Processing canceled !" + Environment.NewLine;
                                result = null;
                                e.Cancel = true;
                                return;
                            }
                            result.Add(cam);
                        }
                    }
                    else
                    {
                        result.Log += Environment.NewLine + Traduction.TradWord("104068") + " ..." + Environment.NewLine;
                        result.Log += "No found 3D model..." + Environment.NewLine;
                    }
                }
                catch (Exception exception)
                {
                    bgwImport.AddLogMessage(exception);
                }

                // Overall progress after each file, for example with 4 files: 0, 25, 50 and 75
                // percent for files 0 to 3, with 100 reported once the loop ends; the file path
                // goes along as the user state.
                bgwImport.ReportProgress(ii * 100 / filePath.Length, filePath[ii]);
            }

            // Each file appends header text to the log first, so an empty file list is the usual
            // way to reach EndLogMode.
            if (!string.IsNullOrEmpty(result.Log))
            {
                bgwImport.AddLogMessage(result.Log);
            }
            else
            {
                bgwImport.EndLogMode();
            }

            bgwImport.ReportProgress(100);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            var dialogResult = DialogResult.None;
            // The form edits the current importOptions instance directly, and the using block
            // disposes it once the dialog closes.
            using (var formManager = new FormImportOptionsManager(importOptions, isReadOnly))
            {
                formManager.Load();
                dialogResult = formManager.ShowDialog();
            }

            return dialogResult;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options; any other type than ImportOptions is
            // rejected.
            if (options != null)
            {
                if (!(options is ImportOptions so))
                {
                    throw new ArgumentOutOfRangeException();
                }

                importOptions = so;
            }
        }

        public override LinkOptions GetOptions()
        {
            return importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(importOptions);
        }

        public override void DeserializeOptions(string xml)
        {
            // The as-cast turns a failed or wrong-typed deserialization into null, and defaults
            // are used then.
            importOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (importOptions == null)
            {
                importOptions = new ImportOptions();
            }
        }

        public override bool CheckLicense()
        {
            return idStdKey != null && idStdKey.IsValid;
        }

        /// <summary>
        /// Only affects dialogs opened after this call.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            isReadOnly = value;
        }



        #endregion Methods
        #region Mothod IProjectImport

        public bool Restitution { get { return false; } }

        public ILinkImportResult GetResult()
        {
            if (result != null)
            {
                // UnitMode may come from the application parameter rather than the stored value.
                result.SetUnitMode((LinkImportUnitMode)importOptions.UnitMode);
                result.WriteDebugCam = importOptions.ConverterOptions.WriteCam;
            }
            return result;
        }
        #endregion
        #region Nested Types

        /// <summary>
        /// Collects the mapped models and a plain-text log for one run; Add skips null models.
        /// </summary>
        private class ImportResult : LinkImportResult
        {
            public string Log { get; set; }
            public bool HasErrors { get; set; }

            public ImportResult()
            {
                Log = string.Empty;
                HasErrors = false;
            }

            public void Add(Cam3D cam3D)
            {
                if (cam3D != null)
                {
                    base.Cam3D.Add(cam3D);
                }
            }

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                this.UnitMode = unitMode;
            }
        }

        #endregion Nested Types

    }
}
