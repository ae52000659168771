/*
 * Imports machine feedback from the selected .ncif files into the feedback table on a background
 * worker, then records how far the import got. Run checks the license, stores the file list and
 * starts a BackgroundWorker. Its DoWork sets the thread culture and calls ExecImport, and its
 * completion raises Completed with the link row as sender. ExecImport builds feedback rows from
 * the parsed PythonFile and writes them with UpdateDB. It then copies the consumed raw records
 * into the optional custom database and stores their last TimeStamp in LastPartImported, which the
 * next run passes to GetRawForFiles. Options come from SetOptions or DeserializeOptions and are
 * written back to the link row through SerializeOptions.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using Jalvavel.Interfaces.Feedback.Python.File;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Python.Import {

    /// <summary>
    /// The attribute tags the class with the FeedbackDataImport link type.
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfoAttribute((int)ValvoNia.Base.Enums.LinkType.FeedbackDataImport)]
    public class Import : Jalvavel.Processes.Base.Link.IFeedbackDataImport {
        #region [Private members]

        /// <summary>
        /// Created on the first Run and reused by later runs; calling RunWorkerAsync while a
        /// previous run is still busy makes BackgroundWorker throw InvalidOperationException.
        /// </summary>
        private BackgroundWorker _work;
        /// <summary>
        /// File paths from the latest Run; ExecImport reads and writes nothing when this is null or
        /// empty.
        /// </summary>
        private string[] _allfiles;
        /// <summary>
        /// Set by SetReadOnly and handed to the options form by ShowDialogOptions.
        /// </summary>
        private bool _readonly;
        /// <summary>
        /// Stays null when Manager was not initialized at construction, and CheckLicense then
        /// passes null on as is.
        /// </summary>
        private FeatureInfo _feature;
        /// <summary>
        /// Not null after the constructor or DeserializeOptions; SetOptions replaces it only with a
        /// non-null ImportOptions.
        /// </summary>
        private Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions _options;
        /// <summary>
        /// Holds the rows built during one ExecImport pass; it is disposed and reset to null once
        /// the write has been attempted, so it is null between runs.
        /// </summary>
        private Feedbacks _tableFeedback;

        /// <summary>
        /// Import parameters kept from the latest Run.
        /// </summary>
        private ILinkImportParameters _param;
        private ILinkData _data;
        private Exception _lastExn;

        /// <summary>
        /// Backing delegate for Completed, changed without locks by the add and remove accessors.
        /// </summary>
        private EventHandler _completed;

        #endregion [Private members]

        #region [ Impĺementation ILinkObject ]

        /// <summary>
        /// Controle si le traitement se fait via thread ou non
        /// </summary>
        /// <returns>True c'est le cas</returns>
        public bool UseThread
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Indication de la présence d'options
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Référence sur l'enregistrement mémorisant les paramètres
        /// </summary>
        public ILinkData LinkData
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Référence sur l'enregistrement mémorisant les paramètres pour un Type de DB Link_Row
        /// </summary>
        private Link_Row LinkRow
        {
            get
            {
                // Throws instead of returning null, so ExecImport and OnRunWorkerCompleted fail
                // with ArgumentNullException whenever LinkData is missing or is not a Link_Row.
                if ((LinkData != null) && (LinkData is Link_Row))
                {
                    return (Link_Row)LinkData;
                }

                throw new ArgumentNullException("LinkRow n'est pas renseigné, Link_ID est mauvais");
            }
        }

        /// <summary>
        ///  Récupère la dernière Exception, en fin de process si Null, le process c'est bien passé
        /// </summary>
        public Exception LastException
        {
            get
            {
                return _lastExn;
            }

            private set
            {
                _lastExn = value;
            }
        }

        /// <summary>
        /// Retourne le nom de l'intégration
        /// </summary>
        public string Name
        {
            get { return "Python"; }
        }

        /// <summary>
        /// indique qu'il n'y a pas qu'un seul fichier
        /// </summary>
        public bool SingleFile
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// interdit les sous répertoires
        /// </summary>
        public bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Appelé lorsqu'il n'y a pas de thread
        /// </summary>
        public event System.EventHandler Completed
        {
            add
            {
                // Retries until CompareExchange finds _completed unchanged since it was read, so
                // handlers added at the same time from several threads are not lost.
                // Delegate.Combine builds a new delegate and leaves the one being compared intact.
                EventHandler _prev;
                EventHandler _curr = _completed;
                do
                {
                    _prev = _curr;
                    EventHandler _current = (EventHandler)Delegate.Combine(_prev, value);
                    _curr = System.Threading.Interlocked.CompareExchange(ref _completed, _current, _prev);
                }
                while (_curr != _prev);
            }

            remove
            {
                // Same retry loop as add: Delegate.Remove builds a new delegate, and the swap
                // happens only if no other thread changed _completed in between.
                EventHandler _prev;
                EventHandler _curr = _completed;
                do
                {
                    _prev = _curr;
                    EventHandler _removed = (EventHandler)Delegate.Remove(_prev, value);
                    _curr = System.Threading.Interlocked.CompareExchange(ref _completed, _removed, _prev);
                }
                while (_curr != _prev);
            }
        }

        /// <summary>
        ///  Constructeur
        /// </summary>
        public Import()
        {
            // Default options are in place before SetOptions or DeserializeOptions is called, so
            // ExecImport never sees a null _options.
            _options = new Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions();
            if (Manager.Initialized)
            {
                _feature = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.PythonExport];
            }
        }

        #endregion [ Impĺementation ILinkObject ]

        #region [Private Methods]

        private void ExecImport()
        {
            // Stops with a warning when no workstation is set, before any file is read or any
            // connection is opened.
            if (String.IsNullOrEmpty(_options.WorkstationName) || string.IsNullOrWhiteSpace(_options.WorkstationName))
            {
                ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "Veuillez reseigner une cnc", "", "");
                return;
            }
            ConnectionFlavorBase[] connections = null;
            CustomConnection connec = null;
            // When a database name is given, CheckDataBase is run on that database first. It then
            // joins the transaction alongside PlmMain and later receives the consumed raw records.
            if (!String.IsNullOrEmpty(_options.DataBaseName) && !string.IsNullOrWhiteSpace(_options.DataBaseName))
            {
                connec = new CustomConnection(_options.DataBaseName);
                Jalvavel.Interfaces.Feedback.Python.File.PythonRaw.CheckDataBase(connec);
                connections = new ConnectionFlavorBase[] { connec, ConnexionManager.PlmMain };
            }
            else
            {
                // Otherwise only PlmMain takes part, and the raw-record copy step below is skipped
                // because connec stays null.
                connections = new ConnectionFlavorBase[] { ConnexionManager.PlmMain };
            }

            if (_allfiles != null && _allfiles.Length > 0)
            {
                try
                {
                    // GetRawForFiles reads the raw records of the files for this workstation,
                    // given LastPartImported. PythonFile.Read turns them into the parts and raw
                    // records used below, with JobsFolder as its second argument.
                    PythonFile pythonFile = Jalvavel.Interfaces.Feedback.Python.File.PythonFile.Read(
                        Jalvavel.Interfaces.Feedback.Python.File.PythonRaw.GetRawForFiles(_options.WorkstationName, _allfiles, _options.LastPartImported), _options.JobsFolder);

                    if (pythonFile != null)
                    {
                        // The transaction spans every connection in the array and Commit is called
                        // only at the end of the block, so any exception thrown inside skips the
                        // commit.
                        using (DbTransactionManager transa = new DbTransactionManager(connections))
                        {
                            if (pythonFile.Count > 0)
                            {
                                _tableFeedback = new Feedbacks();
                                // Column defaults fill the company and timestamps on every new
                                // row. DATM and DATC all get the moment the table was created, not
                                // the time of each row.
                                _tableFeedback.Feedback.CPY_IDColumn.DefaultValue = Core.Base.CurrentCompany.ID;
                                _tableFeedback.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                                _tableFeedback.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                                for (int i = 0; i < pythonFile.Count; i++)
                                {
                                    PythonPart currentPart = pythonFile[i];
                                    Feedbacks.FeedbackRow rowReadi = _tableFeedback.Feedback.NewFeedbackRow();
                                    rowReadi.rs = currentPart.PartName;
                                    rowReadi.prf = currentPart.ProfileName;
                                    rowReadi.mat = currentPart.MaterialName;
                                    // Dates and times are stored as integers built from their
                                    // formatted text. For example, a time of 09:05:30 formats as
                                    // "090530" with HHmmss and is then converted by ToInt32, while
                                    // yyyyMMdd gives an eight-digit value.
                                    rowReadi.dat = (currentPart.End).ToString("yyyyMMdd").ToInt32();
                                    rowReadi.timd = (currentPart.Start).ToString("HHmmss").ToInt32();
                                    rowReadi.tim = (currentPart.End).ToString("HHmmss").ToInt32();
                                    rowReadi.datd = (currentPart.Start).ToString("yyyyMMdd").ToInt32();
                                    // ProfileCategory is cast to char, so its numeric value
                                    // becomes a one-character code.
                                    rowReadi.cat = ((char)currentPart.ProfileCategory).ToString();
                                    // len is set only when Length has a value; otherwise the
                                    // column keeps its default.
                                    if (currentPart.Length != null)
                                    {
                                        rowReadi.len = currentPart.Length.Value;
                                    }

                                    rowReadi.cnc = string.IsNullOrEmpty(_options.WorkstationName) || string.IsNullOrWhiteSpace(_options.WorkstationName) ? "PYTHON" : _options.WorkstationName;
                                    rowReadi.typ = "INDIRECT";
                                    rowReadi.com = currentPart.ProjectName;
                                    rowReadi.dwg = currentPart.DrawingName;
                                    // rmt1 is the part's duration in seconds; for example, Start
                                    // 10:00:00 and End 10:02:30 give 150.
                                    rowReadi.rmt1 = (currentPart.End - currentPart.Start).TotalSeconds;
                                    rowReadi.FFR_ASS_MM = 0;
                                    rowReadi.FFR_TRT_MM = 0;
                                    rowReadi.FFR_MEF_MM = 0;
                                    _tableFeedback.Feedback.AddFeedbackRow(rowReadi);
                                }
                            }
                            // Holds rows only when pythonFile had parts. An UpdateDB failure is
                            // thrown, logged and swallowed here, so the run still goes on to the
                            // raw-record and options steps.
                            if (_tableFeedback != null)
                            {
                                try
                                {
                                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, string.Format("Import de {0} pieces en base ", _tableFeedback.Feedback.Rows.Count), this.Name, "");
                                    string message = "";
                                    // UpdateDB reports failure through its return value and
                                    // message; any result other than OK is turned into an
                                    // exception so the catch below logs it with the row count.
                                    if (_tableFeedback.UpdateDB(ref message, NormeLin.ConnexionManager.PlmMain, 30) != NormeLin.Plm.Feedback.UpdateError.OK)
                                    {
                                        throw new Exception(message);
                                    }
                                }
                                catch (Exception e)
                                {
                                    ValvoNia.Base.Log.WriteLog(e, string.Format("Import de {0} pieces en base ", _tableFeedback.Feedback.Rows.Count), this.Name);
                                }
                                finally
                                {
                                    if (_tableFeedback != null)
                                    {
                                        _tableFeedback.Dispose();
                                    }
                                }
                                _tableFeedback = null;
                            }
                            // startedIndex marks the last raw record taken as fully consumed. With
                            // an unfinished part it is the record just before the one that part
                            // starts on; otherwise it is the last record. Example: 10 raws and an
                            // unfinished part starting at index 7 give 6, so raws 0 to 6 are
                            // copied and raw 6's TimeStamp becomes LastPartImported. A part
                            // starting at index 0, or no raws at all, leaves it null and nothing
                            // moves.
                            int? startedIndex = null;

                            if (pythonFile.PythonRaws.Length > 0)
                            {
                                if (pythonFile.PartNotFinished != null)
                                {
                                    if (pythonFile.PartNotFinished.StartRawIndex >= 1)
                                    {
                                        startedIndex = pythonFile.PartNotFinished.StartRawIndex - 1;
                                    }
                                }
                                else
                                {
                                    startedIndex = pythonFile.PythonRaws.Length - 1;
                                }
                            }

                            // Raw records are copied only into the custom database; a failed
                            // insert is logged and the loop goes on with the next record.
                            if (startedIndex != null && connec != null)
                            {
                                for (int i = 0; i <= startedIndex; i++)
                                {
                                    try
                                    {
                                        Jalvavel.Interfaces.Feedback.Python.File.PythonRaw.InsertRaw(connec, pythonFile.PythonRaws[i]);
                                    }
                                    catch (Exception e)
                                    {
                                        ValvoNia.Base.Log.WriteLog(e, "", "");
                                    }
                                }
                            }
                            // If the link row's table uses PlmMain, the updated options are
                            // serialized into LNK_OPT and saved at once; otherwise only
                            // SaveAfterRun is set to true. Reading LinkRow here throws when
                            // LinkData is not a Link_Row, and the outer catch then skips Commit.
                            if (startedIndex != null)
                            {
                                _options.LastPartImported = pythonFile.PythonRaws[(int)startedIndex].TimeStamp;
                                if (LinkRow.Table.ConnectionObject == NormeLin.ConnexionManager.PlmMain)
                                {
                                    LinkRow.LNK_OPT = this.SerializeOptions();
                                    LinkRow.Table.FactorySave();
                                    _options.SaveAfterRun = false;
                                }
                                else
                                {
                                    _options.SaveAfterRun = true;
                                }
                            }

                            // Reached only when no exception escaped the steps above; the outer
                            // catch logs any that did.
                            transa.Commit();
                        }
                    }
                }
                catch (Exception e)
                {
                    ValvoNia.Base.Log.WriteLog(e, "", "");
                }
            }
        }

        private void OnDoWork(Object sender, DoWorkEventArgs e)
        {
            // Sets the worker thread's culture first, because the date formatting in ExecImport
            // runs on this thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
            ExecImport();
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raises Completed with LinkRow as sender, which throws if LinkData is not a Link_Row.
            // Exceptions that ExecImport throws outside its own try blocks, such as from
            // CheckDataBase, arrive here in e.Error.
            if (_completed != null)
            {
                _completed(LinkRow, e);
            }
        }

        #endregion [Private Methods]

        #region [ Impĺementation IDataImportProcess ]

        /// <summary>
        /// Retourne les filtres à utiliser dans la fenętre de sélection de Fichier
        /// </summary>
        /// <returns>Liste de filtre</returns>
        public string GetFileFilter()
        {
            // Only .ncif files are offered in the file selection filter.
            return "Cnc files (*.ncif)|*.ncif";
        }

        /// <summary>
        ///  Lance le traitement
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parameters"></param>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // Throws ProtectException before storing any state when the license check fails.
            if (this.CheckLicense() == false)
            {
                throw new ProtectException();
            }

            _param = parameters;
            _allfiles = filePath;
            // Handlers are attached only when the worker is first created, so later runs do not
            // call ExecImport twice.
            if (_work == null)
            {
                _work = new BackgroundWorker();
                _work.DoWork += new DoWorkEventHandler(this.OnDoWork);
                _work.WorkerReportsProgress = true;
                _work.WorkerSupportsCancellation = false;
                _work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
            }

            // Returns at once; ExecImport runs on a thread-pool thread, and Completed is raised
            // when it ends.
            _work.RunWorkerAsync();
        }

        /// <summary>
        /// Affiche la fenętre d'options
        /// </summary>
        /// <returns>Dialoglg résult</returns>
        public DialogResult ShowDialogOptions()
        {
            if (this.CheckLicense() == false)
            {
                throw new ProtectException();
            }

            DialogResult dresult = DialogResult.None;
            // The form is given the current _options instance and the read-only flag; only the
            // dialog result is returned.
            using (FormImportOptionsManager formOption = new FormImportOptionsManager(_options, _readonly))
            {
                formOption.Load();
                dresult = formOption.ShowDialog();
            }

            return dresult;
        }

        /// <summary>
        /// Récupčre les options en cours
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
        {
            if (options != null)
            {
                // Non-null options of any other type are rejected with
                // ArgumentOutOfRangeException; a null argument is ignored and the current options
                // stay.
                Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions precOptions = options as Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions;
                if (precOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _options = precOptions;
                // When Param.UniteDefaut is set, Unit is overridden by Param.Unite whatever the
                // given options held.
                if (Param.UniteDefaut)
                {
                    _options.Unit = Param.Unite;
                }
            }
        }

        /// <summary>
        /// Récupčre les options en cours
        /// </summary>
        /// <returns></returns>
        public Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
        {
            return _options;
        }

        /// <summary>
        /// Sérialise les options en cours
        /// </summary>
        /// <returns>Chaine XML</returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        /// <summary>
        /// Désérialise les option selon la chaine XML
        /// </summary>
        /// <param name="xml">Chaine XML</param>
        public void DeserializeOptions(string xml)
        {
            // A null result from Deserialize, or an object of another type, yields fresh default
            // options instead of null.
            _options = LinkDllLoader.Deserialize(xml, typeof(Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions)) as Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions;
            if (_options == null)
            {
                _options = new Jalvavel.Interfaces.Feedback.Python.Import.ImportOptions();
            }

            if (Param.UniteDefaut)
            {
                _options.Unit = Param.Unite;
            }
        }

        /// <summary>
        ///  Contrôle de la licence
        /// </summary>
        /// <returns>true si licence OK.</returns>
        public bool CheckLicense()
        {
            // _feature may be null here when Manager was not initialized at construction.
            return LinkExtensions.CheckFeedbackDataExportLicense(_feature);
        }

        /// <summary>
        /// fixe le mode ReadOnly
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            _readonly = value;
        }

        #endregion [ Impĺementation IDataImportProcess ]
    }
}
