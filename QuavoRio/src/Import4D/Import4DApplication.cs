/*
 * Runs a Tekla import inside a background worker. InitializeData copies the settings file from the
 * executable folder into the user's roaming profile once, then loads it from there. Run shows the
 * main form manager. ImportDoWork creates a log file, hooks the validate and cancel events and
 * calls Import4D. Import4D saves settings, connects to the Tekla API, resolves and checks the
 * working directory, then runs the import, ending each of its return paths with a log footer that
 * shows elapsed time. ImportDoWork then pumps window messages until the validate event clears the
 * shared run flag, and only then unhooks its handlers and processes the log.
 */
using ValvoNia.Base;
using Jalvavel.Forms;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using ValvoNia.Base.Enums;
using QuavoRio.Application;

namespace QuavoRio.Import4D
{
    internal class Import4DApplication : TeklaApplication
    {
        #region fields

        /// <summary>
        /// Set true by ImportDoWork just before Import4D is called and cleared only by
        /// BgWorkerValidatedAction; the wait loop in ImportDoWork ends only once it is false.
        /// </summary>
        bool run;
        #endregion
        #region properties

        internal Import4DSettings Settings
        {
            // Uses `as`, so this yields null rather than throwing when settings holds some other
            // type.
            get { return this.settings as Import4DSettings; }
        }
        internal string InputFile
        {
            get
            {
                // Returns an empty string both before Run has created the manager and when the
                // manager has no form yet; otherwise it returns the text box contents untrimmed.
                if (main == null) return string.Empty;
                // The direct casts throw InvalidCastException if main or its form is of another
                // type, unlike the `as` in Main below.
                FormImport4D _Form = (FormImport4D)((FormImport4DManager)main).GetForm();
                return _Form == null ? string.Empty : _Form.tbxImportFile.Text;
            }
        }
        internal FormImport4DManager Main
        {
            // Null when main is unset or not a FormImport4DManager.
            get { return this.main as FormImport4DManager; }
        }

        #endregion
        #region constructors
        internal Import4DApplication()
        {
            this.type = ValvoNia.Cad.Tekla.TeklaApplication.Import4D;
            this.name = "Import4D";
            this.useLicence = false;
            this.useOptions = true;
            // run starts false, so no wait loop is pending until an import begins.
            this.run = false;
        }
        #endregion

        #region methods

        protected override void InitializeData()
        {
            // The base initialisation runs first; the settings object assigned next replaces
            // whatever settings held before.
            base.InitializeData();

            this.settings = new Import4DSettings();
            //-- New : transfert settings file from overture folder to roaming profile directory
            string _RoamingProfileSettingsFilePath = Path.Combine(Variables.UserRoamingProfileFolder, "Import4D.settings");
            // The copy happens only when the profile has no settings file yet; once one exists
            // there, the file in the executable folder is never read again, even if it is newer.
            if (!File.Exists(_RoamingProfileSettingsFilePath)) //-- Transfer settings file from overture application folder to roaming profile directory
            {
                string _OvertureSettingsFilePath = Path.Combine( Variables.ExecutableFolder, "Import4D.settings" );

                if (File.Exists( _OvertureSettingsFilePath ))
                {
                    // Copy first, then try to delete: a failed delete (no write access to the
                    // executable folder) is ignored, and the profile copy is used from then on.
                    File.Copy( _OvertureSettingsFilePath, _RoamingProfileSettingsFilePath );
                    try
                    {
                        File.Delete( _OvertureSettingsFilePath );
                    }
                    catch
                    {
                    }
                }
            }
            // Always opens the profile path. If neither file existed, Open is still called on that
            // absent path.
            settings.Open( Path.Combine(Variables.UserRoamingProfileFolder, "Import4D.settings") );
        }
        protected override void Run()
        {
            // A new manager is built on every Run, and Load is called before Show.
            this.main = new FormImport4DManager(this);
            ((FormImport4DManager)this.main).Load();
            ((FormImport4DManager)this.main).Show();
        }
        internal override void Dispose()
        {
            if (this.main != null)
            {
                // Setting main to null after disposing it makes a repeated Dispose skip it, and
                // makes InputFile return empty and Main return null.
                this.main.Dispose();
                this.main = null;
            }
            base.Dispose();
        }
        internal override void OpenOptions()
        {
            // ShowDialog blocks until the options form closes; the manager is disposed right
            // after, so each call builds a fresh one.
            FormImport4DOptionsManager _Form = new FormImport4DOptionsManager(this);
            _Form.Load();
            _Form.ShowDialog();
            _Form.Dispose();
        }
        #endregion
        #region events
        private void ImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Does nothing when there is no worker. The log file is created first because its path
            // is handed to the worker before any message is written.
            if (this.bgWorker != null)
            {
                CreateLogFile();

                bgWorker.LogFilePath = logFilePath;
                // Handlers are hooked before Import4D runs, so a cancel or validate raised during
                // the import is already received.
                bgWorker.CanceledAction += new EventHandler(BgWorkerCanceledAction);
                bgWorker.ValidatedAction += new EventHandler(BgWorkerValidatedAction);
                bgWorker.TradStatusText = false;
                run = true;
                this.Import4D();

                // Import4D has returned by this point on every path, including its error returns.
                // This loop keeps the thread processing window messages so ValidatedAction can be
                // raised and clear run.
                while (run)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                // Removing a freshly created delegate works because delegate equality compares
                // target and method. Without these lines the handlers would accumulate across runs
                // and fire several times.
                bgWorker.CanceledAction -= new EventHandler(BgWorkerCanceledAction);
                bgWorker.ValidatedAction -= new EventHandler(BgWorkerValidatedAction);

                ProcessLogFile();
            }
        }

        private void BgWorkerValidatedAction(object sender, EventArgs e)
        {
            run = false;
        }

        private void BgWorkerCanceledAction(object sender, EventArgs e)
        {
            // Writes the cancel notice to both the worker log and the application log, and marks
            // ts as Cancelled. It leaves run untouched, so ImportDoWork keeps waiting for
            // ValidatedAction.
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.AddLogMessage(Traduction.TradWord("Annulation de l'import sur demande utilisateur"));
            bgWorker.AddLogMessage(string.Empty);
            Log.WriteLog(LogEventType.Error, Traduction.TradWord("Annulation de l'import sur demande utilisateur"), MethodBase.GetCurrentMethod().Name, "");
            ((Import4D)this.ts).Status = ApplicationStatus.Cancelled;
        }

        void Import4D()
        {
            string _Message;
            Exception _Exception;
            
            Log.WriteLog(LogEventType.Info, "Import4d : Running", MethodBase.GetCurrentMethod().Name, "");

            // Settings are saved before the API connection is attempted, so they persist even when
            // the connection fails.
            settings.SaveSettings();
            Log.WriteLog(LogEventType.Info, "Sauvegarde des paramètres du formulaire pour prise en compte lors d'un import auto 4D", MethodBase.GetCurrentMethod().Name, "");

            //-- Lancement du chrono de process
            this.timer = new System.Diagnostics.Stopwatch();

            //-- Initialisation et affichage des messages de statut dans la fenêtre de process de l'import
            bgWorker.AddLogMessage( version + this.name + Traduction.TradWord( "Import") + " - " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() );
            bgWorker.AddLogMessage(string.Empty);

            // Timing starts after the header lines. Every exit path below reads Elapsed for its
            // footer, but only the success path stops the timer.
            this.timer.Start();
            
            bool _Error = false;
            _Exception = null;

            #region verfication dll TAPI
            //-- Initialisation de l'api tekla
            try
            {
                Log.WriteLog(LogEventType.Info, "Initialisation de l'api Tekla", MethodBase.GetCurrentMethod().Name, "");
                this.ts = new Import4D(this);
                this.ts.ConnectToApiManager(this.version);
                // _Error becomes true only when the status is Connected.
                if (this.ts.ConnectionStatus == ValvoNia.Cad.Tekla.TeklaConnectionStatus.Connected) _Error = true;
            }
            catch (Exception _e)
            {
                _Exception = _e; //-- On capture l'erreur et on la traite plus bas
            }
       
            // Aborts unless the status was Connected, ts exists and nothing was thrown. A caught
            // exception produces the detailed message with its type and text; otherwise a generic
            // warning is shown.
            if (!_Error || ts == null || _Exception != null)
            {
                Log.WriteLog(LogEventType.Error, "Interface tekla indisponible", MethodBase.GetCurrentMethod().Name, "");

                if (_Exception == null)
                {
                    _Message = Traduction.TradWord("L'interface avec le logiciel Tekla Structures est indisponible");
                    //-- Affichage d'un message à l'utilsiation
                    MessageBox.Show(_Message,
                                    this.name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    Log.WriteLog(LogEventType.Error, _Message, MethodBase.GetCurrentMethod().Name, "");
                }
                else
                {
                    _Message = Traduction.TradWord("Erreur : impossible d'interfacer le programme avec le logiciel Tekla Structures. Veuillez redémarrer Tekla Structures ou vérifier l'installation logicielle de Import4D.") + Environment.NewLine + Environment.NewLine;
                    _Message += _Exception.GetType().ToString() + " - " + _Exception.Message;
                    //-- Affichage d'un message à l'utilsiation
                    MessageBox.Show(_Message,
                                    this.name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    Log.WriteLog(_Exception, MethodBase.GetCurrentMethod().Name, "", false);
                }

                //-- Finally : Gestion du message d'échec de process
                ((BackgroundWorker)bgWorker).ReportProgress(-1, string.Empty);
                // The failure footer gives the reason, repeats the header line, then gives elapsed
                // time. The same sequence is used by every failure return below.
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Terminé par une fermeture du processus") + " : ");
                bgWorker.AddLogMessage(_Message);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage( version + this.name + Traduction.TradWord( "Import") + " - " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() );
                bgWorker.AddLogMessage(string.Empty);
                // An elapsed time of 1 min 5.25 s gives the components 0, 1, 5 and 250; each is
                // formatted with the same pattern and joined with colons.
                bgWorker.AddLogMessage(Traduction.TradWord("Temps écoulé depuis le début du travail : ") + timer.Elapsed.Hours.ToString("# ##0") + ":" + timer.Elapsed.Minutes.ToString("# ##0") + ":" + timer.Elapsed.Seconds.ToString("# ##0") + ":" + timer.Elapsed.Milliseconds.ToString("# ##0") + "[h:mn:s:ms]");
                bgWorker.AddLogMessage(string.Empty);
                // EndLogMode closes the worker log; each return in this method is preceded by it.
                bgWorker.EndLogMode();

                return;
            }
            #endregion

            //-- On verifie maintenant que la source d'import en projet ou en fichier
            Log.WriteLog(LogEventType.Info, "Vérification que la source d'import en projet ou en fichier", MethodBase.GetCurrentMethod().Name, "");

            //-- On prepare le chemin du workingdirectory
            Log.WriteLog(LogEventType.Info, "Préparation du chemin du répertoire de travail", MethodBase.GetCurrentMethod().Name, "");
            // An empty model path leaves workingDirectory as it was. Otherwise WriteInModelFolder
            // chooses between a 4DManager.exchange subfolder of the model and the configured
            // WritePath.
            string _ModelPath = this.ts.GetModelPath();
            if (!string.IsNullOrEmpty(_ModelPath))
            {
                if( this.Settings.FormSettings.WriteInModelFolder )
                    this.workingDirectory = Path.Combine( _ModelPath, "4DManager.exchange");
                else
                    this.workingDirectory = this.Settings.FormSettings.WritePath;
            }

            // The write-access check applies only to a directory that exists; a missing directory
            // goes on to the import unchecked.
            if (System.IO.Directory.Exists(this.workingDirectory))
            {
                if (!ValvoNia.Base.Directory.HasWriteAccess(this.workingDirectory))
                {
                    _Message = Traduction.TradWord("Pas assez de privilége pour enregistrer le fichier 4DManager.exchange dans le repertoire") + " : " + this.workingDirectory + ".";
                    //-- Affichage d'un message à l'utilsiation
                    MessageBox.Show(_Message,
                                    this.name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    Log.WriteLog(LogEventType.Error, _Message, MethodBase.GetCurrentMethod().Name, "");
                    //-- Finally : Gestion du message d'échec de process
                    ((BackgroundWorker)bgWorker).ReportProgress(-1, string.Empty);
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.AddLogMessage(Traduction.TradWord("Terminé par une fermeture du processus") + " : ");
                    bgWorker.AddLogMessage(_Message);
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.AddLogMessage( version + this.name + Traduction.TradWord( "Import") + " - " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() );
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.AddLogMessage(Traduction.TradWord("Temps écoulé depuis le début du travail : ") + timer.Elapsed.Hours.ToString("# ##0") + ":" + timer.Elapsed.Minutes.ToString("# ##0") + ":" + timer.Elapsed.Seconds.ToString("# ##0") + ":" + timer.Elapsed.Milliseconds.ToString("# ##0") + "[h:mn:s:ms]");
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.EndLogMode();
                    return;
                }
            }

            try
            {
                Log.WriteLog(LogEventType.Info, "Lancement du process d'import", MethodBase.GetCurrentMethod().Name, "");

                // The worker is passed to ts before Import so the import can report through it.
                this.ts.BgwfApplication = bgWorker;

                ((Import4D)this.ts).Import();
            }
            catch (Import4DException _ex)
            {
                // Import4DException is caught ahead of the general handler because C# requires the
                // more specific catch first. Both handlers build the same message, log the
                // exception and write the same footer.
                _Message = Traduction.TradWord("Erreur durant le process d'import") + " : " + Environment.NewLine + Environment.NewLine;
                _Message += _ex.GetType().ToString() + " - " + _ex.Message;
                //-- Affichage d'un message à l'utilsiation
                MessageBox.Show(_Message,
                                this.name,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                //-- On log l'erreur d'import
                Log.WriteLog(_ex, MethodBase.GetCurrentMethod().Name, string.Empty, false);
                //-- Finally : Gestion du message d'échec de process
                ((BackgroundWorker)bgWorker).ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Import interrompu suite à une erreur") + ".");
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Terminé par une fermeture du processus") + " : ");
                bgWorker.AddLogMessage(_Message);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(version + this.name + Traduction.TradWord("Import") + " - " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Temps écoulé depuis le début du travail : ") + timer.Elapsed.Hours.ToString("# ##0") + ":" + timer.Elapsed.Minutes.ToString("# ##0") + ":" + timer.Elapsed.Seconds.ToString("# ##0") + ":" + timer.Elapsed.Milliseconds.ToString("# ##0") + "[h:mn:s:ms]");
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.EndLogMode();
                return;
            }
            catch(Exception _ex)
            {
                _Message = Traduction.TradWord("Erreur durant le process d'import") + " : " + Environment.NewLine + Environment.NewLine;
                _Message += _ex.GetType().ToString() + " - " + _ex.Message;
                //-- Affichage d'un message à l'utilsiation
                MessageBox.Show(_Message,
                                this.name,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                //-- On log l'erreur d'import
                Log.WriteLog(_ex, MethodBase.GetCurrentMethod().Name, string.Empty, false);
                //-- Finally : Gestion du message d'échec de process
                ((BackgroundWorker)bgWorker).ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Import interrompu suite à une erreur") + ".");
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Terminé par une fermeture du processus") + " : ");
                bgWorker.AddLogMessage(_Message);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(version + this.name + Traduction.TradWord("Import") + " - " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord("Temps écoulé depuis le début du travail : ") + timer.Elapsed.Hours.ToString("# ##0") + ":" + timer.Elapsed.Minutes.ToString("# ##0") + ":" + timer.Elapsed.Seconds.ToString("# ##0") + ":" + timer.Elapsed.Milliseconds.ToString("# ##0") + "[h:mn:s:ms]");
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.EndLogMode();
                return;
            }

            // Cancellation changes only which log line is written. Both cases finish with progress
            // 100 and the completed footer.
            if (((BackgroundWorker)bgWorker).CancellationPending)
            {
                Log.WriteLog(LogEventType.Info, "Arrêt du process par l'utilisateur", MethodBase.GetCurrentMethod().Name, "");
            }
            else
            {
                Log.WriteLog(LogEventType.Info, "Arrêt normal du process", MethodBase.GetCurrentMethod().Name, "");
            }

            // Only this success path stops the timer. The failure paths read Elapsed while it is
            // still running, which gives the same value at that moment.
            this.timer.Stop();
            
            ((BackgroundWorker)bgWorker).ReportProgress(100, Traduction.TradWord("Terminé"));
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.AddLogMessage( version + this.name + Traduction.TradWord( "Import") + " - " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() );
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.AddLogMessage(Traduction.TradWord("Temps écoulé depuis le début du travail : ") + timer.Elapsed.Hours.ToString("# ##0") + ":" + timer.Elapsed.Minutes.ToString("# ##0") + ":" + timer.Elapsed.Seconds.ToString("# ##0") + ":" + timer.Elapsed.Milliseconds.ToString("# ##0") + "[h:mn:s:ms]");
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.EndLogMode();
        }
        #endregion
    }
}
