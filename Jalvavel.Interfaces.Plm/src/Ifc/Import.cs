/*
 * Imports one or more IFC files on a background worker, turning each file that passes its checks
 * into a Cam3D model and collecting the models, with a running text log, into one result object.
 * BgwImportDoWork walks the selected paths in order. It opens, reads, checks and version-tests
 * each file, and converts it with the converter options held in importOptions if it passes.
 * Options arrive through SetOptions, DeserializeOptions or the options dialog. BgwImportDoWork and
 * ShowDialogOptions first call CheckLicense, which relies on the feature looked up once in the
 * constructor. GetResult then stamps the unit mode and debug flag onto the result and returns it,
 * or null if no run has finished or the run was cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Ifc;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms.Data.Link;
using ElnoRa;
using NormeLin;
using VelviLor;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.Ifc
{
    /// <summary>
    /// The fields below are state shared between the options dialog, the background run and
    /// GetResult.
    /// </summary>
    [LinkObjectInfo((int)Common.LinkObjectInfoId.Ifc)]
    public class Import : BackgroundImport, IProjectImport
    {
        /// <summary>
        /// Used only when opening the options dialog; set from outside through SetReadOnly.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Stays null when Manager was not initialized at construction, and then CheckLicense
        /// returns false for the life of this instance.
        /// </summary>
        private FeatureInfo ifcImportFeature;
        private ImportOptions importOptions;
        /// <summary>
        /// Created afresh at the start of each run and set back to null on cancellation, so
        /// GetResult never returns a partial result from a cancelled run.
        /// </summary>
        private IfcImportResult importResult;

        public override bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return ih.ffq(74149);
            }
        }

        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The license feature is looked up only here; if Manager initializes later, this instance
        /// still has no feature.
        /// </summary>
        public Import()
        {
            if (Manager.Initialized)
            {
                ifcImportFeature = Manager.CompleteFeatureInfoList[Features.IFCImport];
            }
            // Default options, replaced by SetOptions or DeserializeOptions.
            importOptions = new ImportOptions();
        }

        private void OnDataBaseSaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }

        public override string GetFileFilter()
        {
            return ih.ffq(74175);
        }

        /// <summary>
        /// Throws ProtectException before touching any state when unlicensed. Each file is handled
        /// on its own. A failure at any stage appends an error section to the log, sets HasErrors
        /// and moves on. An exception is written through AddLogMessage and the loop goes on.
        /// Cancellation is checked before each file, before conversion and before the model is
        /// added.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            // A fresh result per run, so models and log from an earlier run are dropped here.
            importResult = new IfcImportResult();
            bgwImport.StartLogMode();
            for (int i = 0; i < filePath.Length; i++)
            {
                if (bgwImport.CancellationPending)
                {
                    // Cancelling discards the whole result, including models already converted
                    // from earlier files.
                    e.Cancel = true;
                    importResult = null;
                    return;
                }
                // Set true only when the file passed reading, checking and the version test, or
                // when the user chose to go on past the CAD version warning; only then is
                // conversion attempted.
                bool flag = false;
                IfcFile ifcFile = null;
                object result = null;
                try
                {
                    IfcImportResult obj = importResult;
                    obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(73873)) + ih.ffq(73881) + filePath[i] + ih.ffq(74561) + Environment.NewLine + Environment.NewLine;
                    // Disposed in the finally block, including on the early returns taken on
                    // cancellation.
                    ifcFile = new IfcFile(filePath[i]);
                    if (ifcFile.IsValid)
                    {
                        // Forwards the file's own progress percentages to the worker while it is
                        // read and converted.
                        ifcFile.ProgressChanged += bgw_ProgressChanged;
                        obj = importResult;
                        obj.Log = obj.Log + ih.ffq(74589) + Traduction.TradWord(ih.ffq(74598)) + ih.ffq(74621) + Environment.NewLine;
                        if (ifcFile.Read())
                        {
                            obj = importResult;
                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74536)) + ih.ffq(74561) + Environment.NewLine + Environment.NewLine;
                            bgwImport.ReportProgress(-1, Traduction.TradWord(ih.ffq(74528)));
                            string content = string.Empty;
                            OptionProfile optionProfile = OptionProfile.Custom;
                            obj = importResult;
                            obj.Log = obj.Log + ih.ffq(74589) + Traduction.TradWord(ih.ffq(74502)) + ih.ffq(74621) + Environment.NewLine;
                            // With CheckIfcFileValidity set, content may come back holding
                            // validation text that is logged below. optionProfile returns the
                            // profile detected in the file (Custom when no known tool is named).
                            if (ifcFile.Check(importOptions.ConverterOptions.CheckIfcFileValidity, importOptions.ConverterOptions.OptionProfile, out content, out optionProfile))
                            {
                                // A detected profile is loaded only in Custom mode (the automatic
                                // one of this version's IfcFile.Check). It changes
                                // importOptions for every later file in this run, and for later
                                // runs too.
                                if (importOptions.ConverterOptions.OptionProfile == OptionProfile.Custom && optionProfile != OptionProfile.Custom)
                                {
                                    importOptions.ConverterOptions.LoadOptionProfile(optionProfile);
                                }
                                // Only IFC2X3 files go on; any other version falls to the else
                                // branch and is logged as an error.
                                if (ifcFile.CheckVersion(IfcVersion.IFC2X3))
                                {
                                    // When the CAD version check fails the user is asked: No stops
                                    // this file with an error, Yes logs a warning section and
                                    // continues to conversion.
                                    if (!ifcFile.CheckCadVersionFile())
                                    {
                                        // The dialog waits for an answer, and the question is
                                        // asked again for each file whose check fails.
                                        if (ElnoRa.MessageBox.Show(Traduction.TradWord(ih.ffq(74703)) + Environment.NewLine + Traduction.TradWord(ih.ffq(74721)), Traduction.TradWord(ih.ffq(74735)), SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.No)
                                        {
                                            obj = importResult;
                                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74745)) + ih.ffq(74561) + Environment.NewLine;
                                            obj = importResult;
                                            obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74703)) + Environment.NewLine;
                                            importResult.HasErrors = true;
                                        }
                                        else
                                        {
                                            obj = importResult;
                                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74735)) + ih.ffq(74561) + Environment.NewLine;
                                            obj = importResult;
                                            obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74703)) + Environment.NewLine;
                                            flag = true;
                                        }
                                    }
                                    else
                                    {
                                        // The text returned by Check is logged only when the
                                        // validity option is on and the text is not empty;
                                        // otherwise a plain success line is written.
                                        flag = true;
                                        if (importOptions.ConverterOptions.CheckIfcFileValidity && !string.IsNullOrEmpty(content))
                                        {
                                            obj = importResult;
                                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74735)) + ih.ffq(74561) + Environment.NewLine;
                                            obj = importResult;
                                            obj.Log = obj.Log + content + Environment.NewLine;
                                        }
                                        else
                                        {
                                            obj = importResult;
                                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74536)) + ih.ffq(74561) + Environment.NewLine;
                                        }
                                    }
                                }
                                else
                                {
                                    obj = importResult;
                                    obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74745)) + ih.ffq(74561) + Environment.NewLine;
                                    obj = importResult;
                                    obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74703)) + Environment.NewLine;
                                    importResult.HasErrors = true;
                                }
                            }
                            else
                            {
                                obj = importResult;
                                obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74745)) + ih.ffq(74561) + Environment.NewLine;
                                obj = importResult;
                                obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74687)) + Environment.NewLine;
                                importResult.HasErrors = true;
                            }
                        }
                        else
                        {
                            obj = importResult;
                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74745)) + ih.ffq(74561) + Environment.NewLine;
                            obj = importResult;
                            obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74687)) + Environment.NewLine;
                            importResult.HasErrors = true;
                        }
                    }
                    else
                    {
                        obj = importResult;
                        obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74745)) + ih.ffq(74561) + Environment.NewLine;
                        obj = importResult;
                        obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74687)) + Environment.NewLine;
                        importResult.HasErrors = true;
                    }
                    // For a file that did not pass, the file's own log is appended only when it
                    // holds text.
                    if (!flag)
                    {
                        if (!string.IsNullOrEmpty(ifcFile.Log))
                        {
                            obj = importResult;
                            obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74745)) + ih.ffq(74561) + Environment.NewLine;
                            obj = importResult;
                            obj.Log = obj.Log + ih.ffq(74635) + Traduction.TradWord(ih.ffq(74687)) + Environment.NewLine;
                            obj = importResult;
                            obj.Log = obj.Log + ifcFile.Log + Environment.NewLine;
                            importResult.HasErrors = true;
                        }
                    }
                    else
                    {
                        if (bgwImport.CancellationPending)
                        {
                            e.Cancel = true;
                            importResult = null;
                            return;
                        }
                        importResult.Log += Environment.NewLine;
                        // Clearing the file log here means ifcFile.Log read after conversion holds
                        // only what ConvertToCam3D produced.
                        ifcFile.ClearLog();
                        obj = importResult;
                        obj.Log = obj.Log + ih.ffq(74589) + Traduction.TradWord(ih.ffq(74316)) + ih.ffq(74621) + Environment.NewLine;
                        // Repeats the version test; for any other version result stays null and no
                        // model is added.
                        if (ifcFile.Version == IfcVersion.IFC2X3)
                        {
                            result = ifcFile.ConvertToCam3D(importOptions.ConverterOptions);
                        }
                        // A null or non-Cam3D result is skipped: nothing is added and nothing more
                        // is logged for this file.
                        ValvoNia.Cad.Cam3D.Cam3D cam3D = result as ValvoNia.Cad.Cam3D.Cam3D;
                        if (cam3D != null)
                        {
                            if (bgwImport.CancellationPending)
                            {
                                e.Cancel = true;
                                importResult = null;
                                return;
                            }
                            importResult.Add(cam3D);
                            if (!string.IsNullOrEmpty(ifcFile.Log))
                            {
                                obj = importResult;
                                obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74735)) + ih.ffq(74561) + Environment.NewLine;
                                obj = importResult;
                                obj.Log = obj.Log + ih.ffq(74635) + ifcFile.Log + Environment.NewLine;
                            }
                            else
                            {
                                obj = importResult;
                                obj.Log = obj.Log + ih.ffq(73838) + Traduction.TradWord(ih.ffq(74536)) + ih.ffq(74561) + Environment.NewLine;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The loop then continues with the next file, and the finally block still
                    // disposes this one.
                    bgwImport.AddLogMessage(ex);
                }
                finally
                {
                    if (ifcFile != null)
                    {
                        ifcFile.Dispose();
                    }
                }
                // Counts files started, not finished: with 4 files this reports 0, 25, 50 and 75,
                // and the call after the loop reports 100.
                bgwImport.ReportProgress(i * 100 / filePath.Length, filePath[i]);
            }
            // The whole accumulated log is passed on at once when it has text; otherwise the log
            // mode started above is only ended.
            if (!string.IsNullOrEmpty(importResult.Log))
            {
                bgwImport.AddLogMessage(importResult.Log);
            }
            else
            {
                bgwImport.EndLogMode();
            }
            bgwImport.ReportProgress(100);
        }

        /// <summary>
        /// Throws ProtectException when unlicensed. The dialog receives the current importOptions
        /// object and the readOnly flag; Load runs before ShowDialog, and the form is disposed when
        /// the dialog closes.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            DialogResult result = DialogResult.None;
            using (FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(importOptions, readOnly))
            {
                formImportOptionsManager.Load();
                result = formImportOptionsManager.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument leaves the current options in place; a non-null object that is not
        /// ImportOptions throws ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions val = options as ImportOptions;
                if (val == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                importOptions = val;
            }
        }

        /// <summary>
        /// Returns the field itself, so changes the caller makes to it reach the next run.
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(importOptions);
        }

        /// <summary>
        /// The as-cast turns a result of the wrong type into null too, so both a failed and a
        /// mistyped result fall back to default options.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            importOptions = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            if (importOptions == null)
            {
                importOptions = new ImportOptions();
            }
        }

        /// <summary>
        /// True only when the feature was found at construction and reports itself valid.
        /// </summary>
        public override bool CheckLicense()
        {
            if (ifcImportFeature != null && ifcImportFeature.IsValid)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Read the next time ShowDialogOptions opens the dialog.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        public bool Restitution
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Unit mode and debug flag are applied when the result is fetched, not when it is built,
        /// so options changed after the run still take effect. Because the ConverterOptions getter
        /// forces WriteCam to false outside debug tech mode, WriteDebugCam is then false. Returns
        /// null before any run and after a cancelled one.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            if (importResult != null)
            {
                importResult.SetUnitMode((LinkImportUnitMode)importOptions.UnitMode);
                importResult.WriteDebugCam = importOptions.ConverterOptions.WriteCam;
            }
            return importResult;
        }

        /// <summary>
        /// The percentage is passed unscaled, so while one file is processed the worker shows that
        /// file's own 0 to 100 rather than its share of the run.
        /// </summary>
        private void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            bgwImport.ReportProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// Collects the converted models and a log that grows across every file of a run; within
        /// the run, HasErrors becomes true once any file fails and is not reset.
        /// </summary>
        private class IfcImportResult : LinkImportResult
        {
            private string log;
            private bool hasErrors;

            public string Log
            {
                get
                {
                    return log;
                }
                set
                {
                    log = value;
                }
            }

            public bool HasErrors
            {
                get
                {
                    return hasErrors;
                }
                set
                {
                    hasErrors = value;
                }
            }

            public IfcImportResult()
            {
                log = string.Empty;
                hasErrors = false;
            }

            /// <summary>
            /// Null models are ignored.
            /// </summary>
            public void Add(ValvoNia.Cad.Cam3D.Cam3D cam3D)
            {
                if (cam3D != null)
                {
                    base.Cam3D.Add(cam3D);
                }
            }

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                base.UnitMode = unitMode;
            }
        }
    }
}
