/*
 * Imports Tecnometal files on a background worker: each selected path is read into a
 * TecnometalFile, converted with the held ImportOptions, and its entities are written to one
 * temporary CAM file by Ecrire_Entite_In_File. A licence check through tecnometalFeatureInfo
 * guards both the worker and the options dialog. SetOptions and DeserializeOptions replace the
 * held options, and both force the unit to Param.Unite when Param.UniteDefaut is false.
 * ImportOptions carries the unit, mark deletion, prefix and assembly-quantity settings.
 */
namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
    using VelviLor;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ElnoRa.Link;
    using Jalvavel.Forms.Data.Link;
    using ValvoNia.Cad.Cam;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using ValvoNia.Cad;
    using ValvoNia.Services.Cad;
    [LinkObjectInfo(LinkObjectType.Import)]
    public class Import : BackgroundImport, IProjectImport, ILinkDataImport
    {
        #region Private Fields

        /// <summary>
        /// Passed to the options form; SetReadOnly must run before ShowDialogOptions for the flag
        /// to take effect.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Looked up once at construction; CheckLicense needs it non-null and valid.
        /// </summary>
        private FeatureInfo tecnometalFeatureInfo;

        private ImportOptions importOptions;

        #endregion Private Fields

        #region Public Constructors

        public Import()
        {
            tecnometalFeatureInfo = Manager.CompleteFeatureInfoList[Features.TMETALImport];
            importOptions = new ImportOptions();
        }

        #endregion Public Constructors

        #region Public Properties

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
                return Language.IMPORT_TECNOMETAL;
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

        #endregion Public Properties

        #region Public Methods

        public override string GetFileFilter()
        {
            return Language.IMPORT_TECNOMETAL_FILEFILTER;
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            var index = 0;
            bgwImport.LogEnabled = true;

            if (!CheckLicense())
                throw new ProtectException();

            // All files in the batch go to this single temporary path.
            string tempImportFile = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            while (index < filePath.Length)
            {
                // Cancellation is checked before each file; the temporary file is deleted so a
                // cancelled batch leaves no partial output.
                if (bgwImport.CancellationPending)
                {
                    File.Delete(tempImportFile);
                    e.Cancel = true;
                    return;
                }

                var file = Path.GetFileName(filePath[index]);
                // A failing file is logged and the loop moves on, so one bad file does not stop
                // the batch.
                try
                {
                    var cam = new CCam();

                    TecnometalFile tecnometalImport = new TecnometalFile(this.filePath[index]);
                    tecnometalImport.ReadTecnometal();
                    tecnometalImport.ImportTecnometal(importOptions).Ecrire_Entite_In_File(tempImportFile, true);
                }
                catch (Exception ex)
                {
                    bgwImport.AddLogMessage(ex);
                }
                // Integer percentage of files already started, e.g. with 4 files the reports are
                // 0, 25, 50 and 75, then 100 after the loop.
                this.bgwImport.ReportProgress((index * 100) / this.filePath.Length, file);
                index++;
            }

            this.bgwImport.ReportProgress(100);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;



            // The form gets the held options instance and the read-only flag; the form is disposed
            // before the result is returned.
            using (var form = new FormImportOptionsManager(this.importOptions, this.readOnly))
            {
                form.Load();
                form.SetReadOnly(this.readOnly);
                
                result = form.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options stay in place.
            if (options != null)
            {
                var importOptions = options as ImportOptions;
                // Options of any other type are rejected rather than silently dropped.
                if (importOptions == null)
                    throw new ArgumentOutOfRangeException();
                this.importOptions = importOptions;

                // The local variable is the same object now held in the field, so the global unit
                // overrides the incoming one.
                if (!Param.UniteDefaut)
                    importOptions.Unit = Param.Unite;
            }
        }

        public override LinkOptions GetOptions()
        {
            return importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.importOptions);
        }

        public override void DeserializeOptions(string xml)
        {
            // A null from the deserializer, or an object of another type, falls back to default
            // options.
            this.importOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (this.importOptions == null)
                this.importOptions = new ImportOptions();
            if (!Param.UniteDefaut)
              importOptions.Unit =  Param.Unite ;

            return;
        }

        public override bool CheckLicense()
        {
            return tecnometalFeatureInfo != null && tecnometalFeatureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
        #endregion Protected Methods

        public bool Restitution => false;

        /// <summary>
        /// This import produces no result object; callers always get null.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return null;
        }
    }

    /// <summary>
    /// Serialized to and from a string by LinkDllLoader in SerializeOptions and DeserializeOptions.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// The default unit is read from Param.Unite when the instance is created.
        /// </summary>
        private Unite unit = Param.Unite;
        private bool deleteMark = false;
        private string prefix = string.Empty;
        private bool quantityAssembly = false;

        public override bool CanDeleteImportedFiles
        {
            get
            {
                return true;
            }
        }

        public Unite Unit
        {
            get { return unit; }
            set
            {
                unit = value;
            }
        }

        public bool DeleteMark
        {
            get { return deleteMark; }
            set
            {
                deleteMark = value;
            }
        }

        /// <summary>
        /// The option control's text box binds here with a 16-character limit, but the setter
        /// itself accepts any length.
        /// </summary>
        public string Prefix
        {
            get { return prefix; }
            set
            {

                prefix = value;

            }
        }

        public bool QuantityAssembly
        {
            get { return quantityAssembly; }
            set
            {

                quantityAssembly = value;

            }
        }
    }
}
