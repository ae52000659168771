using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Caching;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    /// <summary>
    /// The process-wide state of a program: its name and folders, the language and its
    /// translation dictionary, the local settings and the logging choices.
    /// </summary>
    public static partial class Variables
    {
        // Alarm colour statuses that NormeLin.Plm's consolidated alarm read (another version) passes; nothing shows their values.
        public static int DemandeMaintenancePreventiveCslStatut => throw new NotSupportedException("Variables.DemandeMaintenancePreventiveCslStatut: its body did not come with the commit");
        public static int PauseCslStatut => throw new NotSupportedException("Variables.PauseCslStatut: its body did not come with the commit");
        public static int ReprisePauseCslStatut => throw new NotSupportedException("Variables.ReprisePauseCslStatut: its body did not come with the commit");

        // The name of the first column of the table-valued parameter that NormeLin's (119) TableAndColumnCollection
        // passes (its table name; SQL Server matches such columns by position).
        public static string ComPropItemValTable = "TableName";

        // Set for the whole run of the handling export (Jalvavel.Interfaces.WA.Handling's PathTransform) and cleared after;
        // the production tree helpers and NormeLin.Plm's production read it to take the handling branch.
        public static bool NewProductionTreeHelperForHandling { get; set; }

        /// <summary>
        /// Capacity of the buffers handed to native calls that write text back.
        /// </summary>
        public const int StringBuilderSize = 1024;

        private const string CompanyFolderName = "PriroBex";

        public const string slash = "/";

        public const string backslash = "\\";

        private static string appName;

        /// <summary>
        /// The settings read from the local settings file (LocalSettingsHelper.LoadFile).
        /// </summary>
        public static LocalSettings LocalSettings { get; set; }

        /// <summary>
        /// The translations of the current language, keyed by upper-cased key word; null until a
        /// dictionary is loaded, and Traduction then hands keys back untranslated.
        /// </summary>
        public static Dictionary<string, string> DicoTrad { get; set; }

        private static Langue langue;

        /// <summary>
        /// Raised when Langue takes another value.
        /// </summary>
        public static event EventHandler LangueChanged;

        /// <summary>
        /// The translations of the table columns, keyed by upper-cased "TABLE.COLUMN"; null until
        /// loaded.
        /// </summary>
        public static Dictionary<string, List<string>> DicoTblCol { get; set; }

        /// <summary>
        /// The per-company tables, as the database lists them (filled only where there is more
        /// than one company).
        /// </summary>
        public static List<string> BradavanTblCpy { get; } = new List<string>();

        public static Langue Langue
        {
            get => langue;
            set
            {
                if (langue == value) return;
                langue = value;
                LangueChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The culture of the current language.
        /// </summary>
        public static CultureInfo Culture => Traduction.GetCultureFromLangEnum(Langue);

        /// <summary>
        /// The culture of the operating system (Jalvavel.Solrozo.Base reads the dates that the nesting application writes under it).
        /// </summary>
        public static CultureInfo CurrentOSCulture => CultureInfo.InstalledUICulture;

        /// <summary>
        /// Folder of the plant database that holds the nesting application's .met files (chosen: the name itself).
        /// </summary>
        public const string MetFolderName = "MetFolderName";

        /// <summary>
        /// Set when the command line asks for the detailed (trace) log.
        /// </summary>
        public static bool LogArgs { get; set; }

        public static LogTarget LogTargets { get; private set; }

        public static string LogFilePath { get; private set; }

        private static bool isModeDebug;

        private static bool isModeDebugTech;

        /// <summary>
        /// Raised when IsModeDebug or IsModeDebugTech takes another value.
        /// </summary>
        public static event EventHandler ModeDebugChanged;

        public static bool IsModeDebug
        {
            get => isModeDebug;
            set
            {
                if (isModeDebug == value) return;
                isModeDebug = value;
                ModeDebugChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static bool IsModeDebugTech
        {
            get => isModeDebugTech;
            set
            {
                if (isModeDebugTech == value) return;
                isModeDebugTech = value;
                ModeDebugChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static DebugLevel DebugLevel { get; set; }

        public static ExecutionMode ExecutionMode { get; set; }

        private static RootParameters rootParameters;

        /// <summary>
        /// The connection settings (RootParameters.Read), read on first use and kept until
        /// ClearRootParameters.
        /// </summary>
        public static RootParameters RootParameters => rootParameters ?? (rootParameters = RootParameters.Read());

        /// <summary>
        /// Forgets the settings read, so that the next use reads them again.
        /// </summary>
        public static void ClearRootParameters()
        {
            rootParameters = null;
        }

        /// <summary>
        /// The name of the running module (the licence module it takes).
        /// </summary>
        public static string ModuleName { get; set; }

        /// <summary>
        /// The module name shown to the user.
        /// </summary>
        public static string DisplayModuleName { get; set; }

        /// <summary>
        /// The version of the installed package (PackageVersion.GetVersion).
        /// </summary>
        public static Version VersionApplication { get; set; }

        public static bool IsBeta { get; set; }

        public static int BetaVersion { get; set; }

        public static string PublicPackageVersionName { get; set; }

        /// <summary>
        /// The arguments the program was started with, upper-cased.
        /// </summary>
        public static List<string> MainArgs { get; set; }

        /// <summary>
        /// The licence key server the program uses.
        /// </summary>
        public static string ServerKey { get; set; }

        /// <summary>
        /// The customer name and serial number of the licence in use.
        /// </summary>
        public static string ProtectUserName { get; set; }

        public static string ProtectSerialNumber { get; set; }

        /// <summary>
        /// True when the licence in use is the fixed support one.
        /// </summary>
        public static bool ProtectUserNameIsSelbeRel()
        {
            return ValvoNia.Single.Tools.IsUserSelbeRel(ProtectUserName);
        }

        /// <summary>
        /// The name of the database connected to.
        /// </summary>
        public static string DatabaseName { get; set; }

        /// <summary>
        /// The version of the database (the base version parameter).
        /// </summary>
        public static int DbVersionBase { get; set; }

        /// <summary>
        /// The version of the SQL server, as the connection gives it ("14.00.1000").
        /// </summary>
        public static string SQLVersion { get; set; }

        /// <summary>
        /// Set when the connection in use is a local (Firebird) one.
        /// </summary>
        public static bool IsLocalCn { get; set; }

        public static int TimeSelectDB { get; set; }

        /// <summary>
        /// What a program without a database (a viewer, a plug-in) turns off.
        /// </summary>
        public static bool IsConnectedToDatabase { get; set; } = true;

        public static bool HasSupportFile { get; set; } = true;

        public static bool SearchForLocalFiles { get; set; }

        public static bool WriteCustomerSnitch { get; set; } = true;

        public static bool AutoRestartWin32Process { get; set; } = true;

        public static bool IsMessagerieEnabled { get; set; }

        public static bool CanEditFeedbackLastId { get; set; }

        /// <summary>
        /// The management address of the message queue bindings last asked for.
        /// </summary>
        public static string MessagerieBindingListURL { get; set; }

        /// <summary>
        /// The root name of the message queue configuration of the program.
        /// </summary>
        public static string RabbitMQRootConfigName { get; set; }

        /// <summary>
        /// The name of the screen in front.
        /// </summary>
        public static string sNameFormActive { get; set; }

        /// <summary>
        /// The machine ini files of the workstation being exported, handed to the macro tools.
        /// </summary>
        public static string RobotIniFileBuffer { get; set; }

        public static string StozzaIniFileBuffer { get; set; }

        public static string MillIniFileBuffer { get; set; }

        /// <summary>
        /// The tokens of the back-end logins, kept for the process.
        /// </summary>
        public static ObjectCache BackendCache { get; } = MemoryCache.Default;

        /// <summary>
        /// The folder of temporary files.
        /// </summary>
        public static string TempDirectory => Path.GetTempPath();

        /// <summary>
        /// The name of the temporary CAM file an import writes in TempDirectory (and the name given
        /// to the CAM pieces read from an import).
        /// </summary>
        public static string TempImportCamFileName => "ImportCam.cam";

        /// <summary>
        /// The names of the CAM file and of the grouped CAM file an export (NormeLin.Plm's CamBuilder) writes in TempDirectory;
        /// CamBuilder names them SaveFileName and SaveGroupedFileName.
        /// </summary>
        public static string TempExportCamFileName => "EXPORT0.CAM";

        public static string TempExportCamFileNameGrouped => "EXPORT_GROUPED0.CAM";

        public static string PackageName { get; set; }

        /// <summary>
        /// The page in the base folder that a WebGL export fills with the model (ValvoNia.UI.Cad); the name is chosen.
        /// </summary>
        public static string TemplateWebGLFile { get; set; } = "WebGLTemplate.html";

        /// <summary>
        /// Licence key servers the feedback and background-task services start with; blank means the local licence server.
        /// </summary>
        public static string LocalFeedbackServerKey { get; set; } = string.Empty;

        public static string BackgroundTasksServerKey { get; set; } = string.Empty;

        /// <summary>
        /// The program's name: the entry assembly's file name unless set.
        /// </summary>
        public static string AppName
        {
            get => appName ?? Path.GetFileNameWithoutExtension(GetEntryAssembly().Location);
            set => appName = value;
        }

        /// <summary>
        /// The assembly the process started from; where there is none (a host that is not a .NET
        /// program), this assembly.
        /// </summary>
        public static Assembly GetEntryAssembly()
        {
            return entryAssembly ?? Assembly.GetEntryAssembly() ?? typeof(Variables).Assembly;
        }

        private static Assembly entryAssembly;

        /// <summary>
        /// Names the program's assembly where the process was started by another (a process domain).
        /// </summary>
        public static void SetEntryAssembly(Assembly assembly)
        {
            entryAssembly = assembly;
        }

        /// <summary>
        /// The program's file.
        /// </summary>
        public static string ExecutingPath => GetEntryAssembly().Location;

        public static string ApplicationPath => ExecutableFolder;

        /// <summary>
        /// True on Windows Vista (NT 6.0).
        /// </summary>
        public static bool IsWindowsVista()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 0;
        }

        public static string ExecutableFolder => Path.GetDirectoryName(GetEntryAssembly().Location);

        /// <summary>
        /// The folder of the interface libraries, below the program's folder.
        /// </summary>
        public static string InterfaceFolder => Path.Combine(ExecutableFolder, "interface");

        /// <summary>
        /// The folder of the machine libraries, below the program's folder.
        /// </summary>
        public static string MachineFolder => Path.Combine(ExecutableFolder, "machine");

        /// <summary>
        /// The ini file beside the program.
        /// </summary>
        public static string LocalIniFile => Path.Combine(ExecutableFolder, AppName + ".ini");

        /// <summary>
        /// The help file beside the program, that HelpFileManager opens (its name is chosen here).
        /// </summary>
        public static string HelpFilePath => Path.Combine(ExecutableFolder, AppName + ".chm");

        /// <summary>
        /// The ini file in the base folder (set with Param.sBaseFolder).
        /// </summary>
        public static string BaseIniFile { get; set; }

        public static string UpdateFolder { get; set; }

        public static string InfoFolder { get; set; }

        /// <summary>
        /// The user's roaming folder of this program, where the local settings file is kept.
        /// </summary>
        public static string UserRoamingProfileFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CompanyFolderName, AppName);

        /// <summary>
        /// The machine-wide data folder of this program (the logs go below it).
        /// </summary>
        public static string GetApplicationDataFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyFolderName, AppName);
        }

        /// <summary>
        /// Keeps the targets and file of the log session being started, so that they can be
        /// handed on to the programs this one starts.
        /// </summary>
        public static void UpdateLogInfo(LogTarget targets, string filePath)
        {
            LogTargets = targets;
            LogFilePath = filePath;
        }
    }
}
