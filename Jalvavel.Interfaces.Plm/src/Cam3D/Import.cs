/*
 * Runs a licensed background import of several CAM 3D files and gathers their content into one
 * result. BgwImportDoWork reads each path's header, rejects any version status other than Accepted
 * with a translated error line, fully reopens accepted files of the three handled types, and adds
 * their Cam3D data and any buffer warnings to the ImportResult held in the result field. GetResult
 * later stamps that result with the unit mode from the options object, which ShowDialogOptions
 * edits through a bound form and which SetOptions, DeserializeOptions and the constructor replace.
 * CheckLicense gates both the worker and the dialog.
 */
using System;
using System.ComponentModel;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D.File;
using VelviLor;
using ElnoRa;
using ElnoRa.Link;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base;
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes.Api.Link;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Plm.Cam3D
{
    /// <summary>
    /// CAM 3D import.
    /// </summary>
    [LinkObjectInfo(10)]
    public class Import : BackgroundImport, IProjectImport
    {
        #region NestedTypes

        /// <summary>
        /// Accumulates what one import run produced: the Cam3D data of each opened file, a growing
        /// text log of errors and warnings, and whether any error was recorded.
        /// </summary>
        private class ImportResult : LinkImportResult
        {
            #region Accessors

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

            #endregion

            #region Attributs

            private string log;
            private bool hasErrors;

            #endregion

            #region Constructors

            public ImportResult() : base()
            {
                log = string.Empty;
                hasErrors = false;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Skips a null file or a file whose Cam3D is null, so only files that carry data reach
            /// the Cam3D collection inherited from the base result.
            /// </summary>
            public void Add(Cam3DFile file)
            {
                if (file != null)
                {
                    if (file.Cam3D != null)
                    {
                        Cam3D.Add(file.Cam3D);
                    }
                }
            }

            /// <summary>
            /// Called by GetResult just before the result is handed out, so the unit mode reflects
            /// the options at that moment rather than at import time.
            /// </summary>
            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                this.UnitMode = unitMode;
            }

            #endregion
        }

        #endregion

        #region Accessors

        /// <summary>
        /// These four properties are fixed: options are always available through ShowDialogOptions,
        /// while SingleFile and LookInSubFolders both report false.
        /// </summary>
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
                return Core.Base.Definition.plmWorkLink;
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

        #endregion

        #region Attributs

        /// <summary>
        /// Passed to the options form manager so the dialog can be shown read-only; changed only
        /// through SetReadOnly.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// License feature looked up in the constructor; stays null when the manager was not
        /// initialized, which makes CheckLicense fail.
        /// </summary>
        private FeatureInfo feature;
        /// <summary>
        /// Never null: the constructor creates a default, SetOptions ignores null and
        /// DeserializeOptions falls back to a default. The options form binds to this instance, so
        /// dialog edits change it in place.
        /// </summary>
        private ImportOptions options;
        /// <summary>
        /// Rebuilt on each run of the worker and set to null when a run is cancelled, so GetResult
        /// returns null after a cancellation or before any run.
        /// </summary>
        private ImportResult result;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Import"/> class.
        /// </summary>
        public Import()
        {
            // Without an initialized manager no feature is read, so every later license check
            // fails and both the worker and the options dialog throw ProtectException.
            if (Manager.Initialized)
            {
                feature = Manager.CompleteFeatureInfoList[Features.TEKLAImport];
            }

            options = new ImportOptions();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the filter to use in the import file selection dialog box.
        /// </summary>
        /// <returns>Filter.</returns>
        public override string GetFileFilter()
        {
            return Definition.plmExtFilterWorkLink;
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // The license is checked here as well as in ShowDialogOptions, so the worker refuses
            // to run on its own without a valid feature.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            // A fresh result for each run; anything from an earlier run is dropped.
            this.result = new ImportResult();

            bgwImport.StartLogMode(false);

            // Each path is handled independently, so a bad file is logged and the loop moves on to
            // the next one.
            for (int i = 0; i < filePath.Length; ++i)
            {
                // Cancellation is only checked between files; on cancel the partial result is
                // discarded, so GetResult returns null rather than a partial import.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    this.result = null;

                    return;
                }

                try
                {
                    bool isOpen = false;

                    // Only the header is opened at first; isOpen tells whether the file is now
                    // open, which decides the later Dispose calls and whether a full open is
                    // attempted.
                    Cam3DFile file = Cam3DFile.OpenHeader(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);

                    // Every status other than Accepted appends a line made of the translated error
                    // prefix, the file word, a space, the quoted path, a space, the translated
                    // reason and a newline, sets HasErrors and skips to the next path without
                    // reporting progress for it.
                    switch (file.CheckVersion())
                    {
                        case Cam3DFileVersionStatus.Accepted:
                            break;
                        // The header is disposed only when it was actually opened.
                        case Cam3DFileVersionStatus.TooRecentForDll:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrFileTooRecent)
                                + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        case Cam3DFileVersionStatus.TooOldForDll:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrFileTooOld)
                                + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        case Cam3DFileVersionStatus.NotThisObjectType:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrBadType) + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        case Cam3DFileVersionStatus.NotRecognizedTekla:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrNotTekla) + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        case Cam3DFileVersionStatus.NoExportTeklaVersionReplacedBySP:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrTeklaVersionNoExportWithSP) + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        case Cam3DFileVersionStatus.CatiaUnknownOrSerializeNotKnown:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrCAD3DNotSupported) + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        case Cam3DFileVersionStatus.CouldNotReadTeklaInMemory:
                            if (isOpen)
                            {
                                file.Dispose();
                            }

                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrCouldNotReadTeklaInMemory) + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                        // Unlisted statuses get the same bad-type reason as NotThisObjectType.
                        default:
                            this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                + Traduction.TradWord(Definition.plmstrBadType) + Environment.NewLine;
                            this.result.HasErrors = true;

                            continue;
                    }

                    // An accepted header that did not open adds nothing and logs nothing, then
                    // falls through to the progress report.
                    if (isOpen)
                    {
                        // The three handled types go through the same steps: reopen the whole
                        // file, in debug mode when the header says so, log a bad-type error if
                        // that open fails, otherwise add its Cam3D data and any buffer warnings.
                        if (file.Type != Cam3DType.MsCam3DTypesTekla7)
                        {
                            if (file.Type == Cam3DType.MsCam3DTypesCatia5)
                            {
                                if (file.Debug)
                                {
                                    // The file variable is replaced by the full open; from here on
                                    // file and isOpen describe the full open, not the header.
                                    file = Cam3DFile.OpenDebug(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);
                                }
                                else
                                {
                                   file = Cam3DFile.Open(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);
                                }

                                if (!isOpen)
                                {
                                    this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                        + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                        + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                        + Traduction.TradWord(Definition.plmstrBadType) + Environment.NewLine;
                                    this.result.HasErrors = true;

                                    continue;
                                }

                                this.result.Add(file);

                                if (file.Buffer != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(file.Buffer.Log))
                                    {
                                        // Warnings are appended right after the closing quote with
                                        // no space or newline added by this code, and they do not
                                        // set HasErrors.
                                        this.result.Log += Traduction.TradWord(Definition.plmstrWarningLog) + Definition.plmstrfile
                                            + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                            + Definition.plmstrDQUOTE + file.Buffer.Log;
                                    }
                                }
                            }
                            else if (file.Type == Cam3DType.MsCam3DTypesSolidWorks)
                            {
                                if (file.Debug)
                                {
                                    file = Cam3DFile.OpenDebug(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);
                                }
                                else
                                {
                                    file = Cam3DFile.Open(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);
                                }

                                if (!isOpen)
                                {
                                    this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                        + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                        + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                        + Traduction.TradWord(Definition.plmstrBadType) + Environment.NewLine;
                                    this.result.HasErrors = true;

                                    continue;
                                }

                                this.result.Add(file);

                                if (file.Buffer != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(file.Buffer.Log))
                                    {
                                        this.result.Log += Traduction.TradWord(Definition.plmstrWarningLog) + Definition.plmstrfile
                                            + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                            + Definition.plmstrDQUOTE + file.Buffer.Log;
                                    }
                                }
                            }
                            else
                            {
                                // Any other accepted type is reported as a bad type; there is no
                                // continue here, but nothing else remains before the progress
                                // report.
                                this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                    + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                    + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                    + Traduction.TradWord(Definition.plmstrBadType) + Environment.NewLine;
                                this.result.HasErrors = true;
                            }
                        }
                        else
                        {
                            if (file.Debug)
                            {
                                file = Cam3DFile.OpenDebug(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);
                            }
                            else
                            {
                                file = Cam3DFile.Open(filePath[i], out isOpen, Cam3DObjectType.MsObjectType_Check);
                            }

                            if (!isOpen)
                            {
                                this.result.Log += Traduction.TradWord(Definition.plmstrErrorLog) + Definition.plmstrfile
                                    + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                    + Definition.plmstrDQUOTE + Definition.plmstrSpace
                                    + Traduction.TradWord(Definition.plmstrBadType) + Environment.NewLine;
                                this.result.HasErrors = true;

                                continue;
                            }

                            this.result.Add(file);

                            if (file.Buffer != null)
                            {
                                if (!string.IsNullOrWhiteSpace(file.Buffer.Log))
                                {
                                    this.result.Log += Traduction.TradWord(Definition.plmstrWarningLog) + Definition.plmstrfile
                                        + Definition.plmstrSpace + Definition.plmstrDQUOTE + filePath[i]
                                        + Definition.plmstrDQUOTE + file.Buffer.Log;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from any step for one file goes to the worker's log, not to
                    // result.Log or HasErrors, and the loop still reports progress and moves on.
                    bgwImport.AddLogMessage(ex);
                }

                // Progress uses the index before the file counts as done: with 4 files the reports
                // are 0, 25, 50 and 75, and the final 100 comes after the loop; integer division
                // truncates, so 3 files give 0, 33 and 66.
                bgwImport.ReportProgress(i * 100 / filePath.Length, filePath[i]);
            }

            // Accumulated errors and warnings go to the worker log as one block; when there were
            // none, log mode is ended instead.
            if (!string.IsNullOrWhiteSpace(this.result.Log))
            {
                bgwImport.AddLogMessage(this.result.Log);
            }
            else
            {
                bgwImport.EndLogMode();
            }

            this.bgwImport.ReportProgress(100);
        }

        /// <summary>
        /// Displays dialog box for the link setup.
        /// </summary>
        /// <returns>Validation buttons.</returns>
        public override System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            // Same license gate as the worker, checked before any form is created.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;

            // The manager sets the form's binding source to this options object, so values changed
            // in the dialog are written into options as the user edits.
            using (FormImportOptionsManager manager = new FormImportOptionsManager(options, readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Setup link import.
        /// </summary>
        /// <param name="options">Options.</param>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options untouched; any type other than
            // ImportOptions is rejected with ArgumentOutOfRangeException.
            if (options != null)
            {
                ImportOptions importOptions = options as ImportOptions;
                
                if (importOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = importOptions;
            }
        }

        /// <summary>
        /// Gets the setup of link import.
        /// </summary>
        /// <returns>Options.</returns>
        public override LinkOptions GetOptions()
        {
            // Returns the instance that the dialog edits and that GetResult reads the unit mode
            // from.
            return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void DeserializeOptions(string xml)
        {
            // The as cast yields null both when no object comes back and when one of another type
            // does; either way a default ImportOptions replaces it, so options is never null.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
            {
                options = new ImportOptions();
            }
        }

        /// <summary>
        /// Checks license.
        /// </summary>
        /// <returns>true if license is valid; false otherwise.</returns>
        public override bool CheckLicense()
        {
            // Valid only when the constructor found the feature and the feature reports itself
            // valid; evaluated again on each call.
            return feature != null && feature.IsValid;
        }

        /// <summary>
        /// Sets read only.
        /// </summary>
        /// <param name="value">true for read only; false otherwise.</param>
        public void SetReadOnly(bool value)
        {
            // Takes effect the next time ShowDialogOptions builds its manager.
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
        /// Before returning, copies options.UnitMode into the result; that getter returns the
        /// global unit when Param.UniteDefaut is set and the stored unitMode otherwise, and the int
        /// is cast back to LinkImportUnitMode. After a cancelled run or before any run this returns
        /// null without applying a unit mode.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            if (result != null)
            {
                result.SetUnitMode((LinkImportUnitMode)options.UnitMode);
            }

            return result;
        }

        #endregion
    }
}
