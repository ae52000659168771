using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    /// <summary>
    /// The process-wide state of a program: its name and folders, the language and its
    /// translation dictionary, the local settings and the logging choices.
    /// </summary>
    public static class Variables
    {
        /// <summary>
        /// Capacity of the buffers handed to native calls that write text back.
        /// </summary>
        public const int StringBuilderSize = 1024;

        private const string CompanyFolderName = "PriroBex";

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

        public static Langue Langue { get; set; }

        /// <summary>
        /// The culture of the current language.
        /// </summary>
        public static CultureInfo Culture => Traduction.GetCultureFromLangEnum(Langue);

        /// <summary>
        /// Set when the command line asks for the detailed (trace) log.
        /// </summary>
        public static bool LogArgs { get; set; }

        public static LogTarget LogTargets { get; private set; }

        public static string LogFilePath { get; private set; }

        public static bool IsModeDebug { get; set; }

        public static bool IsModeDebugTech { get; set; }

        public static string PackageName { get; set; }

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
            return Assembly.GetEntryAssembly() ?? typeof(Variables).Assembly;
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
