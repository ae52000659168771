/*
 * Import converts a batch of PCS files into CAM entities on a background worker and writes them
 * all to one file in the temporary directory. The work and the options dialog both require a valid
 * PCSImport feature license, otherwise they throw ProtectException. The import's ImportOptions can
 * be edited in a dialog, replaced, serialized and deserialized; each time options are set or
 * deserialized while Param.UniteDefaut is set, their unit is forced to Param.Unite.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    [LinkObjectInfo(6)]
    public class Import : BackgroundImport, IProjectImport
    {
        private bool readOnly = false;
        private FeatureInfo licensing;
        private ImportOptions options;

        public override bool HasOptions => true;

        public override string Name => SR.Header.Get_PcsToMach();

        public override bool SingleFile => false;

        public override bool LookInSubFolders => false;
        
        public Import()
        {
            // Looked up once at construction; CheckLicense treats a null entry as unlicensed.
            licensing = Manager.CompleteFeatureInfoList[Features.PCSImport] ;
            options = new ImportOptions();
        }

        public override string GetFileFilter()
        {
            return @"5fff0b02-41ff-4ecd-b6fb-9dea001a1e01.pcs";
        }
        
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            int index = 0;

            bgwImport.LogEnabled = true;

            if (CheckLicense() == false) throw new ProtectException();

            var path = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            // The shared output file is deleted once before the loop, so entities from an earlier
            // run are not kept; every converted file then writes to this same path.
            File.Delete(path);

            while (index < filePath.Length)
            {
                // Cancellation is only checked between files, so a file already being converted is
                // finished first.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                string fileName = Path.GetFileName(filePath[index]); 
                var pcs = new PcsFile(filePath[index]);
                pcs.ReadPcs();
                var cam = pcs.ConvertToCam(options);

                cam.Ecrire_Entite_In_File(path, true);
                
                // The source is deleted only after its CAM output has been written, so an
                // exception while reading or converting leaves it in place.
                if (options.DeleteImportedFiles)
                    File.Delete(filePath[index]);

                // Progress is computed before index is incremented: with 4 files it reports 0, 25,
                // 50 and 75, and the final 100 comes after the loop.
                bgwImport.ReportProgress(index * 100 / filePath.Length, fileName);

                index++;
            }

            bgwImport.ReportProgress(100);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (CheckLicense() == false) throw new ProtectException();

            DialogResult result = DialogResult.None;

            // The manager edits this.options through its binding and is disposed once the dialog
            // closes.
            using (FormImportOptionsManager manager = new FormImportOptionsManager(options, readOnly))
            {
                manager.Load();
                // Read-only state is applied after Load.
                manager.SetReadOnly(readOnly);
                result = manager.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // A null argument leaves the current options unchanged, while any type other than
                // ImportOptions throws.
                if (!(options is ImportOptions ilnOpts))
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = ilnOpts;

                if (Param.UniteDefaut)
                    this.options.Unit = Param.Unite;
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
            // A result that is null or of another type falls back to default options.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (this.options == null)
            {
                this.options = new ImportOptions();
            }

            if (Param.UniteDefaut)
                this.options.Unit = Param.Unite;
        }

        public override bool CheckLicense()
        {
            return licensing != null && licensing.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        public bool Restitution => false;

        public ILinkImportResult GetResult()
        {
            // No import result object is produced; callers receive null.
            return null;
        }
    }

    /// <summary>
    /// Settings bound to the options form and serialized by Import through LinkDllLoader.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Each new instance starts with the current Param.Unite.
        /// </summary>
        private Unite unit = Param.Unite;

        private bool deleteMarking;
        private bool drawingAssembly;
        private bool anglesSymmetry;

        private string project;
        private string drawing;

        private string materialGrade;
        private string treatment;

        private int nivMark;

        public override bool CanDeleteImportedFiles => true;

        public Unite Unit
        {
            get => this.unit;
            set => this.unit = value;
        }

        public bool DeleteMarking
        {
            get => this.deleteMarking;
            set => this.deleteMarking = value;
        }

        public bool DrawingAssembly
        {
            get => this.drawingAssembly;
            set => this.drawingAssembly = value;
        }

        public bool AnglesSymmetry
        {
            get => this.anglesSymmetry;
            set => this.anglesSymmetry = value;
        }

        public string Project
        {
            get => this.project;
            set => this.project = value;
        }

        public string Drawing
        {
            get => this.drawing;
            set => this.drawing = value;
        }

        public string MaterialGrade
        {
            get => this.materialGrade;
            set => this.materialGrade = value;
        }

        public string Treatment
        {
            get => this.treatment;
            set => this.treatment = value;
        }

        public int NivMark
        {
            get => this.nivMark;
            set => this.nivMark = value;
        }
    }
}
