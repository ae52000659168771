/*
 * Provides a base class for a Windows Forms desktop tool whose Start method runs a fixed sequence
 * of steps and stops at the first one that declines or throws. The sequence checks for running
 * applications, runs InitializeData to set shared global settings and load translations, runs
 * CheckArgs to turn command-line switches into version, trace and debug, then runs CheckLicence
 * and Run, and afterwards may launch an exit process. Each step is virtual with a default here, so
 * a derived class supplies Run, any licence check and values such as name. Dispose releases the
 * resources held in the protected fields.
 */
using Controls = ElnoRa;
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using QuavoRio.Files;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QuavoRio.Application
{
    internal abstract class TeklaApplication
    {
        /// <summary>
        /// Set to Unknown by the constructor and not changed anywhere in this class.
        /// </summary>
        protected Core.Cad.Tekla.TeklaApplication type;

        /// <summary>
        /// Used as the caption of the error and help message boxes, so those captions are empty
        /// until a derived class assigns it.
        /// </summary>
        protected string name;
        protected string encryptKey;
        protected bool useLicence;

        protected bool useOptions;
        /// <summary>
        /// Assigned only by a '/v:' switch in CheckArgs; without one it keeps the enum's default
        /// value, because the constructor does not set it.
        /// </summary>
        protected Core.Cad.Tekla.TeklaVersion version;

        protected Settings settings;
        protected Controls.SimpleManagedForm main;
        protected TranslationsFile translations;
        protected Jalvavel.Forms.BackGroundWorkerForm bgWorker;

        /// <summary>
        /// Disposed and cleared by Dispose, but never created in this class.
        /// </summary>
        protected TeklaStructures ts;
        protected string logFilePath;
        protected string workingDirectory;
        /// <summary>
        /// Left null here; Dispose stops it only when something else has created it.
        /// </summary>
        protected Stopwatch timer;

        /// <summary>
        /// Set to true by the '/d' switch in CheckArgs.
        /// </summary>
        protected bool trace;
        /// <summary>
        /// Set to true by the '/t' switch in CheckArgs.
        /// </summary>
        protected bool debug;

        /// <summary>
        /// Called with -1, the Win32 parent-process value, so the process joins the console of the
        /// program that launched it; the caller ignores the returned flag.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
        private static extern bool AttachConsole(int processId);

        internal Core.Cad.Tekla.TeklaApplication Type
        {
            get { return type; }
        }
        internal string Name
        {
            get { return name; }
        }
        internal string EncryptKey
        {
            get { return encryptKey; }
        }
        internal bool UseLicence
        {
            get { return useLicence; }
        }
        internal bool UseOptions
        {
            get { return useOptions; }
        }
        internal Core.Cad.Tekla.TeklaVersion Version
        {
            get { return version; }
        }
        internal Settings Settings
        {
            get { return settings; }
        }
        internal Controls.SimpleManagedForm Main
        {
            get { return main; }
        }
        internal TranslationsFile Translations
        {
            get { return translations; }
        }
        internal Jalvavel.Forms.BackGroundWorkerForm BgWorker
        {
            get { return bgWorker; }
        }
        internal TeklaStructures Ts
        {
            get { return ts; }
        }
        internal string LogFilePath
        {
            get { return logFilePath; }
        }
        internal string WorkingDirectory
        {
            get { return workingDirectory; }
        }
        public bool Trace
        {
            get { return trace; }
            set { trace = value; }
        }
        public bool Debug
        {
            get { return debug; }
            set { debug = value; }
        }
        public Stopwatch Timer
        {
            get { return timer; }
        }

        #region Constructor

        /// <summary>
        /// Puts every field into an empty state; version is the only field not assigned here.
        /// </summary>
        internal TeklaApplication()
        {
            this.type = Core.Cad.Tekla.TeklaApplication.Unknown;

            this.name = string.Empty;
            this.encryptKey = string.Empty;
            this.useLicence = false;

            this.useOptions = false;

            this.ts = null;
            this.settings = null;
            this.workingDirectory = null;

            this.main = null;
            this.translations = null;
            this.bgWorker = null;

            this.timer = null;
            this.logFilePath = null;

            this.trace = false;
            this.debug = false;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Each reference is cleared after it is released, so a second call finds nulls and does
        /// nothing more; main is not touched here.
        /// </summary>
        internal virtual void Dispose()
        {
            if (this.ts != null)
            {
                this.ts.Dispose();
            }
            this.ts = null;
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }
            if (this.bgWorker != null)
            {
                this.bgWorker.Dispose();
            }
            this.bgWorker = null;
            this.settings = null;
            this.translations = null;
        }

        /// <summary>
        /// Each step has its own try block, so a failure shows which step broke, with the exception
        /// type and message, and then ends the sequence. A step that returns false ends it without
        /// a message here, leaving any message to that step.
        /// </summary>
        internal virtual void Start(string[] args)
        {
            // Returns at once when this check reports true, before any setup or argument parsing.
            if (TeklaHelper.CheckRunningApplications())
            {
                return;
            }

            try
            {
                InitializeData();
            }
            catch (Exception e)
            {
                MessageBox.Show("Initialize Data error :\n" + e.GetType().FullName + " :\n" + e.Message + "\nStop !", this.name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                if (!CheckArgs(args))
                {
                    return;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Check Args error :\n" + e.GetType().FullName + " :\n" + e.Message + "\nStop !", this.name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                if (!CheckLicence())
                {
                    return;
                }
            }
            catch (System.Security.SecurityException e)
            {
                MessageBox.Show("Check security error :\n" + e.GetType().FullName + " :\n" + e.Message + "\nStop !", this.name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show("Check License error :\n" + e.GetType().FullName + " :\n" + e.Message + "\nStop !", this.name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Run();
            }
            catch (Exception e)
            {
                MessageBox.Show("Traitement :\n" + e.GetType().FullName + " :\n" + e.Message + "\nStop !", this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reached only when Run returned normally, so the exit process is never launched after
            // a failed step.
            if (RunOnExit.ProcessToRun != null)
            {
                Process.Start(RunOnExit.ProcessToRun);
            }
        }
        /// <summary>
        /// Empty by default, and nothing in this class calls it.
        /// </summary>
        internal virtual void DoAction()
        {
        }
        internal virtual void OpenOptions()
        {
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Order matters here: local settings load first, and sBaseFolder must be set before the
        /// translation file path is built from it.
        /// </summary>
        protected virtual void InitializeData()
        {
            LocalSettingsHelper.LoadFile(null);

            System.Windows.Forms.Application.CurrentCulture = Variables.Culture;
            Variables.PackageName = "SpPL";
            Variables.ModuleName = "SpplCommun";
            Variables.IsConnectedToDatabase = false;
            Variables.HasSupportFile = false;
            Variables.SearchForLocalFiles = false;
            Param.sBaseFolder = Path.Combine(Variables.ExecutableFolder, "Datas");
            Variables.WriteCustomerSnitch = false;
            Variables.UpdateFolder = Variables.UserRoamingProfileFolder;
            Variables.InfoFolder = Variables.UserRoamingProfileFolder;

            // The Tech flag selects the maximum debug level; otherwise debug output is turned off.
            if (Variables.RootParameters.Tech)
            {
                Variables.DebugLevel = DebugLevel.MaxDebug;
            }
            else
            {
                Variables.DebugLevel = DebugLevel.None;
            }

            translations = new TranslationsFile();
            translations.Open(Path.Combine(Param.sBaseFolder, "Formation.xml"));

            // Points at the shared temp directory, the same folder CreateLogFile writes to.
            workingDirectory = Variables.TempDirectory;
        }
        /// <summary>
        /// Accepts at most two switches, each starting with '/'. Valid forms are '/d', '/t' or '/?'
        /// alone, or 'v', 'd', 't' or '?' followed by ':' and an exact TeklaVersion name. The first
        /// invalid switch shows the help and returns false. An empty argument makes arg[0] throw,
        /// and Start reports that as a Check Args error.
        /// </summary>
        protected virtual bool CheckArgs(string[] args)
        {
            if (args.Length > 2)
            {
                ShowArgs();
                return false;
            }
            else if (args.Length > 0)
            {
                foreach (string arg in args)
                {
                    if (arg[0] != '/')
                    {
                        ShowArgs();
                        return false;
                    }

                    // For example, '/v:Name' splits into two parts, while '/t' gives one part and
                    // passes only because it is in the list of bare switches below; '/v' alone is
                    // therefore rejected.
                    string[] p = arg.Split(new char[] { ':' });
                    if (p.Length != 2)
                    {
                        if (p[0] != "/d" && p[0] != "/t" && p[0] != "/?")
                        {
                            ShowArgs();
                            return false;
                        }
                    }

                    // Every slash is removed, not just the leading one, so the rest is compared as
                    // a bare letter.
                    p[0] = p[0].Replace("/", string.Empty);
                    if (p[0] != "v")
                    {
                        if (p[0] != "d")
                        {
                            if (p[0] != "t")
                            {
                                if (p[0] != "?")
                                {
                                    ShowArgs();
                                    return false;
                                }
                            }
                        }
                    }

                    // A value is checked for any switch that has a colon, even though only 'v'
                    // uses it. Enum.IsDefined with a string is case-sensitive, so the ignoreCase
                    // flag in the later Enum.Parse never changes the outcome.
                    if (p.Length == 2 && !Enum.IsDefined(typeof(Core.Cad.Tekla.TeklaVersion), p[1]))
                    {
                        ShowArgs();
                        return false;
                    }

                    if (p[0] == "?")
                    {
                        Variables.LogArgs = true;
                    }

                    if (p[0] == "v")
                    {
                        // For '/v:Name', p[1] is 'Name', which has already been checked as a
                        // defined member, so this parse cannot fail.
                        version = (Core.Cad.Tekla.TeklaVersion)Enum.Parse(typeof(Core.Cad.Tekla.TeklaVersion), p[1], true);
                    }

                    if (p[0] == "d")
                    {
                        trace = true;
                    }
                    if (p[0] == "t")
                    {
                        debug = true;
                    }

                    // Runs once for each accepted switch; after the first call attaches a console,
                    // later calls fail and their result is discarded.
                    AttachConsole(-1);
                }
                // With no arguments the method also succeeds, leaving version, trace and debug
                // unchanged.
                return true;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// The executable name comes from the manifest module, so the help text shows the file name
        /// together with its extension.
        /// </summary>
        protected virtual void ShowArgs()
        {
            string msg = string.Empty;
            string exeName = string.Empty;

            exeName = Assembly.GetExecutingAssembly().ManifestModule.Name;

            msg += "Syntaxe d'appel =>\n";
            msg += "    ";
            msg = msg + exeName + " [/h] [/t] [/d] [/v]\n\n";
            msg += "        /h    Affiche cette aide\n        /t    Mode trace\n        /d    Mode debug\n";
            msg += "        /v    Version\n";

            // Enum.GetNames returns the names ordered by their underlying values, so the listed
            // versions follow the enum's numbering.
            string[] supportedVersion = Enum.GetNames(typeof(Core.Cad.Tekla.TeklaVersion));

            string s = string.Empty;

            for (int i = 0; i < supportedVersion.Length; i++)
            {
                s = supportedVersion[i];
                // TeklaUnknown is left out of the help list because it is not a version a user can select.
                if (s == Enum.GetName(typeof(Core.Cad.Tekla.TeklaVersion), Core.Cad.Tekla.TeklaVersion.TeklaUnknown))
                {
                    continue;
                }
                msg = msg + "        v:" + s + "\n";
            }

            MessageBox.Show(msg, this.name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// The default grants the licence. An override that throws SecurityException gets the
        /// security error heading in Start rather than the general licence heading.
        /// </summary>
        protected virtual bool CheckLicence()
        {
            return true;
        }

        /// <summary>
        /// Empty by default; the actual work of a derived application goes here, and an exception
        /// from it is shown under the Traitement heading.
        /// </summary>
        protected virtual void Run()
        {
        }

        /// <summary>
        /// Names the log after the process in upper case, so a process named tool writes TOOL.log
        /// in the temp directory. An existing log is deleted first, and any failure to delete is
        /// ignored. ProcessLogFile ends the session started here.
        /// </summary>
        protected virtual void CreateLogFile()
        {
            string exeName = Process.GetCurrentProcess().ProcessName.ToUpper();

            logFilePath = Path.Combine(Variables.TempDirectory, exeName + ".log");
            try
            {
                if (File.Exists(logFilePath))
                {
                    File.Delete(logFilePath);
                }
            }
            catch
            {
            }


            Variables.LocalSettings.GlobalOptions.WriteInLogFile = true;
            Variables.LocalSettings.GlobalOptions.MaxLogFileSize = 0;
            Variables.LocalSettings.GlobalOptions.LogLevel = LogLevel.Debug;
            Core.Base.Log.StartSession(LogTarget.File, logFilePath, "SPPlateUltime");
        }
        protected virtual void ProcessLogFile()
        {
            Core.Base.Log.EndSession();
        }

        #endregion

        /// <summary>
        /// The user is asked only in debug mode. Otherwise e.Action keeps the value the caller set.
        /// Yes maps to Added, No to Skip and Cancel to Cancel.
        /// </summary>
        internal void TranslationMissingWord(MissingWordEventArgs e)
        {
            // Closing the YesNoCancel box with its close button also returns Cancel, so that
            // choice maps to Cancel as well.
            if (Variables.IsModeDebug)
            {
                DialogResult Dialogueresult = MessageBox.Show(e.MissingWord, "Missing Word", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (Dialogueresult == DialogResult.Yes)
                {
                    e.Action = Core.Base.MissingWordAction.Added;
                }
                else if (Dialogueresult == DialogResult.No)
                {
                    e.Action = Core.Base.MissingWordAction.Skip;
                }
                else if (Dialogueresult == DialogResult.Cancel)
                {
                    e.Action = Core.Base.MissingWordAction.Cancel;
                }
            }
        }
    }
}
