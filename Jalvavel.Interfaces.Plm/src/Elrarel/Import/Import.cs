/*
 * Imports one or more Elrarel CAD files on a background worker and collects them as a single Cam3D
 * model in a Result. Each run checks the licence, then reads and converts each selected file with
 * the current Elrarel options. Warnings and errors go into the Result's log, which is passed to
 * the worker log at the end. Options come from the dialog, SetOptions or deserialized XML, and
 * when Param.UniteDefaut is set their unit is replaced by Param.Unite. GetResult is only
 * meaningful after a run and returns null if that run was cancelled.
 */
namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using ElnoRa.Link;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Cad.Elrarel;
    using ValvoNia.Cad.Elrarel.Import;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Import;
    using Jalvavel.Forms;
    using Jalvavel.Forms.Data.Link;
    using VelviLor;
    using Licensing = VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;

    [LinkObjectInfo((int)Common.LinkObjectInfoId.Elrarel)]
    public class Import : BackgroundImport, IProjectImport
    {
        /// <summary>
        /// Assigned only when the licensing manager is already initialized at construction.
        /// Otherwise it stays null, so CheckLicense fails and both the import and the options
        /// dialog throw ProtectException.
        /// </summary>
        private FeatureInfo _featureInfo;
        private bool _openInReadOnly;
        private ImportOptions _options;
        /// <summary>
        /// Null until the first run, replaced at the start of each run, and set back to null when a
        /// run is cancelled.
        /// </summary>
        private Result _result;
        private CadImportFileCollection _files;

        #region Properties

        public override bool HasOptions
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "Elrarel"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }
        #endregion

        #region Constructors

        public Import()
        {
            if (Licensing.Manager.Initialized)
            {
                _featureInfo = Licensing.Manager.CompleteFeatureInfoList[Features.ElrarelImport];
            }

            // Default options, so _options is never null: SetOptions assigns only a non-null
            // ImportOptions, and DeserializeOptions falls back to defaults.
            _options = new ImportOptions();
        }
        #endregion

        #region Méthodes publiques

        public override string GetFileFilter()
        {
            return ElrarelHelpers.GetFileFilter();
        }
        #endregion

        #region Méthodes protégées

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            // A new Result for each run keeps the log and error flag from carrying over between
            // imports.
            _result = new Result();
            bgwImport.StartLogMode(false);

            _files = new CadImportFileCollection();
            // Created up front with the Elrarel type so that parts from several files can be
            // merged into it, and so something is still added when every file fails.
            ValvoNia.Cad.Cam3D.Cam3D cam3D = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Elrarel);

            Int32 count = 0;
            while (count < filePath.Length)
            {
                // Cancellation is checked before each file, and a cancelled run adds nothing and
                // leaves GetResult returning null.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    _result = null;
                    return;
                }

                ElrarelFile elrarelFile = null;

                try
                {
                    elrarelFile = new ElrarelFile(filePath[count]);
                    elrarelFile.Read(_options.Import);
                    if (elrarelFile != null)
                    {
                        ValvoNia.Cad.Cam3D.Cam3D part = elrarelFile.ConvertToCam3D(_options.Import);
                        // With several files every part is merged into the one model created
                        // above. With a single file that model is replaced by a clone of the part,
                        // and its type is set again so it stays Elrarel.
                        if (filePath.Length > 1)
                        {
                            cam3D.AddCam3D(part);
                        }
                        else
                        {
                            cam3D = part.Clone() as ValvoNia.Cad.Cam3D.Cam3D;
                            cam3D.Type = Cam3DType.Elrarel;
                        }

                        // A non-empty ErrorMsg is logged only as a warning; it does not set
                        // HasErrors, and the converted part is still kept.
                        if (!String.IsNullOrEmpty(elrarelFile.ErrorMsg))
                        {
                            this._result.Log += Traduction.TradWord("Avertissement") + " : " + Traduction.TradWord(elrarelFile.ErrorMsg) + Environment.NewLine;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while constructing, reading or converting a file is logged against
                    // that file path, and the loop moves on to the next file.
                    _result.HasErrors = true;
                    _result.Log += Traduction.TradWord("Erreur") + " : " + Traduction.TradWord("Le fichier") + " " + filePath[count] + " " + Traduction.TradWord("n'est pas un fichier Elrarel !") + Environment.NewLine;
                    bgwImport.AddLogMessage(ex);
                }

                String filename = Path.GetFileName(filePath[count]);
                // The percentage counts the files before the current one. For example, with 4
                // files the third reports 2*100/4 = 50, and 100 is sent only after the loop.
                bgwImport.ReportProgress((count * 100) / filePath.Length, filename);

                count++;
            }

            // The model is added even when files failed, so a run where every file fails still
            // yields the empty initial model.
            _result.Add(cam3D);

            // Any log text is handed to the worker log; log mode is ended only when the run
            // produced no messages.
            if (!String.IsNullOrEmpty(_result.Log))
            {
                bgwImport.AddLogMessage(_result.Log);
            }
            else
            {
                bgwImport.EndLogMode();
            }
            bgwImport.ReportProgress(100);
        }
        #endregion

        #region Méthodes protégées virtuelles

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;
            // The form gets the current options object and the read-only flag last set through
            // SetReadOnly. It is disposed in the finally block whether or not showing it throws.
            FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(_options, _openInReadOnly);
            try
            {
                formImportOptionsManager.Load();
                result = formImportOptionsManager.ShowDialog();
            }
            finally
            {
                if (formImportOptionsManager != null)
                {
                    formImportOptionsManager.Dispose();
                }
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options stay; any other LinkOptions type
            // is rejected with an exception.
            if (options != null)
            {
                ImportOptions optionsImport = options as ImportOptions;
                if (optionsImport == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this._options = optionsImport;

                // The global default unit overrides whatever unit the supplied options carry.
                if (Param.UniteDefaut)
                {
                    this._options.Import.Unit = Param.Unite;
                }
            }
        }

        public override LinkOptions GetOptions()
        {
            return _options;
        }

        public override String SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        public override void DeserializeOptions(String xml)
        {
            _options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_options == null)
            {
                _options = new ImportOptions();
            }

            // Applied after deserializing, so the global unit also wins over the unit stored in
            // the XML.
            if (Param.UniteDefaut)
            {
                this._options.Import.Unit = Param.Unite;
            }
        }

        #region Class Result

        /// <summary>
        /// Log gathers the translated warning and error lines of one run, and HasErrors is set only
        /// when reading or converting a file throws.
        /// </summary>
        private class Result : LinkImportResult
        {
            private String _log;
            private Boolean _hasErrors;

            public String Log
            {
                get { return _log; }
                set { this._log = value; }
            }

            public Boolean HasErrors
            {
                get { return _hasErrors; }
                set { this._hasErrors = value; }
            }

            public Result()
            {
                this._log = String.Empty;
                this._hasErrors = false;
            }

            public void Add(ValvoNia.Cad.Cam3D.Cam3D cam3D)
            {
                // Null models are skipped, so the Cam3D list holds only actual models.
                if (cam3D != null)
                {
                    this.Cam3D.Add(cam3D);
                }
            }

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                this.UnitMode = unitMode;
            }
        }
        #endregion

        /// <summary>
        /// Valid only when the feature was found at construction and it reports itself valid.
        /// </summary>
        public override Boolean CheckLicense()
        {
            return _featureInfo != null && _featureInfo.IsValid;
        }
        #endregion

        /// <summary>
        /// Only affects options dialogs opened after the call.
        /// </summary>
        public void SetReadOnly(Boolean value)
        {
            this._openInReadOnly = value;
        }

        #region IProjectImport Members

        public Boolean Restitution
        {
            get { return false; }
        }

        public ILinkImportResult GetResult()
        {
            return this._result;
        }
        #endregion
    }
}
