//--- Using directives ---

using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using Jalvavel.Interfaces.Sysaro.Feedback.File;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using SP = ValvoNia.Base;

namespace Jalvavel.Interfaces.Sysaro.Feedback.Import {
    /// <summary>
    /// Objet d'dllImport de fiche de temps.
    /// </summary>
    [LinkObjectInfo(1)]
    public class Import : IFeedbackDataImport {

        #region Attributes

        /// <summary>
        /// Created on the first call to Run and reused afterwards, so its DoWork and
        /// RunWorkerCompleted handlers are attached only once.
        /// </summary>
        private BackgroundWorker bgwImport;
        /// <summary>
        /// Set by Run and read by DoImport on the worker thread; DoImport does nothing when it is
        /// null or empty.
        /// </summary>
        private string[] filePath;
        private bool readOnly;
        private FeatureInfo softProtect;

        /// <summary>
        /// Replaced by SetOptions or DeserializeOptions; DoImport reads WorkstationName and
        /// LastPartImported from it and writes LastPartImported back after a successful database
        /// update.
        /// </summary>
        private ImportOptions options;
        private Feedbacks dataSet;
        private ILinkImportParameters parameters;
        /// <summary>
        /// Counts the raw records turned into rows during the current DoImport; it equals
        /// datas.Length at the end of the loop, so datas[index - 1] is the last record.
        /// </summary>
        private int index;

        private ILinkData linkData;
        private Exception lastException;
        /// <summary>
        /// Backing delegate for Completed, updated only through the compare-exchange loops in the
        /// event accessors.
        /// </summary>
        private EventHandler completed;

        #endregion

        #region Public Properties

        /// <summary>
        /// Obtient ou définit d'import semble réalisé dans un thread.
        /// </summary>
        public bool UseThread {
            // The import always runs on a BackgroundWorker, so the setter ignores the value it is
            // given.
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// Obtient ou définit si l'dll possède des options spécifiques.
        /// </summary>
        public bool HasOptions {
            get { return false; }
        }

        /// <summary>
        /// Obtient ou définit les données de la liaison.
        /// </summary>
        public ILinkData LinkData {
            get { return linkData; }
            set { linkData = value; }
        }

        /// <summary>
        /// Obtient la ligne de liaison.
        /// </summary>
        private Link_Row LinkRow {
            get {
                // Any LinkData that is not a Link_Row, including null, makes this getter throw
                // ArgumentNullException; both the completion handler and the option saving in
                // DoImport depend on it.
                if (LinkData != null && LinkData is Link_Row) return (Link_Row)LinkData;
                else throw new ArgumentNullException(nameof(LinkData));
            }
        }

        /// <summary>
        /// Obtient la dernière exception survenue.
        /// </summary>
        public Exception LastException {
            get { return lastException; }
            private set { lastException = value; }
        }

        /// <summary>
        /// Obtient le nom de l'dll.
        /// </summary>
        public string Name {
            get { return "Dll d'import de fiche de temps"; }
        }

        /// <summary>
        /// Obtient ou définit si l'import ne reçoit qu'un seul fichier. True: oui false: non.
        /// </summary>
        public bool SingleFile {
            get { return false; }
        }

        /// <summary>
        /// Obtient ou définit si l'analyse inclu d'analyser les sous dossiers.
        /// </summary>
        public bool LookInSubFolders {
            get { return false; }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Evenement d'import terminé.
        /// </summary>
        public event EventHandler Completed {
            add {
                // Lock-free subscribe: build the combined delegate from a snapshot and publish it
                // only if completed still holds that snapshot, otherwise retry with the value
                // another thread wrote.
                EventHandler a, b = completed;
                do {
                    a = b;
                    EventHandler c = (EventHandler)Delegate.Combine(a, value);
                    b = Interlocked.CompareExchange(ref completed, c, a);
                } while (!ReferenceEquals(b, a));
            }
            remove {
                // Same retry loop as add, with Delegate.Remove, so concurrent unsubscribes cannot
                // lose each other's changes.
                EventHandler a, b = completed;
                do {
                    a = b;
                    EventHandler c = (EventHandler)Delegate.Remove(a, value);
                    b = Interlocked.CompareExchange(ref completed, c, a);
                } while (!ReferenceEquals(b, a));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructeur.
        /// </summary>
        public Import() {
            // Default options stay in place until SetOptions or DeserializeOptions replaces them;
            // softProtect stays null when the Manager is not initialized.
            options = new ImportOptions();
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
        }

        /// <summary>
        /// Runs on the worker thread: reads the raw records, writes the feedback rows and link
        /// options within one transaction manager, commits, and then archives the source files.
        /// </summary>
        private void DoImport() {
            // A missing or blank workstation name only logs an error and returns, without setting
            // LastException or throwing, so Completed reports no error.
            if (string.IsNullOrEmpty(options.WorkstationName) || string.IsNullOrWhiteSpace(options.WorkstationName)) {
                Log.WriteLog(LogEventType.Error, "Nom du poste non défini pour l'dllImport.", "");
                return;
            }

            // PlmMain is the only connection enlisted in the transaction manager below.
            ConnectionFlavorBase[] conList = { ConnexionManager.PlmMain };

            if (filePath != null && filePath.Length > 0) {
                try {
                    // The workstation name and the LastPartImported from the previous successful
                    // run are passed along with the file list.
                    var datas = TecnomaRaw.GetRawForFiles(options.WorkstationName, filePath, options.LastPartImported);

                    // Disposing the manager without reaching Commit leaves the work uncommitted,
                    // which is what happens on empty input or on any exception.
                    using (var trans = new DbTransactionManager(conList)) {

                        dataSet = new Feedbacks();
                        // Column defaults give each new row the creation and modification time and
                        // the current company without setting them row by row.
                        dataSet.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                        dataSet.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                        dataSet.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;

                        // Each raw record yields one SETUP row for the whole duration and QtyDone
                        // CUT rows that split that duration evenly.
                        index = 0;
                        for (var i = 0; i < datas.Length; ++i) {
                            var rawData = datas[i];

                            Feedbacks.FeedbackRow row = dataSet.Feedback.NewFeedbackRow();
                            row.datd = rawData.TimeStampStart.ToString(Variables.DateIntFormat).ToInt32();
                            row.timd = rawData.TimeStampStart.ToString(Variables.MsTimeIntFormat).ToInt32();
                            row.dat = rawData.TimeStampEnd.ToString(Variables.DateIntFormat).ToInt32();
                            // Total duration in seconds; it is the value that the CUT rows share
                            // out.
                            row.rmt1 = rawData.TimeStampEnd.Subtract(rawData.TimeStampStart).TotalSeconds;
                            row.tim = rawData.TimeStampEnd.ToString(Variables.MsTimeIntFormat).ToInt32();
                            row.len = 0;
                            row.chu = 0;
                            row.rmt7 = row.rmt1;
                            // The nest value joins project name and order number with an
                            // underscore.
                            var nest = $"{rawData.ProjectName}_{rawData.OrderNumber}";
                            row.typ = "SETUP";
                            row.cnc = !string.IsNullOrEmpty(options.WorkstationName) && !string.IsNullOrWhiteSpace(options.WorkstationName) ? options.WorkstationName : "NONE";
                            row.nest = nest;
                            row.type_g = 95;

                            // start tracks where each CUT slice begins and timeSheet where it
                            // ends; both begin at the record's start time.
                            var start = rawData.TimeStampStart;
                            var timeSheet = rawData.TimeStampStart;
                            // With QtyDone of zero or less, no CUT rows are made and only the
                            // SETUP row is added.
                            for (var j = 0; j < rawData.QtyDone; ++j) {
                                Feedbacks.FeedbackRow newRow = dataSet.Feedback.NewFeedbackRow();
                                newRow.datd = start.ToString(Variables.DateIntFormat).ToInt32();
                                newRow.timd = start.ToString(Variables.MsTimeIntFormat).ToInt32();

                                // On the first slice timeSheet is advanced one slice ahead, so it
                                // then stays one slice past start. Example: 10:00:00 to 10:10:00
                                // with QtyDone 3 gives slices of 200 seconds: 10:00:00 to
                                // 10:03:20, then 10:03:20 to 10:06:40, then 10:06:40 to 10:10:00.
                                if (j == 0)
                                    timeSheet = timeSheet.AddSeconds(row.rmt1 / rawData.QtyDone);

                                // The last slice takes its end straight from TimeStampEnd instead
                                // of the accumulated timeSheet.
                                if (j == rawData.QtyDone - 1) {
                                    newRow.dat = rawData.TimeStampEnd.ToString(Variables.DateIntFormat).ToInt32();
                                    newRow.tim = rawData.TimeStampEnd.ToString(Variables.MsTimeIntFormat).ToInt32();
                                }
                                else {
                                    newRow.dat = timeSheet.ToString(Variables.DateIntFormat).ToInt32();
                                    newRow.tim = timeSheet.ToString(Variables.MsTimeIntFormat).ToInt32();
                                }
                                newRow.typ = "CUT";
                                newRow.cnc = !string.IsNullOrEmpty(options.WorkstationName) && !string.IsNullOrWhiteSpace(options.WorkstationName) ? options.WorkstationName : "NONE";
                                newRow.rs = rawData.PartName;
                                newRow.com = rawData.ProjectName;
                                newRow.ope = rawData.OperatorName;
                                // rmt1 and rmt7 are both divided evenly by QtyDone, so the CUT
                                // rows of a record add up to the SETUP row's values.
                                newRow.rmt1 = row.rmt1 / rawData.QtyDone;

                                newRow.rmt7 = row.rmt7 / rawData.QtyDone;
                                // Both cursors move forward by one slice, so the next row starts
                                // where this one ended.
                                start = start.AddSeconds(newRow.rmt1);
                                timeSheet = timeSheet.AddSeconds(newRow.rmt1);

                                newRow.FFR_MAT_MM = 0;
                                newRow.FFR_DWG_MM = 0;
                                newRow.FFR_TRT_MM = 0;
                                newRow.FFR_PRF_MM = 0;
                                newRow.FFR_ASS_MM = 0;
                                newRow.FFR_MEF_MM = 0;
                                dataSet.Feedback.AddFeedbackRow(newRow);
                            }

                            // The SETUP row is added after its CUT rows, so rows are added record
                            // by record in that order.
                            dataSet.Feedback.AddFeedbackRow(row);

                            // index is advanced only after all of a record's rows have been added.
                            ++index;
                        }

                        // When no raw records came back, nothing is written, LastPartImported is
                        // unchanged, the transaction is not committed and no file is archived.
                        if (index > 0) {
                            if (dataSet != null) {
                                // The using block disposes the dataset once the update finishes or
                                // throws; the field is then cleared so no disposed dataset is left
                                // behind.
                                using (Feedbacks sysaroTds = dataSet) {

                                    try {
                                        Log.WriteLog(LogEventType.Information, $"Lignes de fiches : {dataSet.Feedback.Rows.Count}", Name);

                                        string error = "";
                                        // Any result other than UpdateError.None becomes an
                                        // exception carrying the returned error text.
                                        if (dataSet.UpdateDB(ref error, ConnexionManager.PlmMain) != UpdateError.None) {
                                            throw new Exception(error);
                                        }
                                    }
                                    catch (Exception ex) {
                                        // A failed database update is logged and rethrown, so
                                        // LastPartImported, the commit and the archiving are skipped.
                                        Log.WriteLog(ex, $"Lignes de fiches : {dataSet.Feedback.Rows.Count}", Name, false);
                                        throw;
                                    }
                                }
                                dataSet = null;
                            }

                            // Stored only after a successful update; the next run passes this end
                            // time to GetRawForFiles.
                            options.LastPartImported = datas[index - 1].TimeStampEnd;

                            // When the link table uses the same PlmMain connection, the serialized
                            // options are saved here before Commit; otherwise the options are only
                            // flagged with SaveAfterRun.
                            if (LinkRow.Table.ConnectionObject == ConnexionManager.PlmMain) {
                                LinkRow.LNK_OPT = SerializeOptions();
                                LinkRow.Table.FactorySave();
                                options.SaveAfterRun = false;
                            }
                            else
                                options.SaveAfterRun = true;
                            

                            // Commit comes after both the rows and the options are saved, so a
                            // failure in either throws before this point.
                            trans.Commit();

                            // Files are archived only after the commit, into an Archive folder
                            // beside each source file; an exception here still reaches the outer
                            // catch.
                            foreach (string fileName in filePath) {
                                SP.Directory.ArchiveFile(fileName, Path.Combine(Path.GetDirectoryName(fileName), @"Archive"));
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    // Every failure is logged, stored in LastException and rethrown, so the
                    // Completed handler receives it through e.Error.
                    LastException = ex;
                    Log.WriteLog(ex, "", "", false);
                    throw;
                }
            }
        }

        private void BgwImportDoWork(object sender, DoWorkEventArgs e) {
            // The worker thread takes Variables.Culture, so the date, time and number conversions
            // in DoImport use that culture.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            DoImport();
        }

        private void BgwImportRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // LinkRow is passed as the sender, so a LinkData that is not a Link_Row throws here
            // instead of notifying subscribers.
            if (completed != null)
                completed.Invoke(LinkRow, e);
        }

        /// <summary>
        /// Obtient les extensions de fichiers sélectionnables pour cet dllImport.
        /// </summary>
        /// <returns></returns>
        public string GetFileFilter() {
            return "Fichiers excel (*.csv)|*.csv";
        }

        /// <summary>
        /// Importe les donnees.
        /// </summary>
        /// <param name="filePath">Liste des fichiers a importer.</param>
        /// <param name="parameters">Paramètres d'dllImport.</param>
        public void Run(string[] filePath, ILinkImportParameters parameters) {
            // A failed license check throws before any state is stored or work is started.
            if (!CheckLicense())
                throw new ProtectException((string)null);

            this.parameters = parameters;
            this.filePath = filePath;

            // The worker is created and wired once; later calls reuse it.
            if (bgwImport == null) {
                bgwImport = new BackgroundWorker();
                bgwImport.DoWork += new DoWorkEventHandler(BgwImportDoWork);
                bgwImport.WorkerSupportsCancellation = false;
                bgwImport.WorkerReportsProgress = true;
                bgwImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwImportRunWorkerCompleted);
            }

            // Returns at once; calling Run again while the worker is still busy makes
            // BackgroundWorker throw InvalidOperationException.
            bgwImport.RunWorkerAsync();
        }

        /// <summary>
        /// Affiche fenetre de parametres de l'dllImport.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialogOptions() {
            if (!CheckLicense())
                throw new ProtectException((string)null);
            // There is no options dialog; after the license check it always returns
            // DialogResult.None.
            return DialogResult.None;
        }

        /// <summary>
        /// Définit les pramametres de l'dllImport.
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options) {
            // A null argument is ignored and the current options are kept; an options object of
            // any other type throws ArgumentOutOfRangeException.
            if (options != null) {
                ImportOptions opt = options as ImportOptions;
                if (opt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = opt;
                // When the default-unit parameter is on, the global unit replaces the one carried
                // by the options.
                if (SP.Param.UniteDefaut)
                    this.options.Unit = SP.Param.Unite;
            }
        }

        /// <summary>
        /// Obtient les parametres de l'dllImport.
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions() {
            return options;
        }

        /// <summary>
        /// Sérialise les options de l'dllImport en xml.
        /// </summary>
        /// <returns></returns>
        public string SerializeOptions() {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Dé-sérialise les options de l'dllImport a partir du xml.
        /// </summary>
        /// <param name="xml"></param>
        public void DeserializeOptions(string xml) {
            // When the XML does not yield an ImportOptions, fresh defaults are used instead.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();
            if (SP.Param.UniteDefaut)
                options.Unit = SP.Param.Unite;
        }

        /// <summary>
        /// Vérifie que le dllImport a sa licence valide.
        /// </summary>
        /// <returns>True: oui false: non.</returns>
        public bool CheckLicense() {
            // softProtect comes from the constructor and is null when the Manager was not
            // initialized at construction time.
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }

        /// <summary>
        /// Définit si l'mode de selection est en lecture seule.
        /// </summary>
        /// <param name="value">True: oui false: non.</param>
        public void SetReadOnly(bool value) {
            readOnly = value;
        }

        #endregion
    }
}
