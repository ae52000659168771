/*
 * Imports several STEP files on a background worker and turns them into Cam3D results. A run first
 * reads every file and generates parts only for files without error-level issues. It then fills
 * each part's nomenclature and user attributes, analyses it and updates the shared profile table.
 * If manual validation is on or any file or part has errors, the parts review form can cancel the
 * run or replace the file set. Each file is then converted, and only Cam3D objects with projects
 * and parts go into the result that GetResult returns.
 */
namespace Jalvavel.Interfaces.Plm.Step
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ElnoRa.Data.Alridex.Cad;
    using ElnoRa.Link;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Collections;
    using ValvoNia.Cad.Analyzer3D;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Step;
    using ValvoNia.Cad.Import;
    using NormeLin.Base.Profile;
    using Jalvavel.Forms.Data.Link;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;

    [LinkObjectInfo(LinkObjects.StepImport)]
    public class Import : BackgroundImport, IProjectImport
    {
        #region Fields
        /// <summary>
        /// Read-only flag for the options form; set through SetReadOnly and passed to
        /// FormImportOptionsManager.
        /// </summary>
        private bool restitution;
        /// <summary>
        /// Feature entry taken in the constructor; CheckLicense needs it to be non-null and valid.
        /// </summary>
        private FeatureInfo featureInfo;
        /// <summary>
        /// Recreated at the start of every run, so GetResult returns null until BgwImportDoWork has
        /// started.
        /// </summary>
        private StepImportResult stepImportResult;

        /// <summary>
        /// Not null after construction: SetOptions ignores null and rejects other types, and
        /// DeserializeOptions falls back to defaults.
        /// </summary>
        private ImportOptions importOptions;
        /// <summary>
        /// Filled by the read phase and possibly replaced by the review form before export.
        /// </summary>
        private CadImportFileCollection stepFiles;
        /// <summary>
        /// Reloaded on each run and handed to StepImportHelper.UpdateProfiles for every analysed
        /// part.
        /// </summary>
        private Profile_Table profiles;

        #endregion

        #region Public Overridden Properties

        public override bool HasOptions => true;

        public override string Name => Ih.ffq(24243);

        public override bool SingleFile => false;

        public override bool LookInSubFolders => false;
        #endregion
        #region Constructors

        public Import()
        {
            this.featureInfo = Manager.CompleteFeatureInfoList[Features.STEPImport];
            this.importOptions = new ImportOptions();
        }

        #endregion

        #region Public Overridden Methods

        public override string GetFileFilter()
        {
            return Ih.ffq(20810);
        }

        /// <summary>
        /// Runs three phases (read files, analyse parts, export to Cam3D), each reporting its own 0
        /// to 100 progress and checking for cancellation.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            int fileCount = 0;
            int iFile;
            string fileName;
            string statusMsg;
            string resultMsg;
            Cam3D cam3d;
            this.stepImportResult = new StepImportResult();
            this.stepFiles = new CadImportFileCollection();
            this.profiles = Profile_Factory.GetAll();

            if (this.bgwImport.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // A missing or invalid license throws instead of cancelling, so the caller sees an
            // exception.
            if (this.CheckLicense() == false)
            {
                throw new ProtectException();
            }

            // Built once per run and shared by every part; the same Precision value feeds both the
            // profile and tooling analysers.
            var analyzer3DOptions = new Analyzer3DOptions()
                {
                    ProfileAnalyzerOptions =
                        new ProfileAnalyzerOptions()
                            {
                                Unite = this.importOptions.Unit,
                                Precision = this.importOptions.StepOptions.Precision,
                                MaximumPlateThickness = this.importOptions.StepOptions.MaxPlateThickness,
                                MinimumProfileLength = this.importOptions.StepOptions.MinProfileLength,
                                ImportPlates = this.importOptions.StepOptions.ImportPlates,
                                ImportProfiles = this.importOptions.StepOptions.ImportProfiles,
                                MaximumAnalysisTime = this.importOptions.StepOptions.MaximumAnalysisTime
                            },
                    ToolingAnalyzerOptions =
                        new ToolingAnalyzerOptions()
                            {
                                NurbsLength = this.importOptions.StepOptions.NurbsLength,
                                Precision = this.importOptions.StepOptions.Precision
                            }
                };

            // load all step files
            for (iFile = 0; iFile < this.filePath.Length; iFile++)
            {
                fileName = Path.GetFileName(this.filePath[iFile]);
                // Progress before reading, e.g. the second of four files (iFile = 1) reports 25%,
                // and after reading it reports 50%.
                this.bgwImport.ReportProgress((iFile * 100) / this.filePath.Length, fileName);
                if (this.bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                var stepFile = new StepFile(this.filePath[iFile]);
                stepFile.Read();
                if (stepFile != null)
                {
                    // Files with error-level issues get no generated parts and add nothing to
                    // fileCount, but they are still added below so the review form can show them.
                    if (stepFile.HasError(CadImportErrorLevel.Error) == false)
                    {
                        stepFile.GenerateParts(this.importOptions.Unit, this.importOptions.StepOptions.BlockFilters.ToList());
                        fileCount += stepFile.Parts.Count;
                    }

                    this.stepFiles.Files.Add(stepFile);

                    this.bgwImport.ReportProgress(((iFile + 1) * 100) / this.filePath.Length, fileName);
                }
            }

            // load components
            var iPart = 0;
            foreach (StepFile stepFile in this.stepFiles.Files)
            {
                foreach (StepPart part in stepFile.Parts)
                {
                    // Status text joins translated and looked-up strings with the 1-based part
                    // number and the total part count.
                    statusMsg = Traduction.TradWord(Ih.ffq(20828)) + Ih.ffq(20850) + (iPart + 1) + Ih.ffq(20739) + fileCount;
                    this.bgwImport.ReportProgress((iPart * 100) / fileCount, statusMsg);

                    if (this.bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Set Default values
                    CadNomenclatureControl.GetNomenclatureDefaultValues(part.Nomenclature, Ih.ffq(20743));

                    // User defined attributes
                    var propertyValueMapping = this.importOptions.UserAttributesProperties
                       .ToDictionary(d => new ValueTuple<PlmEntity, PlmProperty>(d.PlmEntityEnumValue, d.PlmPropertyEnumValue), d => d.StepUDAName);
                       part.LoadUserDefinedAttributes(propertyValueMapping);

                    // Update nomenclature with UDA
                    part.UpdateNomenclatureWithUDA();

                    // A failure while analysing one part is only logged, and the loop moves on to
                    // the next part with that part partly processed.
                    try
                    {
                        // Analyse
                        StepConverter.AnalyzePart(part, analyzer3DOptions);

                        // Create the profile if necessary
                        StepImportHelper.UpdateProfiles(this.profiles, part, this.importOptions.StepOptions.Precision);

                        // Define the default result item
                        part.SetDefaultResultItem();

                        // Check nomemclature values
                        part.Nomenclature.CheckValues();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, string.Empty, Name, false);
                    }

                    // progress
                    this.bgwImport.ReportProgress(((iPart + 1) * 100) / fileCount, statusMsg);
                    iPart++;
                }
            }

            // The review form opens when manual validation is on or any file has a file or part
            // error; any result other than OK cancels the run before export.
            if (this.importOptions.ManualValidation == true || this.stepFiles.Files.Where(d => d.HasError() || d.HasPartError()).Count() > 0)
            {
                if (this.ExecuteFormStepParts() != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Export CAM3D
            var iCamItem = 0;
            // Exports over the collection the review form may have replaced, not the files read
            // earlier.
            for (iFile = 0; iFile < this.stepFiles.Files.Count; iFile++)
            {
                iCamItem++;
                resultMsg = this.stepFiles.Files[iFile].FileNameWithoutExtension;
                // iCamItem is incremented before reporting, so with two files the first reports
                // 50% and the second 100%.
                this.bgwImport.ReportProgress((iCamItem * 100) / this.stepFiles.Files.Count, resultMsg);
                cam3d = StepConverter.ToCam3D((StepFile)this.stepFiles.Files[iFile]);

                // A Cam3D is kept only if its structure is non-empty and has at least one project
                // and one part; the others are silently dropped.
                if (cam3d.ProjectStructure != null && cam3d.ProjectStructure.Count > 0)
                {
                    Projects projs = cam3d.ProjectStructure.Projects;
                    if (projs != null && projs.Count > 0)
                    {
                        Parts part = cam3d.ProjectStructure.Parts;
                        if (part != null && part.Count > 0)
                        {
                            this.stepImportResult.Add(cam3d);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs a valid license, and the form is read-only when SetReadOnly(true) was called; the
        /// form is disposed even if ShowDialog throws.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (this.CheckLicense() == false)
            {
                throw new ProtectException();
            }

            var res = DialogResult.None;
            var frm = new FormImportOptionsManager(this.importOptions, this.restitution);
            try
            {
                frm.Load();
                frm.SetReadOnly(this.restitution);
                res = frm.ShowDialog();
            }
            finally
            {
                if (frm != null)
                {
                    frm.Dispose();
                }
            }

            return res;
        }

        /// <summary>
        /// A null argument keeps the current options; an object of another options type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var impOptions = options as ImportOptions;
                if (impOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.importOptions = impOptions;
            }
        }

        public override LinkOptions GetOptions()
        {
            return this.importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.importOptions);
        }

        /// <summary>
        /// Invalid or mismatched XML falls back to default options; unless Param.UniteDefaut is
        /// true, the unit is then overwritten with Param.Unite.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            this.importOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.importOptions == null)
            {
                this.importOptions = new ImportOptions();
            }

            if (Param.UniteDefaut == false)
            {
                this.importOptions.Unit = Param.Unite;
            }
        }

        public override bool CheckLicense()
        {
            return this.featureInfo != null && this.featureInfo.IsValid;
        }
        #endregion
        #region Other Methods

        /// <summary>
        /// Only stored here; it takes effect the next time ShowDialogOptions builds its form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.restitution = value;
        }

        #endregion
        public bool Restitution => false;

        /// <summary>
        /// Returns the result object of the latest run, which is filled only during the export
        /// phase.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return this.stepImportResult;
       }

        /// <summary>
        /// Collects the exported Cam3D objects together with a log text and an error flag, both
        /// empty or false at construction.
        /// </summary>
        private class StepImportResult : LinkImportResult
        {

            #region Fields
            private string log;
            private bool hasErrors;

            #endregion

            #region Properties

            public string Log
            {
                get { return this.log; }
                set { this.log = value; }
            }

            public bool HasErrors
            {
                get { return this.hasErrors; }
                set { this.hasErrors = value; }
            }
            #region Constructors

            public StepImportResult()
            {
                this.log = string.Empty;
                this.hasErrors = false;
            }

            #endregion

            #endregion

            #region Public mandatory methods

            /// <summary>
            /// Null objects are ignored, so the result only holds real Cam3D instances.
            /// </summary>
            public void Add(Cam3D cam3D)
            {
                if (cam3D != null)
                {
                    this.Cam3D.Add(cam3D);
                }
            }

            #endregion

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                this.UnitMode = unitMode;
            }
        }

        /// <summary>
        /// Shows the parts review form through bgwImport.InvokMethod; res starts as OK and is
        /// overwritten with the dialog's result inside the delegate.
        /// </summary>
        private DialogResult ExecuteFormStepParts()
        {
            var res = DialogResult.OK;

            this.bgwImport.InvokMethod(new MethodInvoker(delegate
            {
                var frm = new FormImportStepManager(this.stepFiles, this.importOptions, false);
                try
                {
                    frm.Load();
                    res = frm.ShowDialog();
                    // The edited collection replaces stepFiles whatever the dialog result, so
                    // later phases see the reviewed files and parts.
                    this.stepFiles = frm.StepFilesCollection;
                }
                finally
                {
                    if (frm != null)
                    {
                        frm.Dispose();
                    }
                }
            }));
            return res;
        }
    }
}
