/*
 * Imports feedback files as a link import plugin: Run stores the selected paths and starts a
 * background-worker form whose DoWork handler opens one database and one ImportOperations for the
 * whole pass. The first pass imports files whose names start with the project or sample-report
 * prefix; the second pass imports file-summary files only after the first has finished. Each
 * imported file is renamed with an OK or error marker, and files already carrying a marker are
 * skipped. Options are only stored and (de)serialized, and no options dialog is offered.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Cymerel.ExportData;
using Base = ValvoNia.Base;
using DB = NormeLin;
using DBBase = NormeLin.Base;
using LInk = NormeLin.Base.Link;
using Licensing = VelviLor;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Link;

namespace Jalvavel.Interfaces.Cymerel.Import
{
    public class Import : IFeedbackDataImport
    {
        /// <summary>
        /// Always reports true; the setter discards its value.
        /// </summary>
        public bool UseThread
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Set by Run before the worker starts and read by BgwImportDoWork on the worker.
        /// </summary>
        private string[] filePath;

        public ILinkData LinkData { get; set; }

        private bool readOnly = false;

        /// <summary>
        /// Stays null when the licensing manager was not initialized at construction time.
        /// </summary>
        private Licensing.FeatureInfo softProtect;

        public bool HasOptions { get { return false; } }

        private ImportOptions options;

        public Exception LastException { get; private set; }

        public string Name
        {
            get
            {
                return "CYMEREL";
            }
        }

        /// <summary>
        /// Gibt an, ob nur eine einzelne Datei ausgewählt werden kann.
        /// </summary>
        public bool SingleFile { get { return false; } }

        /// <summary>
        /// Gibt an, ob auch Subdirectorys untersucht werden sollen.
        /// </summary>
        public bool LookInSubFolders { get { return false; } }

        public Import()
        {
            if (Licensing.Manager.Initialized)
            {
                softProtect = Licensing.Manager.CompleteFeatureInfoList[Base.Features.CustomInterface];
            }
        }

        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            this.filePath = filePath;

            // The form is disposed when Run leaves the using block.
            using (BackGroundWorkerForm bgwForm = new BackGroundWorkerForm(false, false, false))
            {
                bgwForm.WorkerSupportsCancellation = false;
                bgwForm.TradText = false;

                bgwForm.Text = "CYMEREL";
                
                bgwForm.WorkerReportsProgress = true;
                bgwForm.TradStatusText = false;

                bgwForm.DoWork += BgwImportDoWork;

                // An exception thrown while starting the worker is shown in a message box instead
                // of reaching the caller, and the handler is always detached afterwards.
                try
                {
                    bgwForm.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
                finally
                {
                    bgwForm.DoWork -= BgwImportDoWork;
                }
            }
        }

        private void BgwImportDoWork(object o, DoWorkEventArgs e)
        {
            // The sending form is handed to ImportOperations together with the database, which is
            // disposed when both passes end.
            BackGroundWorkerForm form = o as BackGroundWorkerForm;


            using (SP_Database db = new SP_Database())
            {
                ImportOperations ops = new ImportOperations(db, form);

                string[] files = filePath;
                for (int i = 0; i < files.Length; i++)
                {
                    bool b;

                    string file = files[i];

                    // Marker text in the path means an earlier run already handled the file.
                    if (file.Contains(Constants.HadOkSuffix) || file.Contains(Constants.HadErrorsSuffix))
                    {
                        continue;
                    }

                    // The first three characters of the extensionless name choose the importer;
                    // files matching neither prefix, including summary files, are left untouched
                    // in this pass.
                    string name = Path.GetFileNameWithoutExtension(file).Left(3);

                    if (name == Constants.ProjectPrefix)
                    {
                        b = ops.ImportCLI(file);
                    }
                    else if (name == Constants.SampleReportPrefix)
                    {
                        b = ops.ImportFOR(file);
                    }
                    else
                    {
                        continue;
                    }

                    // Umbenennen
                    string newName = Path.GetDirectoryName(file);
                    // The new path is the directory, PathSep, the extensionless name, the OK or
                    // error marker chosen by the import result, then Suffix, so the original
                    // extension is replaced.
                    newName += Constants.PathSep;
                    newName += Path.GetFileNameWithoutExtension(file);
                    newName += b ? Constants.HadOkSuffix : Constants.HadErrorsSuffix;
                    newName += Constants.Suffix;
                    // File.Move throws when the target name already exists; the exception ends
                    // both loops and the using block still disposes the database.
                    File.Move(file, newName);
                }

                // Iterates the original path strings again, so names moved in the first pass still
                // lack markers here and are filtered only by the summary-prefix check.
                files = filePath;
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];

                    if (!file.Contains(Constants.HadOkSuffix) && !file.Contains(Constants.HadErrorsSuffix))
                    {
                        if (Path.GetFileNameWithoutExtension(file).Left(3) != Constants.FileSummaryPrefix)
                        {
                            continue;
                        }
                        // The result picks the marker for the same rename scheme as in the first
                        // pass.
                        var succ = ops.ImportFIL(file);

                        string newName = Path.GetDirectoryName(file);
                        newName += Constants.PathSep;
                        newName += Path.GetFileNameWithoutExtension(file);
                        newName += succ ? Constants.HadOkSuffix : Constants.HadErrorsSuffix;
                        newName += Constants.Suffix;
                        File.Move(file, newName);
                    }
                }
            }
        }

        public string GetFileFilter()
        {
            return "Fdb-Dateien|*.fdb";
        }

        public bool CheckLicense()
        {
            return softProtect.CheckFeedbackDataExportLicense();
        }

        public void DeserializeOptions(string xml)
        {

            // Falls back to default options when deserialization yields null or an object of
            // another type.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
            {
                options = new ImportOptions();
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

        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options, while another LinkOptions type leaves
            // this.options null and then throws.
            if (options != null)
            {
                this.options = options as ImportOptions;
                if (this.options == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        public DialogResult ShowDialogOptions()
        {
            // Always Cancel, matching HasOptions returning false.
            return DialogResult.Cancel;
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

    }
}
