/*
 * Drives a time calculation for a part program: the input file is copied into the Minosse working
 * folder, Minosse is run, then the DDDMachineNC command-line tool runs and writes an XML report
 * that is parsed into phase times. Both constructors find the DDDMachineNC install folder through
 * the registry, check that its executable exists and prepare one hidden Process object. Each run
 * first writes a parameter list file named by the run's prefix, and DeleteFiles clears the report
 * and parameter files before and after every run. This keeps stale output from an earlier run from
 * being read. RefreshSnapshots runs the same tool with the snapshot prefix and returns the exit
 * code.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Fnc;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Plm.Minosse.TTS;
    using Jalvavel.Processes.Plm.Melbevan;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Xml;

    public partial class MinosseTTSTimeCalc : MinosseProgram
    {
        /// <summary>
        /// These names mirror literals that the constructors, GetTimes and CreateParamListFile
        /// write out in full, so editing a constant here leaves those literals unchanged.
        /// </summary>
        public const string dddMachineNCName = "DDDMachineNC";
        public const string dddMachineNCBinName = "bin";
        public const string dddMachineNCProgramName = "dddmachinencCL.exe";
        public const string dddMachineNCExecuteSwitch = "--gt-execute";
        public const string dddMachineNCMemorySwitch = "--gt-memory";
        public const string dddMachineNCToolMgtSwitch = "--gt-tool-management";
        public const string dddMachineNCLicenseServerSwitch = "--license-server";
        public const string canonicFileName = "ttsTimeCalc.CAN";
        public const string reportFileName = "ttsTimeCalc.xml";
        public const string paramListFileName = "dddplmparameters";
        public const string dddMachineNCConsoleSwitch = "--console";
        public const string dddMachineNCConsoleSwitchValue = "suppress";
        protected override string DebugFileName => "DebugModeTimeCalc.txt";
        /// <summary>
        /// A new dictionary is built on every read; it sets 5.4.0 as the Minosse version for this
        /// mode.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion => new Dictionary<MinosseProgramType, Version> {
            { MinosseProgramType.Minosse, new Version(5, 4, 0) }
        };

        /// <summary>
        /// Reads exitCode, which starts at -1 so a value of -1 can mean the tool has not reported
        /// an exit code.
        /// </summary>
        public int ExitCode => this.exitCode;

        /// <summary>
        /// The processor folder is either passed in directly or derived from the highest versioned
        /// DDDMachineNC subfolder, depending on the constructor.
        /// </summary>
        private string dddMachineNCProcessorFolder = string.Empty;
        private string dddMachineNCFolder = string.Empty;
        private string dddMachineNCProgram = string.Empty;
        private string paramListFilePath = string.Empty;
        private string dddMachineNCFolderReport = string.Empty;
        private string reportTTSFilePath = string.Empty;
        private string cncHost = string.Empty;
        private Process dddMachineNCProcess;
        /// <summary>
        /// Counted down by OutputDataReceived each time a redirected stream reports its end.
        /// </summary>
        private CountdownEvent cde;
        private int exitCode = -1;

        /// <summary>
        /// Takes the processor folder as given, without checking that it exists, unlike the other
        /// constructor.
        /// </summary>
        public MinosseTTSTimeCalc(
            string minosseFolder,
            string processorFolder,
            string cncHost,
            MachineType? machineType = null,
            IApplicationProcess bgwProcess = null
            )
            : base(minosseFolder, MinosseMode.TTSTimeCalc, machineType, bgwProcess)
        {
            this.dddMachineNCProcessorFolder = processorFolder;

            // DDDMachineNC (Processor)
            {
                var hive = Microsoft.Win32.RegistryHive.LocalMachine;
                var registryKey = Microsoft.Win32.Registry.LocalMachine;
                // A 64-bit process opens the 32-bit registry view, so the key is read from the
                // same place a 32-bit installer would have written it.
                if (Environment.Is64BitProcess)
                {
                    registryKey = Microsoft.Win32.RegistryKey.OpenBaseKey(hive, Microsoft.Win32.RegistryView.Registry32);
                }
                string path = null;
                using (Microsoft.Win32.RegistryKey subKey = registryKey.OpenSubKey(@"SOFTWARE\Developments-Design\Entities\DDDMachineNC", false))
                {
                    // The key's default (unnamed) value holds the install folder; if the key is
                    // absent, subKey is null and path stays null.
                    path = subKey?.GetValue(string.Empty, null).ToStringValue();
                }
                MelbevanProgram.CheckFolder(path, @"SOFTWARE\Developments-Design\Machines\DDDMachineNC");

                // The folder is stored only after CheckFolder returns without throwing.
                this.dddMachineNCFolder = path;

                var tempProgram = Path.Combine(Path.Combine(this.dddMachineNCFolder, "bin"), "dddmachinencCL.exe");
                if (!File.Exists(tempProgram))
                {
                    // The full expected path is the exception message, which shows where the tool
                    // was looked for.
                    throw new FileNotFoundException(tempProgram);
                }

                this.dddMachineNCProgram = tempProgram;
            }

            // The report folder uses the constructor argument, while the parameter and report file
            // paths are built from the base MinosseFolder property.
            this.dddMachineNCFolderReport = minosseFolder;
            this.paramListFilePath = Path.Combine(this.MinosseFolder, "dddplmparameters");
            this.reportTTSFilePath = Path.Combine(this.MinosseFolder, "ttsTimeCalc.xml");
            this.cncHost = cncHost;
            // Only the executable and the hidden window style are set here; the same Process
            // instance serves every run of this object.
            this.dddMachineNCProcess = new Process();
            this.dddMachineNCProcess.StartInfo.FileName = this.dddMachineNCProgram;
            this.dddMachineNCProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        }

        /// <summary>
        /// Derives the processor folder as minosseFolder\&lt;highest DDDMachineNC version
        /// folder&gt;\Processors and throws if it cannot be found.
        /// </summary>
        public MinosseTTSTimeCalc(
            string minosseFolder,
            string cncHost,
            MachineType? machineType = null,
            IApplicationProcess bgwProcess = null)
           : base(minosseFolder, MinosseMode.TTSTimeCalc, machineType, bgwProcess)
        {
            var folderVersion = this.GetDDDMachineFolder(minosseFolder);

            this.dddMachineNCProcessorFolder = Path.Combine(minosseFolder, Path.Combine(folderVersion, "Processors"));

            // The blank check is needed because an empty folderVersion makes the combined path
            // minosseFolder\Processors, which could exist and would otherwise pass.
            if (string.IsNullOrWhiteSpace(folderVersion) || !new DirectoryInfo(this.dddMachineNCProcessorFolder).Exists)
            {
                this.DoLog(LogEventType.Error, "Processori non trovati", "", "");
                // The error is logged first, because the thrown exception carries no message.
                throw new Exception();
            }

            // DDDMachineNC (Processor)
            {
                Microsoft.Win32.RegistryHive hive = Microsoft.Win32.RegistryHive.LocalMachine;
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
                if (Environment.Is64BitProcess)
                {
                    registryKey = Microsoft.Win32.RegistryKey.OpenBaseKey(hive, Microsoft.Win32.RegistryView.Registry32);
                }
                string path = null;
                using (Microsoft.Win32.RegistryKey subKey = registryKey.OpenSubKey(@"SOFTWARE\Developments-Design\Entities\DDDMachineNC", false))
                {
                    path = subKey?.GetValue(string.Empty, null).ToStringValue();
                }
                MelbevanProgram.CheckFolder(path, @"SOFTWARE\Developments-Design\Machines\DDDMachineNC");

                this.dddMachineNCFolder = path;
                var tempProgram = Path.Combine(Path.Combine(this.dddMachineNCFolder, "bin"), "dddmachinencCL.exe");
                if (!File.Exists(tempProgram))
                {
                    throw new FileNotFoundException(tempProgram);
                }

                this.dddMachineNCProgram = tempProgram;
            }

            this.cncHost = cncHost;
            this.dddMachineNCFolderReport = minosseFolder;
            this.paramListFilePath = Path.Combine(this.MinosseFolder, "dddplmparameters");
            this.reportTTSFilePath = Path.Combine(this.MinosseFolder, "ttsTimeCalc.xml");
            this.dddMachineNCProcess = new Process();
            this.dddMachineNCProcess.StartInfo.FileName = this.dddMachineNCProgram;
            this.dddMachineNCProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        }

        /// <summary>
        /// Scans only the immediate subfolders for names of the form
        /// DDDMachineNC&lt;major&gt;.&lt;minor&gt;.&lt;build&gt; and returns the name of the
        /// highest version, or an empty string if none is above 0.0.0.
        /// </summary>
        private string GetDDDMachineFolder(string folder)
        {
            double maxMajor = 0.0;
            double maxMinor = 0.0;
            double maxBuild = 0.0;
            DirectoryInfo[] directories = new DirectoryInfo(folder).GetDirectories();
            string result = string.Empty;
            int i = 0;
            while (i < directories.Length)
            {
                DirectoryInfo directoryInfo = directories[i];
                // The prefix test is exact and case-sensitive, and a name must have characters
                // after the 12-letter prefix.
                if (directoryInfo.Name.Length > 12 && !(directoryInfo.Name.Substring(0, 12) != "DDDMachineNC"))
                {
                    string versionText = directoryInfo.Name.Substring(12);
                    double major = 0.0;
                    double minor = 0.0;
                    double build = 0.0;
                    string[] versionParts = versionText.Split('.');
                    if (versionParts.Length == 3)
                    {
                        // An unparsable part counts as 0 rather than disqualifying the folder;
                        // parsing follows the current culture.
                        if (!double.TryParse(versionParts[0], out major))
                        {
                            major = 0.0;
                        }
                        if (!double.TryParse(versionParts[1], out minor))
                        {
                            minor = 0.0;
                        }
                        if (!double.TryParse(versionParts[2], out build))
                        {
                            build = 0.0;
                        }
                        // Versions compare major, then minor, then build, and only a strictly
                        // greater one replaces the current best, so on a tie the first folder
                        // found is kept. For example, 5.4.1 then 5.10.0: majors tie at 5, 10 > 4,
                        // so 5.10.0 wins.
                        if (major > maxMajor)
                        {
                            maxMajor = major;
                            maxMinor = minor;
                            maxBuild = build;
                            result = directoryInfo.Name;
                        }
                        else if (major == maxMajor && minor > maxMinor)
                        {
                            maxMajor = major;
                            maxBuild = build;
                            maxMinor = minor;
                            result = directoryInfo.Name;
                        }
                        else if (major == maxMajor && minor == maxMinor && build > maxBuild)
                        {
                            maxMajor = major;
                            maxMinor = minor;
                            maxBuild = build;
                            result = directoryInfo.Name;
                        }
                    }
                }
                i++;
            }
            return result;
        }

        /// <summary>
        /// Returns the parsed phase times, or an empty PnTimeInfo when the tool steps throw, or
        /// null when FormatReport finds no usable report; xmlContent holds the report's root XML
        /// only on success.
        /// </summary>
        public PnTimeInfo GetTimes(string fncFilePath, out string xmlContent)
        {
            var toReturn = new PnTimeInfo();

            {
                CFnc fncObj = null;
                xmlContent = string.Empty;
                {
                    // Clearing first ensures that FormatReport can only read a report written by
                    // this run.
                    this.DeleteFiles();
                    try
                    {
                        // Overwrites any previous input at the base's FncFilePath; a failure here
                        // or in StartMinosse is not caught and propagates after the final cleanup.
                        System.IO.File.Copy(fncFilePath, this.FncFilePath, true);
                        this.StartMinosse(fncObj);
                        // Errors from the checks, the tool run and the report parsing are logged
                        // and swallowed, so the caller gets the initial empty result instead of an
                        // exception.
                        try
                        {
                            this.CheckErrors();
                            this.StartDDDMachineNC("PLM_TT_TIME_CALC");
                            toReturn = this.FormatReport(out xmlContent);
                        }
                        catch (SimulationMinosseException ex)
                        {
                            this.DoLog(LogEventType.Error, ex.MessageDetail, "", "");
                        }
                        catch (Exception ex)
                        {
                            this.DoLog(LogEventType.Error, ex.Message, "", "");
                        }
                    }
                    finally
                    {
                        this.DeleteFiles();
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Runs the tool with the snapshot prefix and returns its exit code; unlike GetTimes,
        /// exceptions propagate to the caller after cleanup.
        /// </summary>
        public int RefreshSnapshots()
        {
            int result;
            this.DeleteFiles();
            try
            {
                this.DoLog(LogEventType.Info, "Creazione file di report", "", "");
                this.StartDDDMachineNC("PLM_REPORT_SNAPSHOTS");
                result = this.ExitCode;
            }
            finally
            {
                this.DeleteFiles();
            }
            return result;
        }

        /// <summary>
        /// Extends the base cleanup with the report and parameter list files; a failed delete is
        /// ignored so that cleanup never throws from these two files.
        /// </summary>
        protected override void DeleteFiles()
        {
            base.DeleteFiles();
            if (File.Exists(this.reportTTSFilePath))
            {
                try
                {
                    File.Delete(this.reportTTSFilePath);
                }
                catch { }
            }

            if (File.Exists(this.paramListFilePath))
            {
                try
                {
                    File.Delete(this.paramListFilePath);
                }
                catch { }
            }
        }

        /// <summary>
        /// A null Data is how Process reports that a redirected stream has closed, so non-null
        /// lines are logged with source "Minosse" and only the end of the stream signals cde.
        /// </summary>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                this.DoLog(LogEventType.Verbose, e.Data, "Minosse", "");
                return;
            }
            this.cde.Signal();
        }

        /// <summary>
        /// Replays the whole log file line by line into this object's log as Verbose entries with
        /// source "Pegaso"; File.ReadAllLines throws if the file is absent.
        /// </summary>
        protected override void WritePegasoLogToPriroBexLog()
        {
            string[] allLines = File.ReadAllLines(this.LogFilePath);

            for (int i = 0; i < allLines.Length; i++)
            {
                this.DoLog(LogEventType.Verbose, allLines[i], "Pegaso", "");
            }
        }

        /// <summary>
        /// Returns null, with xmlContent left empty, when the report is missing, fails to load or
        /// has a duration of zero or less.
        /// </summary>
        private PnTimeInfo FormatReport(out string xmlContent)
        {
            PnTimeInfo pnTimeInfo = null;
            xmlContent = string.Empty;
            if (File.Exists(this.reportTTSFilePath))
            {
                Exception ex = null;
                TTS_xreport ttsReport;
                // The report is read twice: once into the typed model for the numbers, and once as
                // raw XML so the caller gets the root element's markup.
                if (TTS_xreport.LoadFromFile(this.reportTTSFilePath, out ttsReport, out ex))
                {
                    double toolChangeTime = 0.0;
                    XmlDocument xmlDocument = new XmlDocument();
                    // A null resolver stops the load from fetching any external DTDs or entities
                    // the report refers to.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(this.reportTTSFilePath);
                    double duration = ttsReport.duration;
                    if (duration > 0.0)
                    {
                        xmlContent = xmlDocument.DocumentElement.OuterXml;
                        double holdDownTime = 0.0;
                        double cuttingTime = 0.0;
                        double otherTime = 0.0;
                        double drillingTime = 0.0;
                        double millingTime = 0.0;
                        double markingTime = 0.0;
                        double scribingTime = 0.0;
                        foreach (TTS_xphase ttsPhase in ttsReport.phase)
                        {
                            // Phase names match exactly and case-sensitively; a TOOL PATH phase
                            // adds to the drilling total and TOOL INFEED to the milling total, and
                            // any name not listed, including null, falls to the default branch.
                            switch (ttsPhase.name)
                            {
                                case "MARKING":
                                    markingTime += ttsPhase.overallDuration;
                                    break;
                                case "HOLD DOWN":
                                    holdDownTime += ttsPhase.overallDuration;
                                    break;
                                case "TOOL PATH":
                                    drillingTime += ttsPhase.overallDuration;
                                    break;
                                case "TOOL CHANGE":
                                    toolChangeTime += ttsPhase.overallDuration;
                                    break;
                                case "TOOL INFEED":
                                    millingTime += ttsPhase.overallDuration;
                                    break;
                                case "SCRIBING DRILLS":
                                case "SCRIBING MILLS":
                                case "SCRIBING GENERIC":
                                    scribingTime += ttsPhase.overallDuration;
                                    break;
                                case "OTHERS":
                                case "TRAVERSAL":
                                case "TOOL ACTION":
                                case "TOOL RETREAT":
                                default:
                                    otherTime += ttsPhase.overallDuration;
                                    break;
                            }
                        }
                        // Every total is divided by 1000, so a duration of 45250 becomes a
                        // TotalTime of 45.25.
                        pnTimeInfo = new PnTimeInfo
                        {
                            TotalTime = duration / 1000.0,
                            ToolChangeTime = toolChangeTime / 1000.0,
                            HoldDownTime = holdDownTime / 1000.0,
                            CuttingTime = cuttingTime / 1000.0,
                            DrillingTime = drillingTime / 1000.0,
                            ScribingTime = scribingTime / 1000.0,
                            MillingTime = millingTime / 1000.0,
                            MarkingTime = markingTime / 1000.0
                        };
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Taglio: {0}", pnTimeInfo.CuttingTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Foratura: {0}", pnTimeInfo.DrillingTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Hold Down: {0}", pnTimeInfo.HoldDownTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Fresatura: {0}", pnTimeInfo.MillingTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Scribing: {0}", pnTimeInfo.ScribingTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Marcatura: {0}", pnTimeInfo.MarkingTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo di Cambio Utensili: {0}", pnTimeInfo.ToolChangeTime), "", "");
                        this.DoLog(LogEventType.Verbose, string.Format("Tempo totale: {0}", pnTimeInfo.TotalTime), "", "");
                    }
                    else
                    {
                        // A zero duration is logged as a warning that the part needed no extra
                        // simulation, not as an error.
                        this.DoLog(LogEventType.Warning, "Il pezzo non ha necessitato di simulazione aggiuntiva", "", "");
                    }
                }
                else
                {
                    this.DoLog(ex, "", "", false);
                }
            }
            else
            {
                this.DoLog(LogEventType.Error, "File di report assente", "", "");
            }
            return pnTimeInfo;
        }

        /// <summary>
        /// Writes the parameter list file the tool reads; the time-calculation prefix supplies the
        /// report and program paths, and every other prefix supplies the CNC connection settings
        /// instead.
        /// </summary>
        private void CreateParamListFile(string prefix)
        {
            ParamListFileValues paramListFileValues = new ParamListFileValues();
            paramListFileValues.Processor = this.dddMachineNCProcessorFolder;
            paramListFileValues.MinosseFolder = this.dddMachineNCFolderReport;
            if (prefix == "PLM_TT_TIME_CALC")
            {
                paramListFileValues.Report = this.reportTTSFilePath;
                paramListFileValues.Program = this.CreateParamListFileTimeCalc();
            }
            else
            {
                paramListFileValues.CncHost = this.cncHost;
                // Logging and report output are switched off for non-time-calculation runs, and
                // the connection timeout is written as text.
                paramListFileValues.LogLevel = DDDLogLevel.None;
                paramListFileValues.ReportType = DDDReportType.None;
                paramListFileValues.ConnectionTimeout = "7200000";
            }
            // Overwrites any existing file; DeleteFiles removes it after each run.
            File.WriteAllText(this.paramListFilePath, paramListFileValues.ToParamString());
        }

        /// <summary>
        /// The program entry points the tool at the canonical file inside the Minosse working
        /// folder.
        /// </summary>
        private string CreateParamListFileTimeCalc()
        {
            return Path.Combine(this.MinosseFolder, "ttsTimeCalc.CAN");
        }
    }
}
