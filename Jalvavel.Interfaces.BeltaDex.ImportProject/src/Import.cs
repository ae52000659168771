/*
 * Runs the BeltaDex project import. Each selected file is passed to a BeltaDexFileProcess run, in
 * order, on a background worker, with progress reporting. One ImportOptions instance is held here
 * and can be edited in the options dialog, replaced, serialized or deserialized. Both the dialog
 * and the background work first check the license feature fetched in the constructor, and they
 * throw ProtectException when it is absent or invalid.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Interfaces.BeltaDex;

namespace Jalvavel.Interfaces.BeltaDex.ImportProject
{
    public class Import : BackgroundImport, IProjectImport
    {
        private bool readOnly;
        private FeatureInfo softProtect;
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
                return "BeltaDex";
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

        ImportOptions options;

        public Import()
        {
            // If Manager is not initialized, softProtect stays null, so CheckLicense returns false
            // and both import and dialog throw.
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];
            options = new ImportOptions();
        }

        internal void DoProjectImport(string[] filesList, BackGroundWorkerForm bgwImport = null, ImportOptions options = null)
        {
            if (filesList.Length == 0)
                return;

            // Every file's process gets the same temporary file path. The file is deleted once,
            // before the loop, so the first run does not see a file left from an earlier import.
            string tmpFilePath = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            File.Delete(tmpFilePath);
            var i = 0;
            while ( i < filesList.Length )
            {
                // Cancellation is checked only between files, so a file that is being processed
                // finishes first.
                if (bgwImport != null && bgwImport.CancellationPending)
                    return;

                using (BeltaDexFileProcess process = new BeltaDexFileProcess())
                {
                    process.Run(new BeltaDexFileProcessArgs() { FilePath = filesList[i], Options = options, TmpCamFilePath = tmpFilePath });
                }
                // Progress is reported after each file, using its zero-based index. For example, 4
                // files report 0, 25, 50 and 75, and then 100 below.
                bgwImport?.ReportProgress(i * 100 / filesList.Length);
                i++;
            }
            bgwImport?.ReportProgress(100);
        }

        public override string GetFileFilter()
        {
            return Constants.BeltaDexFilter;
        }
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.LogEnabled = true;
            if (!CheckLicense())
                throw new ProtectException((string)null);

            // filePath comes from the base class. The options passed are the instance currently
            // held by this object.
            DoProjectImport(filePath, bgwImport, options);

            bgwImport.ReportProgress(100);
        }
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);

            var dRes = DialogResult.None;
            // Read-only mode is applied after Load. The using block disposes the manager once the
            // dialog closes.
            using (var form = new FormImportOptionsManager(options, readOnly))
            {
                form.Load();
                form.SetReadOnly(readOnly);

                dRes = form.ShowDialog(); ;
            }

            return dRes;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // A null argument is ignored and keeps the current options. Any type other than
                // ImportOptions is rejected.
                if (!(options is ImportOptions o))
                    throw new ArgumentOutOfRangeException();

                this.options = o;

                // Unless the default unit is in use, the unit from the parameters overrides the
                // unit stored in the options.
                if (!Param.UniteDefaut)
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
            // If the XML does not yield an ImportOptions, the `as` cast gives null and default
            // options are used instead.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();

            if (!Param.UniteDefaut)
                options.Unit = Param.Unite;
        }
        public override bool CheckLicense()
        {
            // The license is valid only when the feature info was found and reports itself valid.
            return softProtect != null && softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        public bool Restitution => false;

        public ILinkImportResult GetResult()
        {
            return null;
        }
    }
}
