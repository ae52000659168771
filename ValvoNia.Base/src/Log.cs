/*
 * Static logging facade over NLog, with optional per-level listeners that bypass NLog.
 * StartSession builds one NLog configuration: console, file and event-log targets are chosen by
 * LogTarget flags, and each gets a rule at a level mapped from the settings. Each WriteLog call is
 * routed by event type to a private per-level writer. That writer either forwards the entry to its
 * installed SynchronizedTraceListener or formats it with module and value and writes it to the
 * shared logger. The static fields (logger, level, listeners, counter and memory-log snapshot) are
 * shared by every method. StartSession must run before entries reach NLog, and the memory-log
 * methods do nothing until a configuration exists.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Text;
using Microsoft.SqlServer.Server;
using NLog;
using NLog.Config;
using NLog.Targets;
using ValvoNia.Base.Enums;
using LogLevel = NLog.LogLevel;

namespace ValvoNia.Base
{
    public static class Log
    {
        #region Enums & Delegates

        /// <summary>
        /// Signature shared by the private writers WriteLogE through WriteLogF, so each of them can
        /// be wrapped in a SynchronizedTraceListener.
        /// </summary>
        public delegate void LogWriterHandler(string message, string module, string value);

        /// <summary>
        /// Module tag of warning entries (WriteLog(ex, message, Log.WARNING)).
        /// </summary>
        public const string WARNING = "WARNING";

        /// <summary>
        /// Module tag of parameter entries (the 4.1.2 R2 CAM wrapper's (102) waiting log; chosen, its own name).
        /// </summary>
        public const string LogParameters = "LogParameters";

        #endregion

        #region Classes

        /// <summary>
        /// Holds a LogWriterHandler and invokes it from Write. Because it derives from
        /// MarshalByRefObject, a reference can be passed across application domains, and calls on
        /// it run in the domain that created it.
        /// </summary>
        public class SynchronizedTraceListener : MarshalByRefObject
        {
            private readonly LogWriterHandler writer;

            public SynchronizedTraceListener(LogWriterHandler writeHandler)
            {
                writer = writeHandler;
            }

            public void Write(string message, string module, string value)
            {
                // No null check: a listener built with a null handler throws
                // NullReferenceException on its first Write.
                writer(message, module, value);
            }
        }

        #endregion

        #region Declarations

        /// <summary>
        /// Counts WriteLog calls made while the file target exists and no trace listener is set.
        /// StartSession resets it to 0, and so does each pass over 100.
        /// </summary>
        private static int writeLogCount;

        /// <summary>
        /// Stays null until StartSession. WriteLogE, W, I, D and F return without writing while it
        /// is null and their listener is unset.
        /// </summary>
        private static Logger log;
        /// <summary>
        /// Minimum level given to every rule that StartSession and EnableMemoryLog create. It stays
        /// Info unless StartSession maps another level.
        /// </summary>
        private static LogLevel logLevel;

        /// <summary>
        /// Copy of the memory target's lines, taken by DisableMemoryLog, so that RetrieveMemoryLog
        /// can still return them after the target is removed.
        /// </summary>
        private static List<string> oldMemoryLogs;

        /// <summary>
        /// When a level's listener is set, entries of that level go to it and never reach NLog.
        /// </summary>
        private static SynchronizedTraceListener errorWriter;
        private static SynchronizedTraceListener warningWriter;
        private static SynchronizedTraceListener informationWriter;
        private static SynchronizedTraceListener traceWriter;
        private static SynchronizedTraceListener debugWriter;
        private static SynchronizedTraceListener fatalWriter;

        #endregion

        #region Constructors & Destructors

        static Log()
        {
            // Info also remains the level when LogArgs is false and LocalSettings is null, or when
            // the configured level matches no case below.
            logLevel = LogLevel.Info;

            errorWriter = null;
            warningWriter = null;
            informationWriter = null;

            traceWriter = null;
            debugWriter = null;

            oldMemoryLogs = null;

            fatalWriter = null;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Initializes the NLog logger
        /// </summary>
        public static void StartSession(LogTarget targets = LogTarget.File,
            string filePath = "",
            string eventSource = "Undefined")
        {
            // Runs before LogArgs, LocalSettings and the file path are read below.
            Variables.UpdateLogInfo(targets, filePath);

            var processName = string.Empty;

            // Only the upper-cased name is kept; the using block releases the Process object. For
            // example, process "myapp" gives logger "MYAPP" and the default file Logs\MYAPP.log
            // under the application data folder.
            using (var process = Process.GetCurrentProcess())
                processName = process.ProcessName.ToUpperInvariant();

            log = LogManager.GetLogger(processName);

            // Step 2. Create configuration object
            var config = new LoggingConfiguration();

            // LogArgs forces Trace whatever the settings say. Otherwise Minimum maps to Warn,
            // Normal to Info, Detailed to Debug and Debug to Trace.
            if (Variables.LogArgs)
                logLevel = LogLevel.Trace;
            else
                if (Variables.LocalSettings != null)
                    switch (Variables.LocalSettings.GlobalOptions.LogLevel)
                    {
                        case Enums.LogLevel.Minimum:
                            logLevel = LogLevel.Warn;
                            break;
                        case Enums.LogLevel.Normal:
                            logLevel = LogLevel.Info;
                            break;
                        case Enums.LogLevel.Detailed:
                            logLevel = LogLevel.Debug;
                            break;
                        case Enums.LogLevel.Debug:
                            logLevel = LogLevel.Trace;
                            break;
                    }

            // targets is a flag set: each bit present adds its own target and rule, so Console |
            // File writes every entry to both.
            if ((targets & LogTarget.Console) > 0)
            {
                var consoleTarget = new ColoredConsoleTarget ();
                consoleTarget.Layout = @"${time}|${level:uppercase=true}|${logger}|${message}";
                config.AddTarget("consoleTarget", consoleTarget);

                var consoleRule = new LoggingRule("*", logLevel, consoleTarget);
                config.LoggingRules.Add(consoleRule);
            }

            if ((targets & LogTarget.File) > 0)
            {
                // The file target is added only when IsNologEnvFound is false, that is when
                // WriteInLogFile is enabled in the settings or LogArgs is set.
                if (!IsNologEnvFound())
                {
                    writeLogCount = 0;

                    // An empty path is replaced by the per-process default, so two processes with
                    // different names write to different files.
                    if (string.IsNullOrEmpty(filePath))
                        filePath = Path.Combine(Variables.GetApplicationDataFolderPath(),
                            "Logs",
                            processName + ".log");

                    var fileTarget = new FileTarget();
                    fileTarget.Layout = @"${longdate}|${level:uppercase=true}|${logger}|${message}";
                    // Files are archived with sequence numbering, and at most 10 archives are
                    // kept.
                    fileTarget.MaxArchiveFiles = 10;
                    fileTarget.ArchiveNumbering = ArchiveNumberingMode.Sequence;
                    fileTarget.FileName = filePath;

                    // The null-conditional chain gives null when LocalSettings or GlobalOptions is
                    // missing. For example, 2048 becomes 2097152 bytes, while null, zero or a
                    // negative value falls back to 0x80000 (524288 bytes).
                    var iLogFileMaxSize = Variables.LocalSettings?.GlobalOptions?.MaxLogFileSize * 1024;
                    if (iLogFileMaxSize.HasValue && iLogFileMaxSize.Value > 0)
                        fileTarget.ArchiveAboveSize = iLogFileMaxSize.Value;
                    else
                        fileTarget.ArchiveAboveSize = 0x80000; // 512kB

                    config.AddTarget("fileTarget", fileTarget);

                    var fileRule = new LoggingRule("*", logLevel, fileTarget);
                    config.LoggingRules.Add(fileRule);
                }
            }

            // Entries go to the Windows "Application" event log under eventSource, which is
            // "Undefined" unless the caller names one.
            if ((targets & LogTarget.EventLog) > 0)
            {
                var qInstallationContext = new InstallationContext();

                var eventLogTarget = new EventLogTarget();
                eventLogTarget.Log = "Application";
                eventLogTarget.Source = eventSource;

                config.AddTarget("eventViewerTarget", eventLogTarget);

                var eventLogRule = new LoggingRule("*", logLevel, eventLogTarget);
                config.LoggingRules.Add(eventLogRule);
            }

            // Assigning the configuration applies all the targets and rules built above to loggers
            // already obtained, including log.
            LogManager.Configuration = config;

            // These lines are written at Trace level, so they appear only when logLevel is Trace
            // or a trace listener is set.
            WriteOSInfo();

            // An exception while writing the start message is ignored, so StartSession still
            // returns normally.
            try
            {
                WriteLine(@"The logging system started for '{0}' process.", processName);
            }
            catch { }
        }

        public static void EndSession()
        {
            var processName = Process.GetCurrentProcess().ProcessName.ToUpperInvariant();

            LogManager.CreateNullLogger();
            // The end entry goes through WriteLog at Info, so it is subject to the same early
            // return and listener routing as any other entry.
            WriteLog(LogEventType.Info, @"The logging system ended for '" + processName + @"' process.");
        }

        public static void EnableMemoryLog()
        {
            // Before StartSession has assigned a configuration, there is nothing to attach a
            // memory target to.
            if (LogManager.Configuration == null)
                return;

            var config = LogManager.Configuration;

            var memoryTarget = (MemoryTarget) LogManager.Configuration.FindTargetByName("memoryTarget");
            // The target is added only once: later calls find "memoryTarget" and change nothing
            // until DisableMemoryLog removes it.
            if (memoryTarget == null)
            {
                memoryTarget = new MemoryTarget {Layout = @"${time}|${level:uppercase=true}|${logger}|${message}"};
                LogManager.Configuration.AddTarget("memoryTarget", memoryTarget);

                var consoleRule = new LoggingRule("*", logLevel, memoryTarget);
                LogManager.Configuration.LoggingRules.Add(consoleRule);
                // Reassigning the configuration makes NLog apply the newly added target and rule.
                LogManager.Configuration = config;
            }
        }

        public static void DisableMemoryLog()
        {
            if (LogManager.Configuration == null)
                return;

            var config = LogManager.Configuration;

            var memoryTarget = (MemoryTarget) config.FindTargetByName("memoryTarget");
            if (memoryTarget != null)
            {
                // The lines are copied before the target is removed, because afterwards
                // FindTargetByName can no longer reach them.
                oldMemoryLogs = new List<string>(memoryTarget.Logs);
                config.RemoveTarget("memoryTarget");
                LogManager.Configuration = config;
            }
        }

        /// <summary>
        /// Returns null before StartSession, and also when the memory log was never enabled or was
        /// never disabled since it last existed.
        /// </summary>
        public static List<string> RetrieveMemoryLog()
        {
            if (LogManager.Configuration == null)
                return null;

            var memoryTarget = (MemoryTarget) LogManager.Configuration.FindTargetByName("memoryTarget");
            // While the target is active, a fresh copy of its lines is returned, so the caller's
            // list does not change as new entries arrive.
            if (memoryTarget != null)
                return new List<string>(memoryTarget.Logs);

            return oldMemoryLogs;
        }

        /// <summary>
        /// Log the specified message using the NLog library
        /// </summary>
        /// <param name="type">Log's event type </param>
        /// <param name="message"> The body of the message</param>
        /// <param name="moduleName">Name of the module</param>
        /// <param name="value">Optional. Value that might help to explain/find the message</param>
        public static void WriteLog(LogEventType type = LogEventType.None,
            string message = "", string moduleName = "", string value = "")
        {
            // Returns silently before StartSession has run, unless a trace listener is set. With
            // only a trace listener set, a message of another level still reaches its WriteLogX
            // method, which drops it when log is null and no listener is set for that level.
            if ((log == null || LogManager.Configuration == null) && traceWriter == null)
                return;

            // For example, calls 1 to 100 only raise the counter; call 101 takes it to 101, which
            // is over 100, so SetNoLogEnv runs and the counter restarts at 0.
            if (traceWriter == null && LogManager.Configuration.FindTargetByName("fileTarget") != null)
            {
                writeLogCount++;
                if (writeLogCount > 100)
                {
                    SetNoLogEnv();
                    writeLogCount = 0;
                }
            }

            // Info and Success share the information writer. Any other value, including the
            // default None, falls to the default case and is dropped.
            switch (type)
            {
                case LogEventType.Error:
                    WriteLogE(message, moduleName, value);
                    break;
                case LogEventType.Warning:
                    WriteLogW(message, moduleName, value);
                    break;
                case LogEventType.Info:
                case LogEventType.Success:
                    WriteLogI(message, moduleName, value);
                    break;
                case LogEventType.Trace:
                    WriteLogT(message, moduleName, value);
                    break;
                case LogEventType.Debug:
                    WriteLogD(message, moduleName, value);
                    break;
                case LogEventType.Fatal:
                    WriteLogF(message, moduleName, value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Log the exception, including the name of exception, its message and the stack strace. Messages with Fatal event.
        /// Logging an Exception here will be logged just the basic Exception information. You should use
        /// CommonTools.GetExceptionMessage to see the complete picture of exceptions generated.
        /// </summary>
        /// <param name="ex">Exception to log</param>
        /// <param name="message">Optional. Custom message to add to the log</param>
        /// <param name="moduleName">Optional. Name of the module</param>
        /// <param name="compact">Log the exceptions inside the same rows of the log</param>
        /// <remarks>These messages are logged with Fatal priority</remarks>
        public static void WriteLog(Exception ex, string message = "", string moduleName = "", bool compact = false)
        {
            var sb = new StringBuilder();

            // A null exception returns before anything is logged, including the custom message.
            if (ex == null)
                return;

            // In non-compact mode each piece becomes its own Fatal entry; in compact mode the
            // pieces are collected in sb and written once at the end.
            if (!string.IsNullOrWhiteSpace(message))
                if (!compact)
                    WriteLog(LogEventType.Fatal, message, moduleName);
                else
                    sb.AppendLine(message);

            // Only the outermost exception's stack trace is logged; inner exceptions contribute
            // only their type and message.
            if (!compact)
                WriteLog(LogEventType.Fatal, ex.StackTrace, moduleName);
            else
                sb.AppendLine(ex.StackTrace);

            // The do-while loop logs the outer exception first, then each InnerException in turn.
            // For example, in compact mode an InvalidOperationException wrapping an IOException
            // yields the stack trace, then "[Exception]: [System.InvalidOperationException] …",
            // then "[Exception]: [System.IO.IOException] …", each after a blank line.
            do
            {
                if (!compact)
                    WriteLog(LogEventType.Fatal, ex.GetType().ToString() + ": " + ex.Message, moduleName);
                else
                {
                    sb.AppendLine();
                    sb.AppendLine(
                        string.Format(@"[Exception]: [{0}] {1}", ex.GetType().ToString(),
                            ex.Message));
                }
                ex = ex.InnerException;
            } while (ex != null);

            if (compact)
                WriteLog(LogEventType.Fatal, sb.ToString(), moduleName);
        }

        /// <summary>
        /// Writes at Info with an empty module. string.Format throws FormatException when the
        /// format refers to more arguments than it is given.
        /// </summary>
        public static void WriteLine(string format, params object[] args)
        {
            WriteLog(LogEventType.Info, string.Format(format, args));
        }

        public static void WriteLine(LogEventType type, string format, params object[] args)
        {
            WriteLog(type, string.Format(format, args));
        }

        /// <summary>
        /// Writes one Debug entry for the query and one for each parameter, so nothing appears
        /// unless the level is Debug or Trace or a debug listener is set.
        /// </summary>
        public static void WriteDbCommand(DbCommand dc)
        {
            WriteLog(LogEventType.Debug, @"  Query: " + dc.CommandText);

            foreach (DbParameter dp in dc.Parameters)
            {
                var output = new StringBuilder();

                bool firstTime = true;

                // A null Value leaves the output empty. DBNull.Value is not null, so it goes
                // through ToString, which yields an empty string.
                if (dp.Value != null)
                    if (dp.Value is List<SqlDataRecord>)
                    {
                        // Each record is rendered as bracketed fields, and records are joined by
                        // ", ". For example, rows (1, "a") and (2, "b") give "[1, a], [2, b]".
                        foreach (SqlDataRecord row in ((List<SqlDataRecord>) dp.Value))
                        {
                            if (firstTime)
                                firstTime = false;
                            else
                                output.Append(@", ");

                            var fields = new StringBuilder();

                            for (int i = 0; i < row.FieldCount; i++)
                            {
                                if (fields.Length == 0)
                                    fields.Append("[");
                                else
                                    fields.Append(@", ");

                                fields.Append(row[i].ToString());
                            }

                            // A record with no fields adds nothing of its own, but a separator has
                            // already been added before it.
                            if (fields.Length > 0)
                                fields.Append("]");
                            output.Append(fields);
                        }
                    }
                    else
                        output.Append(dp.Value.ToString());

                // PadRight(11) aligns names shorter than 11 characters and never truncates longer
                // ones. For example, "@Id" becomes "@Id" followed by 8 spaces.
                WriteLog(LogEventType.Debug, "  Param: " + dp.ParameterName.PadRight(11) + ": " + output.ToString());
            }
        }

        /// <summary>
        /// A set listener receives the entry prefixed with
        /// "[PID=&lt;AppDomain.CurrentDomain.Id&gt;]. ", and NLog is skipped.
        /// </summary>
        private static void WriteLogE(string message, string module = "", string value = "")
        {
            if (errorWriter != null)
            {
                errorWriter.Write(@"[PID=" + AppDomain.CurrentDomain.Id + @"]. " + message, module, value);
                return;
            }

            if (log == null)
                return;

            // A non-empty value selects the three-part form even when module is empty, which gives
            // "M:  - message - value". A module alone gives "M: module - message", and with
            // neither only the message is written.
            if (value.Length > 0)
                log.Error(@"M: {0} - {1} - {2}", module, message, value);
            else if (module.Length > 0)
                log.Error(@"M: {0} - {1}", module, message);
            else
                log.Error(message);
        }

        /// <summary>
        /// Same listener-or-NLog routing as WriteLogE, at Warn level.
        /// </summary>
        private static void WriteLogW(string message, string module = "", string value = "")
        {
            if (warningWriter != null)
            {
                warningWriter.Write(@"[PID=" + AppDomain.CurrentDomain.Id + @"]. " + message, module, value);
                return;
            }

            if (log == null)
                return;

            if (value.Length > 0)
                log.Warn(@"M: {0} - {1} - {2}", module, message, value);
            else if (module.Length > 0)
                log.Warn(@"M: {0} - {1}", module, message);
            else
                log.Warn(message);
        }

        /// <summary>
        /// Same routing as WriteLogE, at Info level. WriteLog sends both Info and Success entries
        /// here.
        /// </summary>
        private static void WriteLogI(string message, string module = "", string value = "")
        {
            if (informationWriter != null)
            {
                informationWriter.Write(@"[PID=" + AppDomain.CurrentDomain.Id + @"]. " + message, module, value);
                return;
            }

            if (log == null)
                return;

            if (value.Length > 0)
                log.Info(@"M: {0} - {1} - {2}", module, message, value);
            else if (module.Length > 0)
                log.Info(@"M: {0} - {1}", module, message);
            else
                log.Info(message);
        }

        /// <summary>
        /// Same listener-or-NLog routing, at Trace level.
        /// </summary>
        private static void WriteLogT(string message, string module = "", string value = "")
        {
            if (traceWriter != null)
            {
                traceWriter.Write(@"[PID=" + AppDomain.CurrentDomain.Id + @"]. " + message, module, value);
                return;
            }

            if (value.Length > 0)
                log.Trace(@"M: {0} - {1} - {2}", module, message, value);
            else if (module.Length > 0)
                log.Trace(@"M: {0} - {1}", module, message);
            else
                log.Trace(message);
        }

        /// <summary>
        /// Same listener-or-NLog routing as WriteLogE, at Debug level.
        /// </summary>
        private static void WriteLogD(string message, string module = "", string value = "")
        {
            if (debugWriter != null)
            {
                debugWriter.Write(@"[PID=" + AppDomain.CurrentDomain.Id + @"]. " + message, module, value);
                return;
            }

            if (log == null)
                return;

            if (value.Length > 0)
                log.Debug(@"M: {0} - {1} - {2}", module, message, value);
            else if (module.Length > 0)
                log.Debug(@"M: {0} - {1}", module, message);
            else
                log.Debug(message);
        }

        /// <summary>
        /// Same listener-or-NLog routing as WriteLogE, at Fatal level. Exception entries come here.
        /// </summary>
        private static void WriteLogF(string message, string module = "", string value = "")
        {
            if (fatalWriter != null)
            {
                fatalWriter.Write(@"[PID=" + AppDomain.CurrentDomain.Id + @"]. " + message, module, value);
                return;
            }

            if (log == null)
                return;

            if (value.Length > 0)
                log.Fatal(@"M: {0} - {1} - {2}", module, message, value);
            else if (module.Length > 0)
                log.Fatal(@"M: {0} - {1}", module, message);
            else
                log.Fatal(message);
        }

        /// <summary>
        /// A true result keeps StartSession from adding the file target. WriteInLogFile in the
        /// settings returns false; otherwise the result is the negation of LogArgs.
        /// </summary>
        private static bool IsNologEnvFound()
        {
            if (Variables.LocalSettings != null)
                if (Variables.LocalSettings.GlobalOptions.WriteInLogFile)
                    return false;
            
            return ! Variables.LogArgs;
        }

        /// <summary>
        /// Every entry is written at Trace level. The MachineName line is added only when
        /// Env.MachineID differs from Environment.MachineName.
        /// </summary>
        private static void WriteOSInfo()
        {
            WriteLog(LogEventType.Trace, @"WorkingDirectory: " + Environment.CurrentDirectory);

            WriteLog(LogEventType.Trace, @"UserDomainName: " + Environment.UserDomainName);

            WriteLog(LogEventType.Trace, @"MachineID: " + Env.MachineID);

            if (Env.MachineID != Environment.MachineName)
                WriteLog(LogEventType.Trace, @"MachineName (Move issue): " + Environment.MachineName);

            WriteLog(LogEventType.Trace, @"UserName: " + Environment.UserName);
            WriteLog(LogEventType.Trace, @"Environment.OSVersion: " + Environment.OSVersion.ToString());
            WriteLog(LogEventType.Trace,
                @"OS.Platform: " + Enum.GetName(typeof (PlatformID), Environment.OSVersion.Platform));
            WriteLog(LogEventType.Trace, @"OS.ServicePack: " + Environment.OSVersion.ServicePack);
            WriteLog(LogEventType.Trace, @".NET.Is64BitProcess: " + Environment.Is64BitOperatingSystem.ToString());
            WriteLog(LogEventType.Trace, @".NET.Version: " + Environment.Version.ToString());
        }

        #endregion

        #region Methods

        /// <summary>
        /// This runs only when LocalSettings exists and LogArgs is false. It reapplies the archive
        /// size from the current MaxLogFileSize to the file target, using the same kilobyte rule
        /// and 0x80000 fallback as StartSession.
        /// </summary>
        [FileIOPermission(SecurityAction.Demand)]
        private static void SetNoLogEnv()
        {
            if (Variables.LocalSettings != null)
                if (!Variables.LogArgs)
                {
                    var target = LogManager.Configuration.FindTargetByName("fileTarget");

                    if (target != null)
                    {
                        var t = target as FileTarget;

                        if (t != null)
                        {
                            var size = Variables.LocalSettings.GlobalOptions.MaxLogFileSize * 1024;
                            t.ArchiveAboveSize = size > 0 ? size : 0x80000; // 512kB
                        }
                    }
                }
        }

        #endregion

        /// <summary>
        /// Replaces any earlier error listener; passing null returns error entries to NLog.
        /// </summary>
        public static void SetErrorListener(SynchronizedTraceListener listener)
        {
            errorWriter = listener;
        }

        public static void SetWarningListener(SynchronizedTraceListener listener)
        {
            warningWriter = listener;
        }

        public static void SetInformationListener(SynchronizedTraceListener listener)
        {
            informationWriter = listener;
        }

        /// <summary>
        /// A non-null trace listener also lets WriteLog run before StartSession, and it stops the
        /// write counter.
        /// </summary>
        public static void SetTraceListener(SynchronizedTraceListener listener)
        {
            traceWriter = listener;
        }

        public static void SetDebugListener(SynchronizedTraceListener listener)
        {
            debugWriter = listener;
        }

        public static void SetFatalListener(SynchronizedTraceListener listener)
        {
            fatalWriter = listener;
        }

        /// <summary>
        /// Wraps this domain's WriteLogE in a new listener. A Log in another application domain
        /// that receives it through SetErrorListener sends its error entries here, prefixed with
        /// its own domain id.
        /// </summary>
        public static SynchronizedTraceListener GetErrorWriter()
        {
            return new SynchronizedTraceListener(WriteLogE);
        }

        /// <summary>
        /// Same as GetErrorWriter, for warning entries through WriteLogW.
        /// </summary>
        public static SynchronizedTraceListener GetWarningWriter()
        {
            return new SynchronizedTraceListener(WriteLogW);
        }

        public static SynchronizedTraceListener GetInformationWriter()
        {
            return new SynchronizedTraceListener(WriteLogI);
        }

        public static SynchronizedTraceListener GetTraceWriter()
        {
            return new SynchronizedTraceListener(WriteLogT);
        }

        public static SynchronizedTraceListener GetDebugWriter()
        {
            return new SynchronizedTraceListener(WriteLogD);
        }

        /// <summary>
        /// Same as GetErrorWriter, for fatal entries through WriteLogF.
        /// </summary>
        public static SynchronizedTraceListener GetFatalWriter()
        {
            return new SynchronizedTraceListener(WriteLogF);
        }
    }
}
