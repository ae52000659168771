/*
 * Builds the NLog setup for a background job: a colored console target plus three size-archived
 * files and NLog's internal log, all under ApplicationData/BackgroundWork/<application name>.
 * Rules route by logger name. Names ending in Service or Handler go to the general file, and
 * Service also goes to the trace file. Final rules stop later rules up to Info, while Warn and
 * above from every logger reach the error file. StartLoggingSession and EndLoggingSession write a
 * run's start and stop lines, and the end call flushes.
 */
using NLog.Targets;
using NLog.Layouts;
using NLog.Config;

namespace GarteVia.Core.Loggers;

public static class LoggingManager
{
    public static LoggingConfiguration GetLoggingConfiguration(LoggingOptions? options = null)
    {
        // With no options, the running app domain's name becomes the folder and file prefix; other
        // options keep the defaults LoggingOptions sets.
        options ??= new LoggingOptions { ApplicationName = AppDomain.CurrentDomain.FriendlyName };

        var config = new LoggingConfiguration();
        // NLog's own diagnostics go here, e.g. an application named Job1 gets
        // BackgroundWork/Job1/Job1_internal-nlog.txt.
        NLog.Common.InternalLogger.LogFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "BackgroundWork",
            options.ApplicationName,
            options.ApplicationName + "_internal-nlog.txt"
        );

        NLog.Common.InternalLogger.LogLevel = NLog.LogLevel.Info;

        // Writes to standard error and flushes every event; the console layout separates thread
        // name and id with two bars, the file layouts with one.
        var consoleTarget = new ColoredConsoleTarget("consoleTarget")
        {
            Layout = "(${logger}) [${threadname}||${threadid}] [${level}] | ${message} ${exception:format=Message}",
            AutoFlush = true,
            ErrorStream = true,
        };

        consoleTarget.RowHighlightingRules.Add(
            new ConsoleRowHighlightingRule // Trace
            {
                Condition = "level == LogLevel.Trace",
                BackgroundColor = ConsoleOutputColor.White,
                ForegroundColor = ConsoleOutputColor.Red,
            }
        );

        consoleTarget.RowHighlightingRules.Add(
            new ConsoleRowHighlightingRule // Debug
            {
                Condition = "level == LogLevel.Debug",
                BackgroundColor = ConsoleOutputColor.NoChange,
                ForegroundColor = ConsoleOutputColor.Red,
            }
        );

        consoleTarget.RowHighlightingRules.Add(
            new ConsoleRowHighlightingRule // Info
            {
                Condition = "level == LogLevel.Info",
                BackgroundColor = ConsoleOutputColor.NoChange,
                ForegroundColor = ConsoleOutputColor.Yellow,
            }
        );

        consoleTarget.RowHighlightingRules.Add(
            new ConsoleRowHighlightingRule // Warn
            {
                Condition = "level == LogLevel.Warn",
                BackgroundColor = ConsoleOutputColor.NoChange,
                ForegroundColor = ConsoleOutputColor.White,
            }
        );

        // These two rules match events carrying a non-empty registeredServiceType or
        // implementationType property, rendered as text before the comparison.
        consoleTarget.RowHighlightingRules.Add(
            new ConsoleRowHighlightingRule
            {
                Condition = "'${event-properties:registeredServiceType}' != ''",
                BackgroundColor = ConsoleOutputColor.NoChange,
                ForegroundColor = ConsoleOutputColor.DarkGray,
            }
        );

        consoleTarget.RowHighlightingRules.Add(
            new ConsoleRowHighlightingRule
            {
                Condition = "'${event-properties:implementationType}' != ''",
                BackgroundColor = ConsoleOutputColor.NoChange,
                ForegroundColor = ConsoleOutputColor.DarkGray,
            }
        );

        // Each file rolls over past MaxFileSize megabytes and keeps at most 10 archives; e.g.
        // MaxFileSize 5 gives 1024 * 1024 * 5 = 5,242,880 bytes.
        var generalFileTarget = new FileTarget("generalFileTarget")
        {
            FileName = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BackgroundWork",
                options.ApplicationName,
                options.ApplicationName + "_console.log"
            ),
            Layout = "${longdate} (${logger}) [${threadname}|${threadid}] [${level}] | ${message} ${exception:format=Message}",
            AutoFlush = true,
            ArchiveAboveSize = 1024 * 1024 * options.MaxFileSize,
            MaxArchiveFiles = 10,
        };

        var traceFileTarget = new FileTarget("traceFileTarget")
        {
            FileName = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BackgroundWork",
                options.ApplicationName,
                options.ApplicationName + "_tracce.log"
            ),
            Layout = "${longdate} (${logger}) [${threadname}|${threadid}] [${level}] | ${message} ${exception:format=Message}",
            AutoFlush = true,
            ArchiveAboveSize = 1024 * 1024 * options.MaxFileSize,
            MaxArchiveFiles = 10,
        };

        var errorFileTarget = new FileTarget("errorFileTarget")
        {
            FileName = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BackgroundWork",
                options.ApplicationName,
                options.ApplicationName + "_errori.log"
            ),
            Layout = "${longdate} (${logger}) [${threadname}|${threadid}] [${level}] | ${message} ${exception:format=Message}",
            AutoFlush = true,
            ArchiveAboveSize = 1024 * 1024 * options.MaxFileSize,
            MaxArchiveFiles = 10,
        };

        config.AddTarget(consoleTarget);
        config.AddTarget(generalFileTarget);
        config.AddTarget(traceFileTarget);
        config.AddTarget(errorFileTarget);

        // Info and above from every logger reach the console; it is added before any Final rule,
        // so none can suppress it.
        config.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Info, consoleTarget));
        // The minimum level is Trace if options.Trace is set, else Debug if options.Debug is set,
        // else Info. The maximum Info keeps Warn and above out of this file. The rule is not
        // Final, so the next rule sends the same events to the general file.
        config.LoggingRules.Add(
            new LoggingRule(
                "*Service",
                options.Trace ? NLog.LogLevel.Trace
                : options.Debug ? NLog.LogLevel.Debug
                : NLog.LogLevel.Info,
                NLog.LogLevel.Info,
                traceFileTarget
            )
        );
        // Final stops later rules only for the levels this rule accepts, so Service events up to
        // Info aren't written again by the catch-all; Warn and above pass on.
        config.LoggingRules.Add(
            new LoggingRule(
                "*Service",
                options.Trace ? NLog.LogLevel.Trace
                : options.Debug ? NLog.LogLevel.Debug
                : NLog.LogLevel.Info,
                NLog.LogLevel.Info,
                generalFileTarget
            )
            { Final = true }
        );
        config.LoggingRules.Add(
            new LoggingRule(
                "*Handler",
                options.Trace ? NLog.LogLevel.Trace
                : options.Debug ? NLog.LogLevel.Debug
                : NLog.LogLevel.Info,
                NLog.LogLevel.Info,
                generalFileTarget
            )
            { Final = true }
        );
        // Catch-all with no upper bound, so it also takes Warn and above from Service and Handler
        // loggers that the Final rules let through.
        config.LoggingRules.Add(
            new LoggingRule(
                "*",
                options.Trace ? NLog.LogLevel.Trace
                : options.Debug ? NLog.LogLevel.Debug
                : NLog.LogLevel.Info,
                generalFileTarget
            )
        );
        // No Final rule above covers Warn, so every logger's Warn, Error and Fatal events land
        // here.
        config.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Warn, errorFileTarget));
        // For other loggers this adds Trace and Debug on the console when chosen, since the first
        // console rule already covers Info and above.
        config.LoggingRules.Add(
            new LoggingRule(
                "*",
                options.Trace ? NLog.LogLevel.Trace
                : options.Debug ? NLog.LogLevel.Debug
                : NLog.LogLevel.Info,
                NLog.LogLevel.Debug,
                consoleTarget
            )
        );

        return config;
    }

    /// <summary>
    /// Logs the start line with options.ApplicationName, then passes the logger to
    /// LogHelper.LogEnvironment; with null options a freshly constructed LoggingOptions is used.
    /// </summary>
    public static void StartLoggingSession(NLog.Logger logger, LoggingOptions? options = null)
    {
        options ??= new LoggingOptions();
        logger.Info(
            "Starting Backgroundjob '" + options.ApplicationName + "' using Backgroundjob-Service"
        );
        LogHelper.LogEnvironment(logger);
    }

    /// <summary>
    /// Closes the session that StartLoggingSession opened: writes its end and flushes the targets.
    /// </summary>
    public static void EndLoggingSession(NLog.Logger logger, LoggingOptions? options = null)
    {
        options ??= new LoggingOptions();
        // Written before the flush so that the flush includes the stop line.
        logger.Info("Stopping Backgroundjob '" + options.ApplicationName + "'");
        NLog.LogManager.Flush();
    }
}
