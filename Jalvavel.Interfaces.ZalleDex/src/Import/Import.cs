/*
 * Imports a set of files in a background worker, reading each one as a PartFile, converting it
 * with FileHelper.ToCam and writing the result to one temporary file, while reporting the current
 * file name and a percentage. The worker and the options dialog each require a valid license for
 * the CustomInterface feature first. That feature info is read from the Manager only if it was
 * initialized when the object was built. Options come from the dialog, from SetOptions or from
 * XML; in SetOptions and DeserializeOptions, with Param.UniteDefaut set, Unit is replaced by
 * Param.Unite.
 */
using System;
using System.ComponentModel;
using System.IO;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using VelviLor;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Interfaces.ZalleDex.File;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.ZalleDex.Import
{
    public class Import : BackgroundImport, IProjectImport, SOLVEVANReadOnly
    {
        #region . Property .

        public override bool HasOptions => false;

        public override string Name => "Fichiers/Xls";

        public override bool SingleFile => false;

        public override bool LookInSubFolders => false;
        #endregion

        #region . Fields .
        private FeatureInfo softProtect;
        private bool readOnly;
        protected ImportOptions options;
        #endregion Fields

        #region . Public Initialization .
        public Import()
        {
            // If the Manager is not initialized, softProtect stays null and CheckLicense returns
            // false, so both the worker and the options dialog throw ProtectException.
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            options = new ImportOptions();
        }
        #endregion Public Initialization

        #region . Event Handlers .

        public override string GetFileFilter() => "Fichiers Excels (*.xls;*.xlsx)|*.xls;*.xlsx";

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            int k = 0;

            string s;

            int progressPercentageReal;
            int progressPercentage = 0;

            // The temp file is deleted before the loop so output from an earlier run is not kept;
            // every file of this run is written to this same path.
            string tempFileName = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            System.IO.File.Delete(tempFileName);

            while (k < filePath.Length)
            {
                s = Path.GetFileName(filePath[k]);

                // The file name is reported at 0 percent before the file is read, so the UI can
                // show which file is in progress.
                bgwImport.ReportProgress(0, s);

                PartFile partFile = new PartFile();
                partFile.Read(filePath[k]);

                FileHelper.ToCam(partFile).Ecrire_Entite_In_File(tempFileName, true);

                // For 4 files this gives 25, 50, 75 and 100. The current file is counted as
                // completed, so the last file reports 100.
                progressPercentageReal = (int)((double)(k + 1) * 100.0 / filePath.Length);

                // Reporting only on change skips repeats when files round to the same percentage:
                // with 300 files the first two give 0, equal to the start value, and the third
                // gives 1.
                if (progressPercentageReal != progressPercentage)
                {
                    progressPercentage = progressPercentageReal;
                    bgwImport.ReportProgress(progressPercentage, s);
                }

                // Cancellation is checked only after a file has been written, so a cancel stops
                // the loop between files and the files already done stay in the temp file.
                if (bgwImport.CancellationPending)
                {
                    throw new UserCanceledOperationException();
                }

                k++;
            }
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #region . Interface .

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            DialogResult dResult;
            using (FormImportOptionsManager mgr = new FormImportOptionsManager(options, readOnly))
            {
                mgr.Load();
                dResult = mgr.ShowDialog();
            }
            return dResult;
        }

        /// <summary>
        /// A null argument keeps the current options, and an object of another LinkOptions type
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions o = options as ImportOptions;
                if ( o == null ) throw new ArgumentOutOfRangeException();
                this.options = o;
                
                if (Param.UniteDefaut)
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
            // XML that yields null or a type other than ImportOptions falls back to default
            // options, so options is not left null here.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
            {
                options = new ImportOptions();
            }

            if (Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        public override bool CheckLicense()
        {
            // This stays false unless the feature info was found at construction and reports
            // itself valid.
            return softProtect != null && softProtect.IsValid;
        }

        public bool Restitution => false;

        /// <summary>
        /// No result object is returned; the imported data goes to the temp file written by the
        /// worker.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return null;
        }

        #endregion Interface

        #endregion Event Handlers
    }
}
