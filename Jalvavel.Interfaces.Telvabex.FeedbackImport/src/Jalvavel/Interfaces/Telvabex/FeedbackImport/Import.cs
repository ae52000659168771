/*
 * Imports machine feedback files on a background worker and raises Completed when done. Run checks
 * the license, stores the paths and starts the worker. For each file, the worker renames it to a
 * work name, hands it to BtrieveRemonteProcess for the current company, then archives the work
 * file. A failure in one file is logged and kept in LastException, and the loop moves on; a
 * failure while archiving stops the whole batch. Options are set, serialized, or edited through
 * the dialog, which shares the same object by reference.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{
    public class Import : IFeedbackDataImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {
        public event EventHandler Completed;

        /// <summary>
        /// Always reports true, and the setter ignores its value, so the import runs on the
        /// background worker in every case.
        /// </summary>
        public bool UseThread
        {
            get { return true; }
            set { }
        }

        public bool HasOptions => false;

        public ILinkData LinkData { get; set; } = null;

        /// <summary>
        /// Used as the sender for Completed; throws when LinkData is unset or is not a Link_Row,
        /// and that throw happens inside the completion handler.
        /// </summary>
        private Link_Row LinkRow
        {
            get
            {
                if (LinkData != null)
                {
                    Link_Row link_Row = LinkData as Link_Row;
                    if (link_Row != null)
                    {
                        return link_Row;
                    }
                }
                throw new ArgumentNullException("Il provider non è valido");
            }
        }

        /// <summary>
        /// Holds only the most recent import failure: it is reset at each Run and overwritten by
        /// each later failure, so read it after Completed.
        /// </summary>
        public Exception LastException { get; private set; }

        public string Name => "Telvabex.Feedback.Import";

        public bool SingleFile => false;

        public bool LookInSubFolders => false;

        private BackgroundWorker bgwImport;

        private string[] filePath;

        private bool readOnly;

        /// <summary>
        /// Stays null when Manager is not initialized at construction, and CheckLicense then
        /// receives null.
        /// </summary>
        private FeatureInfo softProtect;

        private ImportOptions options;

        private const string remonteFileName = "remonte.dat";

        private const string remonteWorkFileName = "remonte_wrk.dat";

        public Import()
        {
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
        }

        private void DoImport()
        {
            string filePath = null;
            // A null or empty list imports nothing, yet Completed still fires.
            if (this.filePath != null && this.filePath.Length != 0)
            {
                for (int i = 0; i < this.filePath.Length; i++)
                {
                    // Null means this file failed and is already logged, so nothing is archived
                    // and the loop goes on to the next file.
                    filePath = this.ImportFile(this.filePath[i]);
                    if (!string.IsNullOrWhiteSpace(filePath))
                    {
                        try
                        {
                            ValvoNia.Base.Directory.ArchiveFile(filePath);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(LogEventType.Error, "Errore importazione file feedback macchina : \t" + this.filePath[i] + Environment.NewLine + ex.Message, Name, "");
                            // Ends the batch: files after this one are not imported, though
                            // Completed is still raised.
                            return;
                        }
                    }
                }
            }
        }

        private string ImportFile(string remonteFilePath)
        {
            // Every file in a folder gets the same work name; for example, C:\in\a.dat becomes
            // C:\in\remonte_wrk.dat. File.Move throws if that name already exists, so a leftover
            // work file makes this import fail.
            string text = Path.Combine(Path.GetDirectoryName(remonteFilePath), "remonte_wrk.dat");
            try
            {
                // After this rename, a failure leaves the file under the work name rather than its
                // original name.
                File.Move(remonteFilePath, text);
                using (BtrieveRemonteProcess btrieveRemonteProcess = new BtrieveRemonteProcess())
                {
                    BtrieveRemonteProcessArgs e = new BtrieveRemonteProcessArgs
                    {
                        CompanyId = CurrentCompany.ID,
                        RemonteFilePath = text
                    };
                    btrieveRemonteProcess.Run(e);
                }
            }
            catch (Exception lastException)
            {
                // Null tells DoImport not to archive this file.
                text = null;
                LastException = lastException;
                Log.WriteLog(lastException, "", "", false);
            }
            return text;
        }

        private void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the worker thread's culture so the import runs with the application's culture
            // rather than the thread default.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            DoImport();
        }

        private void BgwImportRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EventHandler eventHandler = this.Completed;
            if (eventHandler != null)
            {
                // Raised whether or not any file succeeded; e carries only exceptions escaping
                // DoWork, while per-file failures are in LastException.
                eventHandler(LinkRow, e);
            }
        }

        public string GetFileFilter()
        {
            return "*.*";
        }

        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }
            this.filePath = filePath;
            this.LastException = null;
            // The worker is created and wired once, then reused; RunWorkerAsync throws if the
            // previous run is still busy.
            if (this.bgwImport == null)
            {
                this.bgwImport = new BackgroundWorker();
                this.bgwImport.DoWork += BgwImportDoWork;
                this.bgwImport.WorkerSupportsCancellation = false;
                this.bgwImport.WorkerReportsProgress = true;
                this.bgwImport.RunWorkerCompleted += BgwImportRunWorkerCompleted;
            }
            this.bgwImport.RunWorkerAsync();
        }
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }
            DialogResult result = DialogResult.None;
            // Passes the current options by reference; these are null if neither SetOptions nor
            // DeserializeOptions has run.
            FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(this.options, this.readOnly);
            try
            {
                formImportOptionsManager.Load();
                result = formImportOptionsManager.ShowDialog();
            }
            finally
            {
                if (formImportOptionsManager != null)
                {
                    ((IDisposable)formImportOptionsManager).Dispose();
                }
            }
            return result;
        }
        public void SetOptions(LinkOptions options)
        {
            // Null leaves the current options unchanged; any LinkOptions that is not ImportOptions
            // is rejected.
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

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            options = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            // Falls back to default options when the XML yields nothing or yields another type.
            if (options == null)
            {
                options = new ImportOptions();
            }
        }

        public bool CheckLicense()
        {
            // Uses the feature info looked up in the constructor for the custom interface feature.
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }


        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
