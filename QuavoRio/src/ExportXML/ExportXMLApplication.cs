/*
 * Runs an XML export of the open model as a background job and reports its progress and result in
 * the worker's log. InitializeData moves an existing settings file into the user's roaming profile
 * if needed, and Run then builds and shows the main window. ExportDoWork creates the log file,
 * hooks the worker's validated, cancelled and disposed events, calls ExportXML, and pumps window
 * messages until the run flag is cleared by the validated handler. ExportXML saves the settings,
 * connects through a new ExportXML instance, picks and checks the output folder, and then exports;
 * each exit path writes an end time and an elapsed time, then ends log mode. The progress and
 * error callbacks share exportXMLmax and exportXMLcurrent, and they do nothing unless a run is
 * active and the export process is still running.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;
using Jalvavel.Forms;
using QuavoRio.Application;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

// ReSharper disable LocalizableElement


namespace QuavoRio.ExportXML
{
    /// <inheritdoc />
    /// <summary>
    /// The application manager Export XML
    /// </summary>
    internal class ExportXMLApplication
        : Application.TeklaApplication
    {
        #region Fields
        /// <summary>
        /// Signals that the application is in progress
        /// </summary>
        private bool run;

        /// <summary>
        /// Export progression maximum value
        /// </summary>
        private int exportXMLmax;

        /// <summary>
        /// Export progression current value
        /// </summary>
        private int exportXMLcurrent;
        #endregion

        #region Constructors
        /// <inheritdoc />
        /// <summary>
        /// Default constructor
        /// </summary>
        internal ExportXMLApplication()
        {
            // These inherited fields are filled in here: the application type, its display name
            // from av.ti, no licence, and an options window.
            type = ValvoNia.Cad.Tekla.TeklaApplication.ExportXML;

            name = av.ti(7610);
            useLicence = false;
            useOptions = true;

            // The run flag starts false, so the progress and error callbacks ignore every call
            // until ExportDoWork sets it.
            run = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Return the settings
        /// </summary>
        internal ExportXMLSettings Settings => (ExportXMLSettings) settings;

        /// <summary>
        /// Return the main window
        /// </summary>
        internal FormExportXMLManager Main => (FormExportXMLManager) main;
        #endregion

        #region Main Methods
        /// <inheritdoc />
        /// <summary>
        /// Initialize the settings
        /// </summary>
        protected override void InitializeData()
        {
            // Base initialization runs first. The settings field is then replaced with an
            // ExportXMLSettings instance, so the Settings property's cast succeeds.
            base.InitializeData();

            settings = new ExportXMLSettings();
            // The file in the roaming profile is the one opened at the end. The branches below
            // only try to fill it in when it does not exist yet.
            var settingsFile = Path.Combine(Variables.UserRoamingProfileFolder, av.ti(7654));
            if (!File.Exists(settingsFile))
            {
                // First fallback: a copy next to the executable is moved into the profile. The
                // copy happens before the delete, so a failed delete still leaves the profile copy
                // in place. The delete error is then ignored.
                var infoFilePath = Path.Combine(Variables.ExecutableFolder, av.ti(7654));
                if (File.Exists(infoFilePath))
                {
                    File.Copy(infoFilePath, settingsFile);
                    try
                    {
                        File.Delete(infoFilePath);
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch
                    {
                    }
                }
                else
                {
                    // Second fallback: neither location has the current file, so an older-format
                    // file in the profile is read through LoadFromOldSettings.
                    var settings1File = Path.Combine(Variables.UserRoamingProfileFolder, av.ti(6663));
                    if (File.Exists(settings1File))
                        ((ExportXMLSettings) settings).LoadFromOldSettings();
                    else
                    {
                        // If the older file exists only next to the executable, it is moved into
                        // the profile first and then loaded the same way. When none of these files
                        // exists, nothing is moved or loaded.
                        var settingsOldFilePath = Path.Combine(Variables.ExecutableFolder, av.ti(6663));
                        if (File.Exists(settingsOldFilePath))
                        {
                            File.Copy(settingsOldFilePath, settings1File);
                            try
                            {
                                File.Delete(settingsOldFilePath);
                            }
                            // ReSharper disable once EmptyGeneralCatchClause
                            catch
                            {
                            }
                            ((ExportXMLSettings) settings).LoadFromOldSettings();
                        }
                    }
                }
            }

            // Open is always called on the same profile path as settingsFile, whether the file was
            // found, moved or never present.
            settings.Open(Path.Combine(Variables.UserRoamingProfileFolder, av.ti(7654)));
        }

        /// <inheritdoc />
        /// <summary>
        /// Run
        /// </summary>
        protected override void Run()
        {
            // The window is created with this application, loaded, and then shown without
            // blocking. The main field keeps it so that Dispose can release it.
            main = new FormExportXMLManager(this);
            ((FormExportXMLManager)main).Load();
            ((FormExportXMLManager)main).Show();
        }

        /// <inheritdoc />
        /// <summary>
        /// Dispose
        /// </summary>
        internal override void Dispose()
        {
            // The window is released before base disposal. Clearing the field makes a second
            // Dispose call skip this step.
            if (main != null)
            {
                main.Dispose();
                main = null;
            }

            base.Dispose();
        }
        #endregion

        #region Other Methods
        /// <inheritdoc />
        /// <summary>
        /// Open the specific options window
        /// </summary>
        internal override void OpenOptions()
        {
            // The options window is modal. A form shown with ShowDialog is not disposed when it
            // closes, so it is disposed here after the dialog returns.
            var frm = new FormExportXMLOptionsManager(this);
            frm.Load();
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        #region Export Methods
        /// <summary>
        /// Export model do work
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportDoWork(object sender, DoWorkEventArgs e)
        {
            // Without a worker there is no log to write to, so nothing runs, not even log file
            // creation.
            if (bgWorker == null)
                return;

            // CreateLogFile runs before logFilePath is read, so the worker receives the path of
            // the file that was just created.
            CreateLogFile();

            // The run flag is set before the handlers are attached and before ExportXML runs, so
            // the callbacks made during the export are not ignored.
            run = true;
            bgWorker.ValidatedAction += BgWorkerValidatedAction;
            bgWorker.CanceledAction += BgWorkerCanceledAction;
            bgWorker.Disposed += BgWorkerDisposed;
            bgWorker.LogFilePath = logFilePath;
            bgWorker.TradStatusText = false;

            ExportXML();

            // ExportXML returns when its steps finish. This loop then keeps the window responsive
            // until BgWorkerValidatedAction clears run. Only after that are the handlers detached
            // and the log processed.
            while (run)
                System.Windows.Forms.Application.DoEvents();
            // Detaching the handlers keeps a later run on the same worker from receiving each
            // event twice.
            bgWorker.Disposed -= BgWorkerDisposed;
            bgWorker.ValidatedAction -= BgWorkerValidatedAction;
            bgWorker.CanceledAction -= BgWorkerCanceledAction;

            // The log file is processed last, once the wait loop has ended and nothing more is
            // added.
            ProcessLogFile();
        }

        /// <summary>
        /// Action call when export is validated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgWorkerValidatedAction(object sender, EventArgs e)
        {
            // This is the only place run is cleared. Clearing it ends the wait loop in
            // ExportDoWork and makes the callbacks and the disposed handler stop acting.
            run = false;
        }

        /// <summary>
        /// Action call when export is cancelled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgWorkerCanceledAction(object sender, EventArgs e)
        {
            // The cancellation notice is written between blank lines in the worker log and also in
            // the application log. The export instance's status is then set to Cancelled.
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.AddLogMessage(av.ti(6762) + Traduction.TradWord(av.ti(6790)) + av.ti(6805));
            bgWorker.AddLogMessage(string.Empty);
            Log.WriteLog(LogEventType.Info, av.ti(6762) + Traduction.TradWord(av.ti(6790)) + av.ti(6805),
                av.ti(6800), "");
            ((ExportXML) ts).Status = ApplicationStatus.Cancelled;
        }

        /// <summary>
        /// Action call when BackgroundWorker thread is disposed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgWorkerDisposed(object sender, EventArgs e)
        {
            // If the worker is disposed while a run is still active, an export process that has
            // not exited is killed. After a validated finish, run is false and the process is left
            // alone.
            if (ts != null && run)
            {
                if (((ExportXML)ts).Process != null)
                    if (!((ExportXML)ts).Process.HasExited)
                        ((ExportXML)ts).Process.Kill();
            }
        }

        /// <summary>
        /// Export XML
        /// </summary>
        private void ExportXML()
        {
            // Settings are saved in both the current and the older format before connecting, so
            // the export and the older file both reflect the current choices.
            Log.WriteLog(LogEventType.Info, av.ti(6900), av.ti(6912), "");

            Settings.SaveSettings();
            Settings.SaveToOldSettings();

            Log.WriteLog(LogEventType.Info, av.ti(6941), av.ti(6912), "");
            // The stopwatch is created here, and each exit path below prints its elapsed time. It
            // is stopped only on the path that reaches the end of the method.
            timer = new System.Diagnostics.Stopwatch();
            bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(6953)) + av.ti(6968) +
                                   DateTime.Now.ToShortDateString() + av.ti(6976) + DateTime.Now.ToLongTimeString());
            bgWorker.AddLogMessage(string.Empty);
            timer.Start();
            // apiManagerConnect and ex together choose the failure branch below: a failed
            // connection without an exception gives a warning, and an exception gives an error
            // with its type and message.
            var apiManagerConnect = false;
            Exception ex = null;
            try
            {
                Log.WriteLog(LogEventType.Info, av.ti(6990), av.ti(6912), "");
                ts = new ExportXML(this);

                // A status of Connected is the only thing that counts as success. A call that
                // returns normally with any other status still fails.
                ts.ConnectToApiManager(version);
                if (ts.ConnectionStatus == TeklaConnectionStatus.Connected)
                    apiManagerConnect = true;
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception, av.ti(7019) + version,
                    av.ti(6912), false);
                ex = exception;
            }

            // Example: if ConnectToApiManager returns but the status is not Connected, ex stays
            // null and the warning branch runs. If the constructor throws, ex is set and the error
            // branch runs.
            if (!apiManagerConnect || ts == null || ex != null)
            {
                Log.WriteLog(LogEventType.Error, av.ti(7070), av.ti(6912), "");

                // Warning path: a message box, an application log entry and a worker log block,
                // then log mode ends and the method returns without exporting.
                if (ex == null)
                {
                    var msg = Traduction.TradWord(av.ti(7084));
                    MessageBox.Show(msg, name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Log.WriteLog(LogEventType.Info, msg, av.ti(6912), "");

                    bgWorker.ReportProgress(-1, string.Empty);
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.AddLogMessage(Traduction.TradWord(av.ti(7109)) + av.ti(7158));
                    bgWorker.AddLogMessage(msg);
                    bgWorker.AddLogMessage(string.Empty);

                    // This closing block is repeated on every exit path: blank lines, the end date
                    // and time, then the elapsed time, with EndLogMode called last.
                    bgWorker.AddLogMessage(string.Empty);
                    bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                           DateTime.Now.ToShortDateString() + av.ti(6976) +
                                           DateTime.Now.ToLongTimeString());
                    bgWorker.AddLogMessage(string.Empty);
                    // Elapsed time is built from the TimeSpan components, not its totals. Example:
                    // 1:02:03.045 gives Hours 1, Minutes 2, Seconds 3 and Milliseconds 45, each
                    // formatted on its own. Hours only runs from 0 to 23.
                    bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                           timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                           timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                           timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                           timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
                    bgWorker.AddLogMessage(string.Empty);

                    bgWorker.EndLogMode();

                    return;
                }

                // Error path: the message is translated text, a blank line, then the exception
                // type and its message. It is shown, logged with the exception, and written to the
                // worker log.
                var exceptionMsg = Traduction.TradWord(av.ti(6291));
                exceptionMsg += Environment.NewLine + Environment.NewLine;
                exceptionMsg += ex.GetType() + av.ti(6170) + ex.Message;
                MessageBox.Show(exceptionMsg, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.WriteLog(ex, av.ti(6912), "", false);

                bgWorker.ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord(av.ti(6313)) + av.ti(7158));
                bgWorker.AddLogMessage(exceptionMsg);
                bgWorker.AddLogMessage(string.Empty);

                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                       DateTime.Now.ToShortDateString() + av.ti(6976) +
                                       DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                       timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                       timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                       timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                       timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
                bgWorker.AddLogMessage(string.Empty);

                bgWorker.EndLogMode();

                return;
            }

            // Get the export path
            Log.WriteLog(LogEventType.Info, av.ti(6383), av.ti(6912), "");
            Log.WriteLog(LogEventType.Info, av.ti(6403), av.ti(6912), "");
            // The output folder is a subfolder of the model folder when ExportInModelFolder is
            // set, and ExportPath from the settings otherwise. An empty model path stops the
            // export before any folder is chosen.
            var dir = ts.GetModelPath();
            if (!string.IsNullOrEmpty(dir))
            {
                if (Settings.FormSettings.ExportInModelFolder)
                    workingDirectory = Path.Combine(dir, av.ti(6436));
                else
                    workingDirectory = Settings.FormSettings.ExportPath;
            }
            else
            {
                var errMsg = Traduction.TradWord(av.ti(6451));
                MessageBox.Show(errMsg, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.WriteLog(LogEventType.Error, errMsg, av.ti(6912), "");

                bgWorker.ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord(av.ti(7109)) + av.ti(7158));
                bgWorker.AddLogMessage(errMsg);
                bgWorker.AddLogMessage(string.Empty);

                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                       DateTime.Now.ToShortDateString() + av.ti(6976) +
                                       DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                       timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                       timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                       timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                       timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.EndLogMode();

                return;
            }
            // Write access is checked only for a folder that already exists. A folder that does
            // not exist passes this check.
            if (System.IO.Directory.Exists(workingDirectory) && !ValvoNia.Base.Directory.HasWriteAccess(workingDirectory))
            {
                var errMsg = Traduction.TradWord(av.ti(6552)) + av.ti(6584) + workingDirectory + av.ti(6605);
                MessageBox.Show(errMsg, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.WriteLog(LogEventType.Error, errMsg, av.ti(6912), "");

                bgWorker.ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord(av.ti(7109)) + av.ti(7158));
                bgWorker.AddLogMessage(errMsg);
                bgWorker.AddLogMessage(string.Empty);

                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                       DateTime.Now.ToShortDateString() + av.ti(6976) +
                                       DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                       timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                       timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                       timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                       timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.EndLogMode();

                return;
            }

            // Export in XML format
            try
            {
                Log.WriteLog(LogEventType.Info, av.ti(26128), av.ti(6912), "");
                // The worker is handed to the export instance before Export runs, so the export
                // can report through the same worker.
                ts.BgwfApplication = bgWorker;
                ((ExportXML)ts).Export();
            }
            catch (ExportXMLException eXE)
            {
                // ExportXMLException is caught first so it gets its own translated header. Any
                // other exception falls to the next catch with a different header, and both write
                // the same log block.
                var ex1 = Traduction.TradWord(av.ti(26164));
                ex1 += Environment.NewLine + Environment.NewLine;
                ex1 += eXE.GetType() + av.ti(6170) + eXE.Message;
                MessageBox.Show(ex1, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.WriteLog(eXE, av.ti(6912), "", false);

                bgWorker.ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(av.ti(26221) + Traduction.TradWord(av.ti(26219)) + av.ti(6605));
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord(av.ti(6313)) + av.ti(7158));
                bgWorker.AddLogMessage(ex1);
                bgWorker.AddLogMessage(string.Empty);

                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                       DateTime.Now.ToShortDateString() + av.ti(6976) +
                                       DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                       timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                       timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                       timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                       timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.EndLogMode();

                return;
            }
            catch (Exception eFE)
            {
                // Any other exception from Export ends the run here, with the same closing block
                // and return as above.
                var ex1 = Traduction.TradWord(av.ti(26364));
                ex1 += Environment.NewLine + Environment.NewLine;
                ex1 += eFE.GetType() + av.ti(6170) + eFE.Message;
                MessageBox.Show(ex1, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.WriteLog(eFE, av.ti(6912), "", false);

                bgWorker.ReportProgress(-1, string.Empty);
                bgWorker.AddLogMessage(av.ti(26221) + Traduction.TradWord(av.ti(26219)) + av.ti(6605));
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(Traduction.TradWord(av.ti(6313)) + av.ti(7158));
                bgWorker.AddLogMessage(ex1);
                bgWorker.AddLogMessage(string.Empty);

                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                       DateTime.Now.ToShortDateString() + av.ti(6976) +
                                       DateTime.Now.ToLongTimeString());
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                       timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                       timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                       timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                       timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
                bgWorker.AddLogMessage(string.Empty);
                bgWorker.EndLogMode();

                return;
            }

            // This path is also reached after a cancellation. Only the application log entry
            // differs, based on CancellationPending.
            if (!bgWorker.CancellationPending)
                Log.WriteLog(LogEventType.Info, av.ti(26436), av.ti(6912), "");
            else
                Log.WriteLog(LogEventType.Info, av.ti(26459), av.ti(6912), "");

            // The stopwatch is stopped only on this path, so the elapsed time printed below is
            // final.
            timer.Stop();

            // Progress is forced to 100 with a translated final text, whatever the last reported
            // step was.
            bgWorker.ReportProgress(100, Traduction.TradWord(av.ti(26482)));
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.AddLogMessage(av.ti(6958) + Traduction.TradWord(av.ti(7154)) + av.ti(6968) +
                                   DateTime.Now.ToShortDateString() + av.ti(6976) + DateTime.Now.ToLongTimeString());
            bgWorker.AddLogMessage(string.Empty);
            bgWorker.AddLogMessage(av.ti(6147) + Traduction.TradWord(av.ti(6157)) + av.ti(6170) +
                                   timer.Elapsed.Hours.ToString(av.ti(6182)) + av.ti(6188) +
                                   timer.Elapsed.Minutes.ToString(av.ti(6182)) + av.ti(6194) +
                                   timer.Elapsed.Seconds.ToString(av.ti(6182)) + av.ti(6230) +
                                   timer.Elapsed.Milliseconds.ToString(av.ti(6257)) + av.ti(6294));
            bgWorker.AddLogMessage(string.Empty);

            bgWorker.EndLogMode();
        }

        /// <summary>
        /// Converts the shared counters into a percentage and sends it with the message. Example:
        /// max 40 and current 10 give 10/40*100 = 25.
        /// </summary>
        internal void ExportXMLReportProgressionMessage(string message)
        {
            int progress = 0;

            // Calls are ignored with no worker, no active run, no export instance, no process, an
            // exited process or an empty message.
            if (bgWorker == null || !run || ts == null || ((ExportXML) ts).Process == null || ((ExportXML) ts).Process.HasExited || string.IsNullOrEmpty(message))
                return;

            // When max is 0 or the current value is above max, 100 is reported and the message is
            // dropped. A max of 0 also avoids dividing by zero.
            if (exportXMLmax > 0 && exportXMLcurrent <= exportXMLmax)
            {
                progress = (int) Math.Round((double)exportXMLcurrent / exportXMLmax * 100);
                bgWorker.ReportProgress(progress, message);
            }
            else
                bgWorker.ReportProgress(100);
    }

        internal void ExportXMLReportErrorMessage(string errorMessage)
        {
            // The same guard as the progress callbacks, applied to an empty error message.
            if (bgWorker == null || !run || ts == null || ((ExportXML)ts).Process == null || ((ExportXML)ts).Process.HasExited || string.IsNullOrEmpty(errorMessage)) 
                return;

            // Two fixed substrings are removed before the text is added to the worker log.
            errorMessage = errorMessage.Replace(av.ti(25561), "");
            errorMessage = errorMessage.Replace(av.ti(24576), "");
            bgWorker.AddLogMessage(errorMessage);
        }

        internal void ExportXMLInitializeProgressbar(int max)
        {
            // This guard has no message check. A call made outside an active run leaves the stored
            // maximum unchanged.
            if (bgWorker == null || !run || ts == null || ((ExportXML)ts).Process == null || ((ExportXML)ts).Process.HasExited)
                return;

            // The maximum is set here and exportXMLcurrent restarts at zero until the next
            // step arrives.
            exportXMLmax = max;
            exportXMLcurrent = 0;
            // Reporting 0 resets the worker's bar to match the counter.
            bgWorker.ReportProgress(0);
        }

        /// <summary>
        /// Takes the absolute step value, not an increment, and turns it into a percentage of the
        /// stored maximum.
        /// </summary>
        internal void ExportXMLPerformStepProgressbar(int progression)
        {
            int progress = 0;

            if (bgWorker == null || !run || ts == null || ((ExportXML)ts).Process == null || ((ExportXML)ts).Process.HasExited)
                return;

            // The value is stored even when it is over the maximum. Later progress messages then
            // also report 100 until a new maximum is set.
            exportXMLcurrent = progression;
            if (exportXMLcurrent <= exportXMLmax && exportXMLmax > 0)
            {
                // Example: max 200 and progression 50 give 25. Progression 250, or any value while
                // max is 0, gives 100.
                progress = (int) Math.Round((double)exportXMLcurrent / exportXMLmax * 100);
                bgWorker.ReportProgress(progress);
            }
            else
                bgWorker.ReportProgress(100);
        }
        #endregion
    }
}
