/*
 * Imports feedback data on a BackgroundWorker: Run checks the license, stores the paths and starts
 * the worker, which imports each file in turn and then raises Completed. Each file is parsed into
 * feedback lines, and each line is matched to a workstation and to its processing rows. The line's
 * part quantity is then spread over the matching manual-feedback rows until it is used up. A
 * file's changes are saved through one SP_Database, the file is deleted, and lines that could not
 * be fully registered go to a .log file beside it. Options must be set through SetOptions or
 * DeserializeOptions first, since the workstation table is loaded from their Section.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Production;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Brinolor.FeedbackImport.File;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport
{
    public class Import : IFeedbackDataImport
    {
        /// <summary>
        /// Created on the first Run and reused by later runs; starting it again while it is still
        /// busy makes RunWorkerAsync throw InvalidOperationException.
        /// </summary>
        private BackgroundWorker bgwImport = null;
        /// <summary>
        /// Set by Run on the calling thread and read by DoImport on the worker thread.
        /// </summary>
        private string[] filePath;
        private bool readOnly = false;

        private FeatureInfo softProtect;
        private ImportOptions options;

        private Ws_Table wsTable;

        private ILinkData linkData;

        /// <summary>
        /// Always true, and assignments are ignored, because the import always runs on the
        /// background worker.
        /// </summary>
        public bool UseThread
        {
            get => true;
            set { }
        }

        public bool HasOptions => true;

        public ILinkData LinkData { get => linkData; set => linkData = value; }

        /// <summary>
        /// Used as the sender of Completed; it throws ArgumentNullException when LinkData is null
        /// or is not a Link_Row, so LinkData must be set before a run finishes.
        /// </summary>
        private Link_Row LinkRow =>
            LinkData != null && LinkData is Link_Row row ? row :
            throw new ArgumentNullException(nameof(LinkRow));

        private Exception lastException;
        public Exception LastException
        {
            get => lastException;
            private set => lastException = value;
        }

        public string Name => "Peggyweb Import";

        public bool SingleFile => false;

        public bool LookInSubFolders => false;

        private EventHandler completed;
        /// <summary>
        /// Add and remove swap the delegate without a lock: each reads the current handler, builds
        /// the combined or reduced delegate, and retries when CompareExchange finds that another
        /// thread changed the field in between.
        /// </summary>
        public event EventHandler Completed
        {
            add
            {
                EventHandler oldEventHandler;
                EventHandler newEventHandler;
                EventHandler currentEventHandler = completed;
                do
                {
                    oldEventHandler = currentEventHandler;
                    newEventHandler = (EventHandler)Delegate.Combine(oldEventHandler, value);
                    currentEventHandler = System.Threading.Interlocked.CompareExchange(ref completed, newEventHandler, oldEventHandler);
                } while (currentEventHandler != oldEventHandler);
            }
            remove
            {
                EventHandler oldEventHandler;
                EventHandler newEventHandler;
                EventHandler currentEventHandler = completed;
                do
                {
                    oldEventHandler = currentEventHandler;
                    newEventHandler = (EventHandler)Delegate.Remove(oldEventHandler, value);
                    currentEventHandler = System.Threading.Interlocked.CompareExchange(ref completed, newEventHandler, oldEventHandler);
                } while (currentEventHandler != oldEventHandler);
            }
        }

        public Import()
        {
            // softProtect stays null when the manager is not initialized at construction, and
            // CheckLicense then passes that null on.
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
        }

        private void DoImport()
        {
            wsTable = null;
            // Files are imported one after another; ImportFile catches its own exceptions, so a
            // failing file does not stop the remaining ones.
            if (filePath != null && filePath.Length > 0)
                for (int i = 0; i < filePath.Length; i++)
                    ImportFile(filePath[i]);
        }

        /// <summary>
        /// Pairs a line that was not fully registered with its reason, either the count of parts
        /// left over or the not-found text, for the error log.
        /// </summary>
        private class ErrorFeedbackLine
        {
            private FeedbackLine feedbackLine;
            private string message;

            public ErrorFeedbackLine(FeedbackLine feedbackLine, string message)
            {
                this.feedbackLine = feedbackLine;
                this.message = message;
            }

            /// <summary>
            /// Gives the line's trimmed text, a semicolon and the message; for example, a line with
            /// 3 unregistered parts ends in ;3.
            /// </summary>
            public override string ToString() =>
                $"{feedbackLine.ToString().Trim()};{message}";
        }

        /// <summary>
        /// Loaded from the section in the options and cached for the current run, so each run
        /// reloads the workstation table.
        /// </summary>
        private Ws_Table GetWsTable()
        {
            // Needs options to be set; if it is null, this access throws inside ImportFile's try
            // block and that file is only logged.
            if (wsTable == null)
                wsTable = Ws_Factory.GetForBrinolorImport(options.Section);

            return wsTable;
        }

        private void ImportFile(string path)
        {
            try
            {
                // One database object per file, so nothing is written until every line of the file
                // has been processed and Save is reached.
                using (var sp_database = new SP_Database())
                {
                    var errorFeedbackLines = new List<ErrorFeedbackLine>();

                    var view_Feedback_Man
                        = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1);

                    // The view's rows are the ones edited below, and adding the view here ties it
                    // to the Save of this database.
                    sp_database.Add(view_Feedback_Man);

                    FeedbackFile file = null;

                    //Legge il file
                    if ((file = FeedbackFile.Read(path)) != null)
                    {
                        //Legge l'anagrafica delle lavorazioni dei Mef - [35601] e dei Mef Fittizi - [37154]
                        var processingFabdets = Processing_Fabdet_Factory.GetForBrinolorFeedbackImport(CurrentCompany.ID, file.GetMefNumList() );

                        //Legge le linee del file
                        foreach (var feedbackLine in file)
                        {
                            //Controlla se il nome del reparto indicato, nel file generato dal gestionale Brinolor,
                            //esiste nel gestionale SP
                            if (FeedbackExtender.GetWorkstation(GetWsTable(), feedbackLine) is Ws_Row workstation)
                            {
                                int feedbackQuantity = feedbackLine.PartQuantity;
                                int registeredQuantity = 0;

                                //Cerca le lavorazioni del Mef, del reparto, della commessa e del dettaglio associate al basecod da registrare
                                DataRow[] processingRows = processingFabdets.Select(
                                    $"{nameof(Processing_Fabdet_Row.MEF_NUM)} = {feedbackLine.MefNum} AND " +
                                    $"{nameof(Processing_Fabdet_Row.PROJECT)} = '{feedbackLine.ProjectName?.Replace("'", "''")}' AND " +
                                    $"{nameof(Processing_Fabdet_Row.SECTION)} = '{feedbackLine.SectionName?.Replace("'", "''")}' AND " +
                                    $"{nameof(Processing_Fabdet_Row.WS_ID)} = {workstation.WS_ID.ToInt32()}");

                                //Legge le lavorazioni visualizzabili nel programma di controllo di produzione (ProdCtrl)
                                foreach (DataRow processingRow in processingRows)
                                {
                                    // Stops visiting processing rows once the whole quantity of
                                    // the line has been registered.
                                    if (feedbackQuantity <= 0) break;

                                    //Colonne che fanno riferimento alla vista [vw_feedback_man]
                                    View_Feedback_Man_Row viewFeedbackManRow = view_Feedback_Man.Select($"{nameof(View_Feedback_Man_Row.FEEDBACK_ID)} = {processingRow[nameof(Processing_Fabdet_Row.FEEDBACK_ID)].ToInt32()}").FirstOrDefault();

                                    // A processing row whose feedback has no row in the view is
                                    // skipped and uses up none of the quantity.
                                    if (viewFeedbackManRow != null)
                                    {
                                        // Returns the parts it could not register on this row, and
                                        // the difference is what this row took. For 10 parts where
                                        // the row accepts 4, partsRemaining is 6,
                                        // registeredQuantity is 4, and 6 carry on to the next row.
                                        int partsRemaining = FeedbackExtender.TryFeedbackQuantity(viewFeedbackManRow, feedbackQuantity);

                                        registeredQuantity = feedbackQuantity - partsRemaining;

                                        // The cast applies to the per-part seconds only, so
                                        // fractions are dropped before multiplying: 90.7 s per
                                        // part for 4 parts gives 90 × 4 = 360.
                                        viewFeedbackManRow.INPUT_TIM = (int)feedbackLine.TimeSpanForOnePart.TotalSeconds * registeredQuantity;
                                        viewFeedbackManRow.INPUT_END_DATE = DateTime.Now;

                                        feedbackQuantity = partsRemaining;
                                    }
                                }

                                //Se, finite le lavorazioni da aggiornare, non ha raggiunto la quantità indicata, aggiunge una linea
                                //con indicata la quantità non aggiornata
                                if (feedbackQuantity > 0)
                                    errorFeedbackLines.Add(new ErrorFeedbackLine(feedbackLine, $"{feedbackQuantity}"));
                            }
                            else
                                errorFeedbackLines.Add(new ErrorFeedbackLine(feedbackLine, Strings.NotFound));
                        }

                        // Saving comes before deleting, so the source file is removed only after
                        // its changes are stored. If Save throws, the file stays and no log is
                        // written. The log path swaps the extension, so feed.txt gives feed.log.
                        sp_database.Save();

                        //Elimina il file diventandolo processato
                        System.IO.File.Delete(path);

                        //Se ci sono errori crea un file d'errori
                        FeedbackExtender.WriteInFile(errorFeedbackLines, Path.ChangeExtension(path, ".log"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step for this file end here and are only logged, so they do
                // not reach the Error of RunWorkerCompletedEventArgs.
                Log.WriteLog(ex);
            }
        }

        private void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the worker thread's culture so that culture-sensitive parsing and formatting
            // during the import follow Variables.Culture.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            DoImport();
        }

        /// <summary>
        /// Raised when the worker finishes, with LinkRow as the sender; the args carry any
        /// exception that escaped DoImport.
        /// </summary>
        private void BgwImportRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) =>
            completed?.Invoke(LinkRow, e);

        /// <summary>
        /// File dialog filter written as description|pattern pairs: one entry for both extensions,
        /// then one for each.
        /// </summary>
        public string GetFileFilter() =>
            "All Peggyweb ImportFile(*.txt;*.imp)|*.txt;*.imp|Peggyweb ImportFile (*.txt)|*.txt|Peggyweb ImportFile (*.imp)|*.imp";

        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // The license is checked before the paths are stored or the worker is started, so a
            // refused run changes nothing.
            if (!CheckLicense()) throw new ProtectException();
            this.filePath = filePath;
            if (bgwImport == null)
            {
                bgwImport = new BackgroundWorker();
                bgwImport.WorkerSupportsCancellation = false;
                bgwImport.DoWork += new DoWorkEventHandler(BgwImportDoWork);
                bgwImport.WorkerReportsProgress = true;
                bgwImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwImportRunWorkerCompleted);
            }
            // Returns at once; the work continues on the worker and ends by raising Completed.
            bgwImport.RunWorkerAsync();
        }

        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense()) throw new ProtectException();
            DialogResult result = DialogResult.None;

            // The dialog manager receives the current options and the read-only flag set through
            // SetReadOnly.
            using (FormImportOptionsManager mgr = new FormImportOptionsManager(options, readOnly))
            {
                mgr.Load();
                result = mgr.ShowDialog();
            }
            return result;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept; an options object of
            // another type throws.
            if (options != null)
            {
                ImportOptions _options = options as ImportOptions;
                if (_options == null) throw new ArgumentOutOfRangeException();
                this.options = _options;
            }
        }

        public LinkOptions GetOptions() => options;

        public string SerializeOptions() =>
            LinkDllLoader.Serialize(options);

        public void DeserializeOptions(string xml)
        {
            // Falls back to a new default ImportOptions when the XML does not yield one, so
            // options is never null after this call.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null) options = new ImportOptions();
        }

        public bool CheckLicense() => 
            LinkExtensions.CheckFeedbackDataExportLicense(softProtect);

        public void SetReadOnly(bool value)
        {
            // The flag is only used when ShowDialogOptions opens the options dialog.
            this.readOnly = value;
        }
    }
}
