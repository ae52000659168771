/*
 * Launches an external program located at BinPath plus ExeName and tracks that process until it
 * exits, reporting start, exit and errors through events. Run works in one of two modes. A nonzero
 * waitForExitMs polls until the process has exited and then reads its exit code directly. Zero
 * shows a tray icon, pumps Windows Forms messages while polling, and relies on the process Exited
 * event to report the code. Both modes block the caller until the child process has exited. The
 * userClosed flag ties the tray menu's kill action to the exit handler so that Exited is raised
 * only once.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using static Jalvavel.Solrozo.Base.SolrozoConstants;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract class ActcutBaseApplication : MarshalByRefObject, IActcutBaseApplication
    {
        /// <summary>
        /// Stays null unless Param.CodePage is something other than CodePage.Undefined when the
        /// instance is constructed.
        /// </summary>
        protected ValvoNia.Base.Tools.Encoder encoder;

        /// <summary>
        /// Stays at -1 until a successful Run stores the started process id; Close skips its work
        /// unless this is positive.
        /// </summary>
        protected int processId = -1;
        private System.Windows.Forms.NotifyIcon trayIcon;
        /// <summary>
        /// Set by the tray menu before it kills the process, so that OnHostExited does not report a
        /// second exit after MenuItemAction has already reported -1.
        /// </summary>
        private bool userClosed;
        public event Exited Exited;
        public event Started Started;
        public event Error ProcessError;
        public event SolrozoMessage SolrozoMessage;
        private int exitCode;
        private bool actionComplete = true;
        private Process process;

        public ActcutBaseApplication()
        {
            if (Param.CodePage != CodePage.Undefined)
                encoder = new ValvoNia.Base.Tools.ExportEncoder();
        }

        #region Public
        public abstract string ExeName { get; }
        public abstract string Name { get; }
        public abstract ActcutVersion Version { get; }

        /// <summary>
        /// Changes the process-wide working directory, so every relative path resolved afterwards
        /// in this process is affected; pairs with SetCurrentDirectory.
        /// </summary>
        protected void RestoreCurrentDirectory()
        {
            Log.WriteLog(LogEventType.Info, "RestoreCurrentDirectory");
            Environment.CurrentDirectory = Variables.ExecutableFolder;
            Log.WriteLog(LogEventType.Info, "RestoreCurrentDirectory to : " + Environment.CurrentDirectory);
        }

        protected void SetCurrentDirectory()
        {
            Log.WriteLog(LogEventType.Info, "SetCurrentDirectory : " + BinPath);
            Environment.CurrentDirectory = BinPath;
            Log.WriteLog(LogEventType.Info, "SetCurrentDirectory to : " + Environment.CurrentDirectory);
        }

        /// <summary>
        /// Each Raise helper checks for subscribers first, so raising with no handler attached does
        /// nothing.
        /// </summary>
        protected void RaiseProcessExiteddEvent(int exitCode)
        {
            if (Exited != null)
                Exited(exitCode);
        }

        protected void RaiseProcessStartedEvent(int processId)
        {
            if (Started != null)
                Started(processId);
        }

        protected void RaiseProcessErrorEvent(string message)
        {
            if (ProcessError != null)
                ProcessError(message);
        }

        protected void RaiseSolrozoMessageEvent(string message)
        {
            if (SolrozoMessage != null)
                SolrozoMessage(message);
        }

        public string AppPath
        {
            get
            {
                return SolrozoPathHelper.GetAppPath(Version);
            }
        }

        public string BinPath
        {
            get
            {
                return SolrozoPathHelper.GetBinPath(Version, true);
            }
        }

        public int ExitCode
        {
            get
            {
                return exitCode;
            }
            private set
            {
                exitCode = value;
            }
        }

        public bool ActionComplete
        {
            get
            {
                return actionComplete;
            }
            internal set
            {
                actionComplete = value;
            }
        }

        public Process Process
        {
            get
            {
                return process;
            }
            internal set
            {
                process = value;
            }
        }

        public virtual bool CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// Hides the tray icon, stores the code for ExitCode and notifies Exited subscribers; the
        /// tray menu passes -1, the process exit handler passes the real code.
        /// </summary>
        private void OnProcessExited(int code)
        {
            if (trayIcon != null)
                trayIcon.Visible = false;
            Log.WriteLog(LogEventType.Debug, "Application is exited with code : " + code);
            exitCode = code;
            if (Exited != null)
                Exited(code);
        }

        /// <summary>
        /// CloseMainWindow only asks the program to close its main window, and Close then releases
        /// this handle without terminating the program; any exception is logged, not thrown.
        /// </summary>
        public virtual void Close()
        {
            if (processId > 0)
            {
                try
                {
                    Process proc = Process.GetProcesses().ToList().Find(p => p.Id == processId);
                    if (proc != null)
                    {
                        proc.CloseMainWindow();
                        proc.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// Get executable Path
        /// </summary>
        /// <returns>return BinPath + Executable Name</returns>
        public string GetFullPath()
        {
            // With a null ExeName the combination yields BinPath itself.
            return System.IO.Path.Combine(BinPath, ExeName ?? string.Empty);
        }

        /// <summary>
        /// Does nothing, and raises no event, when the executable file does not exist.
        /// </summary>
        public virtual void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false)
        {
            TimeSpan mesuredTimespan;
            if (File.Exists(GetFullPath()))
            {
                Log.WriteLog(LogEventType.Debug, $@"Launch program {GetFullPath()}{(arguments == null ? "" : " " + arguments)}{(waitForExitMs > 0 ? " Wait for exit max " + waitForExitMs.ToString() + " ms" : "")}");
                // Releases the handle from a previous Run before it is replaced.
                if (Process != null)
                    Process.Dispose();
                Process = new Process();
                Process.StartInfo.FileName = GetFullPath();
                // Cleared on every launch so that a tray close from an earlier run cannot suppress
                // this run's exit notification.
                userClosed = false;

                if (!visible)
                {
                    Process.StartInfo.CreateNoWindow = true;
                    Process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                else if (maximize)
                {
                    Process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                }

                Process.StartInfo.Arguments = arguments;
                try
                {
                    // The Exited handler is attached only in tray mode; the timed mode reads
                    // ExitCode itself after polling.
                    Process.EnableRaisingEvents = waitForExitMs == 0;
                    if (Process.EnableRaisingEvents)
                        Process.Exited += new EventHandler(OnHostExited);

                    Process.Start();
                    Log.WriteLog(LogEventType.Debug, "Process started");
                    if (Process != null)
                    {
                        processId = Process.Id;
                        RaiseProcessStartedEvent(processId);
                        if (waitForExitMs != 0)
                        {
                            Log.WriteLog(LogEventType.Debug, String.Format("Waiting For Process Exit ... (def{0}ms)", waitForExitMs));
                            Stopwatch waitWatch = new Stopwatch();
                            waitWatch.Start();
                            // The loop ends only when the process has exited; waitForExitMs
                            // selects this mode and appears in the log but does not stop the loop.
                            while (Process.HasExited == false)
                            {
                                Thread.Sleep(500);
                                mesuredTimespan = waitWatch.Elapsed;
                                // Logs only when the elapsed seconds modulo 10 rounds to 0: at
                                // 10.2s the remainder 0.2 rounds to 0 and a line is written, while
                                // at 15.0s the remainder 5 suppresses it.
                                if (Math.Round(mesuredTimespan.TotalSeconds % 10d) == 0d)
                                    Log.WriteLog(LogEventType.Debug, string.Format("Waiting For Process Exit ... ({0}s)", Math.Round(waitWatch.Elapsed.TotalSeconds)));
                            }
                            Log.WriteLog(LogEventType.Debug, "End Waiting : IsExit=" + (Process.HasExited ? "true " + Process.ExitCode : "false"));
                            ExitCode = Process.ExitCode;
                            Process.Close();
                        }
                        else
                        {
                            ShowIcon();
                            Stopwatch iconWatch = new Stopwatch();
                            iconWatch.Start();
                            while (Process.HasExited == false)
                            {
                                Thread.Sleep(500);
                                // Pumping messages here lets the tray icon's context menu respond
                                // while this thread waits.
                                System.Windows.Forms.Application.DoEvents();
                                mesuredTimespan = iconWatch.Elapsed;
                                // Rounds first, then takes the remainder: at 4.6s and 5.1s the
                                // value rounds to 5 and both log, so a five-second mark usually
                                // produces two lines.
                                if (Math.Round(mesuredTimespan.TotalSeconds) % 5d == 0d)
                                    Log.WriteLog(LogEventType.Debug, string.Format("Waiting For Process Exit ... ({0}s)", Math.Round(iconWatch.Elapsed.TotalSeconds)));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while starting or waiting is logged and reported through
                    // ProcessError instead of being thrown.
                    Log.WriteLog(ex);
                    RaiseProcessErrorEvent(ex.Message);
                }
            }
        }

        /// <summary>
        /// Disposes any earlier icon and its menu before creating a new one, so repeated runs do
        /// not leave stale icons in the tray.
        /// </summary>
        private void ShowIcon()
        {
            if (trayIcon != null)
            {
                if (trayIcon.ContextMenu != null)
                    trayIcon.ContextMenu.Dispose();
                trayIcon.Dispose();
            }
            trayIcon = new System.Windows.Forms.NotifyIcon();

            trayIcon.Visible = true;
            trayIcon.Icon = Properties.Resources.Solrozo;
            trayIcon.Text = "SolrozoTray";
            System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();
            trayIcon.ContextMenu = menu;

            menu.MenuItems.Add(new System.Windows.Forms.MenuItem("close SolrozoTray", MenuItemAction));
        }

        private void MenuItemAction(object o, EventArgs e)
        {
            Log.WriteLog(LogEventType.Debug, @"stop Solrozo");
            // Must be set before Kill, because killing triggers OnHostExited, which checks this
            // flag.
            userClosed = true;
            Process.Kill();
            OnProcessExited(-1);
        }

        private void OnHostExited(object o, EventArgs e)
        {
            Log.WriteLog(LogEventType.Debug, "Application is exited");
            if (!userClosed)
            {
                OnProcessExited((o as Process).ExitCode);
            }
        }

        public virtual void Kill()
        {
            try
            {
                // GetProcessById throws when no process has that id, including the initial -1; the
                // catch logs it instead.
                var proc = Process.GetProcessById(processId);
                if (proc != null)
                {
                    proc.Kill();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        #endregion

        /// <summary>
        /// Data persistend accross several executions is not welcome
        /// </summary>
        /// <returns>Return null to avoid data persistence between process</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoting object alive for as long as the hosting application
            // domain exists.
            return null;
        }

        /// <summary>
        /// The base implementation knows no key paths and returns null for every key.
        /// </summary>
        public virtual string GetKeyPath(SolrozoKeyPathName key)
        {
            return null;
        }
    }
}
