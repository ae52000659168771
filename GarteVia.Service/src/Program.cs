/*
 * Entry point that reads command-line options, then either installs or uninstalls the Windows
 * service and exits, or builds a BackendRunArgs and runs a BackendService until it stops. NLog is
 * set up first, so later startup failures can be logged. The static properties read the _service
 * field that Main assigns. Until that assignment they return empty lists or null.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using GarteVia.Core;
using GarteVia.Core.Loggers;
using GarteVia.Service.Services;
using ObvaTec.Helpers;
using System.Diagnostics;
using System.Reflection;
using NLog;

namespace GarteVia.Service
{
    public static partial class Program
    {
        /// <summary>
        /// Compared with the entry assembly name to decide whether logging is set up, and passed as
        /// the service name when uninstalling.
        /// </summary>
        private const string ProgramName = "GarteVia.Service";
        private const string ServiceDescription = "Example Works Backend Service";
 
        /// <summary>
        /// Stays null until Main builds the service, and also stays null for install or uninstall
        /// runs, which return before that point.
        /// </summary>
        private static BackendService? _service;
        private static Logger? _nLog;

        #region Properties

        /// <summary>
        /// Returns the service's own References list, not a copy, so callers can change it. When
        /// there is no service or no references, a new empty list is returned each time.
        /// </summary>
        public static List<IBackend> Backends
        {
            get
            {
                if ((_service is not null) && (_service.References is not null))
                    return _service.References;

                return [];
            }
        }

        /// <summary>
        /// The list constructor copies the references into a new List&lt;IBackendBase&gt;. Callers
        /// get a snapshot whose changes do not reach the service.
        /// </summary>
        public static List<IBackendBase> BaseBackends
        {
            get
            {
                if ((_service is not null) && (_service.References is not null))
                    return new List<IBackendBase>(_service.References);

                return [];
            }
        }

        /// <summary>
        /// Both properties rebuild the BaseBackends copy on each access. Gateway returns the first
        /// reference whose type is Gateway, or null if there is none.
        /// </summary>
        public static List<IBackendBase> ManagedBackends => BaseBackends.Where(b => b.BackendType != BackendApplication.Gateway).ToList();
        public static IBackendBase? Gateway => BaseBackends.Where(b => b.BackendType == BackendApplication.Gateway).FirstOrDefault();
        /// <summary>
        /// Exposes the running service through its IBackendBase view, or null before Main has
        /// created it.
        /// </summary>
        public static IBackendBase? Service => _service;
        #endregion

        /// <summary>
        /// Blocks the calling thread until the service finishes. Any exception is logged when
        /// logging is active, then rethrown to the caller.
        /// </summary>
        public static void Main(string[] args)
        {
            // 1. Initialize NLog EARLY to catch Startup/Config errors
            LoggingOptions? logger = null;
            var assembly = Assembly.GetEntryAssembly();
            // Logging is set up only when the entry assembly is named ProgramName; otherwise
            // _nLog stays null and every later log call is skipped.
            if (assembly?.GetName().Name == ProgramName)
            {
                // Logging Configuration
                logger = new LoggingOptions
                {
                    ApplicationName = AppDomain.CurrentDomain.FriendlyName,
                    Trace = ProgramHelper.ReadTraceEnabledFromArgs(),
                    Debug = ProgramHelper.ReadDebugEnabledFromArgs(),
                };

                // Logger configuration
                _nLog = LogManager
                    .Setup()
                    .LoadConfiguration(LoggingManager.GetLoggingConfiguration(logger))
                    .GetCurrentClassLogger();

                // Block expression for logging
                {
                    // This session is closed in the finally block below, under the same non-null
                    // _nLog check and with the same options.
                    LoggingManager.StartLoggingSession(_nLog, logger);
                }
            }

            // Everything after logging setup sits inside this try, so option parsing, install
            // tasks and service runs share one error and cleanup path.
            try
            {
                // Options
                var verboseLogs = ProgramHelper.ReadVerboseLogsEnabledFromArgs();
                var useScalar = ProgramHelper.ReadScalarEnabledFromArgs();
                var useSpIdentification = ProgramHelper.ReadSpIdentificationEnabledFromArgs();
                var addOpenApiExamples = ProgramHelper.ReadAddOpenApiExamplesFromArgs();
                var launchBrowser = ProgramHelper.ReadLaunchBrowserFromArgs();

                // Backend options
                var name = ProgramHelper.ReadBackendNameFromArgs() ?? AppDomain.CurrentDomain.FriendlyName;
                var description = ProgramHelper.ReadBackendDescriptionFromArgs() ?? string.Empty;
                var protocol = ProgramHelper.ReadProtocolFromArgs(); // Can null
                var url = ProgramHelper.ReadRootUrlFromArgs() ?? string.Empty;
                var port = ProgramHelper.ReadPortNumberFromArgs(); // Can be null
                var isGateway = ProgramHelper.ReadIsGatewayFromArgs();
                var asWindowsService = ProgramHelper.ReadWindowsServiceFromArgs();
                var bindOnlyLocalhost = ProgramHelper.ReadBindLocalhostFromArgs();

                // Check for service installations tasks
                var installService = ProgramHelper.ReadInstallServiceFromArgs();
                var uninstallService = ProgramHelper.ReadUninstallServiceFromArgs();

                // Install takes precedence: if both flags are given, only InstallService runs.
                // Either task returns before any service is built, and the finally block still
                // ends logging.
                if (installService || uninstallService)
                {
                    if (installService)
                        InstallService();
                    else
                        UnInstallService();

                    return;
                }

                // Environment
                var environment = Microsoft.Extensions.Hosting.Environments.Development;
                // Debugging gives Development and otherwise Production. A valid environment
                // variable below overrides either one.
                if (!Debugger.IsAttached)
                    environment = Microsoft.Extensions.Hosting.Environments.Production;

                // Only Development, Production and Staging are accepted, ignoring case, after
                // trimming. For example, " staging " becomes "staging" and is used. "Test" is
                // rejected with a warning and the default is kept.
                if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable(Template.AspNetEnvironment)))
                {
                    var value = System.Environment.GetEnvironmentVariable(Template.AspNetEnvironment)!.Trim();
                    if (value.Equals(Microsoft.Extensions.Hosting.Environments.Development, StringComparison.OrdinalIgnoreCase) == false
                        && value.Equals(Microsoft.Extensions.Hosting.Environments.Production, StringComparison.OrdinalIgnoreCase) == false
                        && value.Equals(Microsoft.Extensions.Hosting.Environments.Staging, StringComparison.OrdinalIgnoreCase) == false)
                    {
                        if (_nLog is not null)
                            _nLog.Warn($"Warning! Invalid environment \"{value}\". Using default \"{environment}\"");
                    }
                    else
                    {
                        // The trimmed value keeps its original casing, so "production" is passed
                        // on as typed.
                        environment = value;
                    }
                }

                // Service options
                var options = new BackendRunArgs
                {
                    CommandLineArguments = args,
                    VerboseLogs = verboseLogs,
                    UseScalar = useScalar,
                    UseSpIdentification = useSpIdentification,
                    AddOpenApiExamples = addOpenApiExamples,
                    LaunchBrowser = launchBrowser,
                    Environment = environment,
                    ApplicationName = name,
                    ContentRootPath = System.Environment.CurrentDirectory, // Must be the current directory, not an assembly path
                    PortNumber = port,
                    Protocol = protocol,
                    RootUrl = url,
                    Description = description,
                    IsGateway = isGateway,
                    // The installed service starts without arguments; outside a service manager this does nothing.
                    AsWindowsService = true,
                    BindOnlyLocalhost = bindOnlyLocalhost,
                };
                
                // Create stand-alone service
                _service = new BackendService(options);

                // Run the service
                _service.Run().GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                if (_nLog is not null)
                    _nLog.Error(e, "Application terminated unexpectedly");

                // Rethrowing with "throw;" keeps the original stack trace, and the finally block
                // still runs first.
                throw;
            }
            finally
            {
                if (_nLog is not null)
                    LoggingManager.EndLoggingSession(_nLog, logger);
            }
        }

        /// <summary>
        /// Uninstalls the application as a Windows Service.
        /// </summary>
        private static void UnInstallService()
        {
            // Any failure is logged and then rethrown as an InvalidOperationException that carries
            // the original exception as its inner exception.
            try
            {
                _nLog?.Info("Installing service...");
                ServiceHelper.UninstallService(ProgramName);
            }
            catch (Exception e)
            {
                _nLog?.Error(e, "Failed to uninstall service");
                throw new InvalidOperationException("Failed to uninstall service", e);
            }
        }

    }
}
