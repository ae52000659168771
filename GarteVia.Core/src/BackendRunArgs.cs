#region

using Microsoft.Extensions.Hosting;

#endregion

namespace GarteVia.Core
{
    /// <summary>
    ///     Contains command line arguments, set by the user at application startup to override the settings in
    ///     `appsettings.json`.  This provides for on-the-fly configurations and settings that would endlessly cycle
    ///     if configured in the `app.settings` file or remote configuration server.
    /// </summary>
    public class BackendRunArgs
    {
        #region Fields and Props

        /// <summary>
        ///     The original command line arguments passed to this application.
        /// </summary>
        public string[] CommandLineArguments
        {
            get => _args;
            init => _args = value;
        }

        /// <summary>
        ///     Whether the SCALAR UI is provided; provides API documentation using that format.
        /// </summary>
        public bool UseScalar
        {
            get => _scalar;
            set => _scalar = value;
        }

        /// <summary>
        ///     Optionally provide a color/theme for the SCALAR UI.
        /// </summary>
        public string ScalarTheme
        {
            get => _theme;
            set => _theme = value;
        }

        /// <summary>
        ///     Includes the middleware for contextual user identification; requires the
        ///     GarteVia.Identification.Middleware package.
        /// </summary>
        public bool UseSpIdentification
        {
            get => _identify;
            set => _identify = value;
        }

        /// <summary>
        ///     Create examples from the available API specifications.
        /// </summary>
        public bool AddOpenApiExamples
        {
            get => _addExamples;
            set => _addExamples = value;
        }

        /// <summary>
        ///     Whether to open this service's endpoint in the local default web browser; otherwise the
        ///     exact URI needs to be entered into the address bar.
        /// </summary>
        public bool LaunchBrowser
        {
            get => _launch;
            set => _launch = value;
        }

        /// <summary>
        ///     Specifies the execution environment - typically DEVELOPMENT or PRODUCTION.  Allows developers to
        ///     write conditional code using
        ///     <seealso href="https://learn.microsoft.com/en-us/aspnet/core/fundamentals/environments">
        ///         SQP.NET
        ///         Core specified values
        ///     </seealso>
        ///     .
        /// </summary>
        public string Environment
        {
            get => _env;
            set => _env = value;
        }

        /// <summary>
        ///     Override settings and log everything at the highest log level.
        /// </summary>
        public bool VerboseLogs
        {
            get => _verboseLogs;
            set => _verboseLogs = value;
        }

        /// <summary>
        ///     Override settings and log everything at the second highest log level.
        /// </summary>
        public bool Trace
        {
            get => _trace;
            set => _trace = value;
        }

        /// <summary>
        ///     Override settings and log at a debug level.
        /// </summary>
        public bool Debug
        {
            get => _debug;
            set => _debug = value;
        }

        /// <summary>
        ///     Override the configured name; this is typically used as the user-agent name and
        ///     also for Kestrel API hosting.
        /// </summary>
        public string ApplicationName
        {
            get => _appName;
            set => _appName = value;
        }

        /// <summary>
        ///     Override the configured service's description; typically used for the user agent description.
        /// </summary>
        public string Description
        {
            get => _desc;
            set => _desc = value;
        }

        /// <summary>
        ///     The default is the current working directory whenever the command was ran.
        ///     Override the working directory here.
        /// </summary>
        public string ContentRootPath
        {
            get => _contentRootPath;
            set => _contentRootPath = value;
        }

        /// <summary>
        ///     Override the network port number to provide this service's API hosting on.
        /// </summary>
        public ushort? PortNumber
        {
            get => _port;
            set => _port = value;
        }

        /// <summary>
        ///     Added to the <see cref="RootUrl" />.  May be HTTP or HTTPS.
        /// </summary>
        public string Protocol
        {
            get => _proto;
            set => _proto = value;
        }

        /// <summary>
        ///     Override the URL this service will bind to; for example, to bind to all from localhost is
        ///     "http://0.0.0.0" or to bind to a specific address "http://10.13.13.23".
        /// </summary>
        public string RootUrl
        {
            get => _url;
            set => _url = value;
        }

        /// <summary>
        ///     Establish connection with GarteVia.Authentication service through REST when this service launches.
        /// </summary>
        public bool AuthenticateAtStartup
        {
            get => _authenticate;
            set => _authenticate = value;
        }

        /// <summary>
        ///     Will include the <see cref="IGatewayResult" /> and routing.
        /// </summary>
        public bool IsGateway
        {
            get => _isGateway;
            set => _isGateway = value;
        }

        /// <summary>
        ///     Run this application as a Windows service instead of as a console application.
        /// </summary>
        public bool AsWindowsService
        {
            get => _asWinSvc;
            set => _asWinSvc = value;
        }

        /// <summary>
        ///     Binds Kestrel to localhost instead of all network interfaces.
        /// </summary>
        public bool BindOnlyLocalhost
        {
            get => _bindOnlyLocalhost;
            set => _bindOnlyLocalhost = value;
        }

        /// <summary>
        ///     Load and authenticate the credentials to a persistence store (e.g., PostgreSQL or MS SQL Server).
        ///     Typically used by the GarteVia.Authentication service.
        /// </summary>
        public bool UseDatabase
        {
            get => _usedb;
            set => _usedb = value;
        }

        /// <summary>
        ///     The scoped, API key used only with the GarteVia.API.Authentication service.
        /// </summary>
        public string ApiKey
        {
            get => _apiKey;
            set => _apiKey = value;
        }

        /// <summary>
        ///     The user account name; it can be a domain, persistence, or local machine credential.
        /// </summary>
        public string UserName
        {
            get => _uname;
            set => _uname = value;
        }

        /// <summary>
        ///     The dumb-text, unencrypted password for the <seealso cref="UserName" />.
        /// </summary>
        public string UserPassword
        {
            get => _upw;
            set => _upw = value;
        }

        private string[] _args;
        private string _env;
        private string _appName;
        private string _desc;
        /// <summary>
        /// An empty theme rather than null keeps the Clone in the copy constructor from throwing on
        /// an untouched source.
        /// </summary>
        private string _theme = string.Empty;
        private string _contentRootPath;
        private bool _scalar;
        private bool _identify;
        private bool _addExamples;
        private bool _launch;
        private bool _isGateway;
        private bool _verboseLogs;
        private bool _trace;
        private bool _debug;
        private bool _authenticate;
        private ushort? _port;
        /// <summary>
        /// Lowercase here, while ToCommandLineArgs emits it in upper case, e.g. "--protocol=HTTP".
        /// </summary>
        private string _proto = "http";
        private string _url;
        /// <summary>
        /// Defaults to true, so a fresh instance emits --bindLocal.
        /// </summary>
        private bool _bindOnlyLocalhost = true;
        private bool _asWinSvc;
        /// <summary>
        /// Defaults to true; only a false value produces the --useDb switch.
        /// </summary>
        private bool _usedb = true;
        private string _uname = string.Empty;
        private string _upw = string.Empty;
        private string _apiKey = string.Empty;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Default constructor.
        /// </summary>
        public BackendRunArgs()
        {
            // Every property gets a non-null start here, so the copy constructor can call Clone on
            // each string of a default-built source without a null check.
            CommandLineArguments = [];
            Environment = Environments.Development;
            // The executable's friendly name is the fallback, so --name is always emitted unless a
            // caller clears it.
            ApplicationName = AppDomain.CurrentDomain.FriendlyName;
            // Captured once at construction, so a later change of the process working directory
            // does not move an existing instance.
            ContentRootPath = System.Environment.CurrentDirectory;
            PortNumber = null;
            RootUrl = string.Empty;
            Description = string.Empty;
        }

        /// <summary>
        ///     Copy constructor.
        /// </summary>
        /// <param name="other">The args to be copied (shallowing).</param>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when <paramref name="other" /> is <see langword="null"
        ///         /> and therefore can't be copied.
        /// </exception>
        public BackendRunArgs(BackendRunArgs other) : this()
        {
            // The this() call has already run, so the defaults are in place before this check
            // throws.
            if (other == null) throw new ArgumentNullException(nameof(other));
            // A null source array turns into an empty one, so the copy never holds a null
            // CommandLineArguments.
            CommandLineArguments = other.CommandLineArguments != null
                                       ? (string[]) other.CommandLineArguments.Clone()
                                       : [];
            UseScalar = other.UseScalar;
            // The string copies below use a null-conditional Clone, so a source whose string
            // property was set to null copies that null.
            ScalarTheme = (string) other.ScalarTheme?.Clone();
            UseSpIdentification = other.UseSpIdentification;
            AddOpenApiExamples = other.AddOpenApiExamples;
            LaunchBrowser = other.LaunchBrowser;
            Environment = (string) other.Environment?.Clone();
            Trace = other.Trace;
            Debug = other.Debug;
            VerboseLogs = other.VerboseLogs;
            ApplicationName = (string) other.ApplicationName?.Clone();
            Description = (string) other.Description?.Clone();
            ContentRootPath = (string) other.ContentRootPath?.Clone();
            PortNumber = other.PortNumber;
            Protocol = (string) other.Protocol?.Clone();
            RootUrl = (string) other.RootUrl?.Clone();
            AuthenticateAtStartup = other.AuthenticateAtStartup;
            IsGateway = other.IsGateway;
            AsWindowsService = other.AsWindowsService;
            BindOnlyLocalhost = other.BindOnlyLocalhost;
            UseDatabase = other.UseDatabase;
            ApiKey = (string) other.ApiKey?.Clone();
            UserName = (string) other.UserName?.Clone();
            UserPassword = (string) other.UserPassword?.Clone();
        }

        /// <summary>
        /// Reads the switches that <see cref="ToCommandLineArgs"/> writes, so that a line it wrote
        /// gives back the same settings. Each flag is set by its presence; --useDb turns the database
        /// off. Unknown arguments are kept in CommandLineArguments only.
        /// </summary>
        public BackendRunArgs(string[] args) : this()
        {
            CommandLineArguments = args ?? [];
            BindOnlyLocalhost = false;

            foreach (var arg in CommandLineArguments)
            {
                if (string.IsNullOrEmpty(arg)) continue;

                var split = arg.IndexOf('=');
                var key = split < 0 ? arg : arg.Substring(0, split);
                var value = split < 0 ? string.Empty : arg.Substring(split + 1);

                switch (key)
                {
                    case "--scalar": UseScalar = true; break;
                    case "--identify": UseSpIdentification = true; break;
                    case "--openApiExamples": AddOpenApiExamples = true; break;
                    case "--launch": LaunchBrowser = true; break;
                    case "--trace": Trace = true; break;
                    case "--verbose": VerboseLogs = true; break;
                    case "--debug": Debug = true; break;
                    case "--asWindowsService": AsWindowsService = true; break;
                    case "--bindLocal": BindOnlyLocalhost = true; break;
                    case "--isGateway": IsGateway = true; break;
                    case "--useDb": UseDatabase = false; break;
                    case "--name": ApplicationName = value; break;
                    case "--protocol": Protocol = value.ToLower(); break;
                    case "--desc": Description = value.Trim('\''); break;
                    case "--urlroot": RootUrl = value; break;
                }
            }
        }
        #endregion


        #region Public methods

        /// <summary>
        ///     Returns this instance's configured command line arguments in an array of strings.
        /// </summary>
        /// <returns>A string array of the command line arguments.</returns>
        public string[] ToCommandLineArgs()
        {
            // Flags come first in a fixed order, then the key=value switches; callers that compare
            // outputs depend on this order.
            var args = new List<string>();

            if (UseScalar) args.Add("--scalar");
            if (UseSpIdentification) args.Add("--identify");
            if (AddOpenApiExamples) args.Add("--openApiExamples");
            if (LaunchBrowser) args.Add("--launch");
            // Each logging flag is emitted on its own, so setting several of them produces every
            // matching switch.
            if (Trace) args.Add("--trace");
            if (VerboseLogs) args.Add("--verbose");
            if (Debug) args.Add("--debug");
            if (AsWindowsService) args.Add("--asWindowsService");
            if (BindOnlyLocalhost) args.Add("--bindLocal");
            if (IsGateway) args.Add("--isGateway");
            // The switch is added when the database is turned off, which is the opposite of the
            // other flags.
            if (UseDatabase == false) args.Add("--useDb");

            // Null or empty values are skipped, so an instance built with a blank RootUrl emits no
            // --urlroot.
            if (string.IsNullOrEmpty(ApplicationName) == false) args.Add("--name=" + ApplicationName);
            if (string.IsNullOrEmpty(Protocol) == false) args.Add("--protocol=" + Protocol.ToUpper());
            // The description is wrapped in single quotes without escaping, so a quote inside it
            // ends the value early.
            if (string.IsNullOrEmpty(Description) == false) args.Add("--desc='" + Description + "'");
            if (string.IsNullOrEmpty(RootUrl) == false) args.Add("--urlroot=" + RootUrl);

            // CommandLineArguments, Environment, ContentRootPath, PortNumber, ScalarTheme and the
            // credential properties are never emitted.
            return args.ToArray();
        }
        #endregion
    }
}
