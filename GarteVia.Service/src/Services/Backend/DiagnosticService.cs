/*
 * Gathers diagnostic facts about the running service, its host, its assembly metadata and its
 * database, and returns each as a Result, so callers get either a value or an Error instead of an
 * exception. Every public method logs a trace on entry, does its work synchronously and wraps the
 * value with Task.FromResult. Any exception is logged and turned into an UnexpectedError failure.
 * The list-returning methods pair each text line with a DiagnosticStatus, so one call can report
 * healthy and failing items together. The database methods first require all four connection
 * settings, and only then open the connection taken from the EF Core context.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Service.Services.SqlData;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ZalneBex.Core.SqlData;

namespace GarteVia.Service.Services.Backend;

public partial class DiagnosticService : IDiagnosticService
{
    /// <summary>
    /// Each dependency is checked before it is stored, so a partly built instance is never
    /// returned. The first null argument, checked in the order logger, dbInfo, dbContext, backend,
    /// decides which parameter name the ArgumentNullException carries.
    /// </summary>
    public DiagnosticService(ILogger<DiagnosticService> logger, IBackend backend, IDbInfo dbInfo,
        ServiceDbContext dbContext)
    {
        if (logger == null)
        {
            throw new ArgumentNullException(nameof(logger));
        }

        _logger = logger;

        if (dbInfo == null)
        {
            throw new ArgumentNullException(nameof(dbInfo));
        }

        _dbInfo = dbInfo;

        if (dbContext == null)
        {
            throw new ArgumentNullException(nameof(dbContext));
        }

        _dbContext = dbContext;

        if (backend == null)
        {
            throw new ArgumentNullException(nameof(backend));
        }

        _backend = backend;
    }

    /// <summary>
    /// Returns the file version string exactly as the attribute holds it, without parsing it. A
    /// malformed version string therefore still succeeds here, while DevelopmentBuild and
    /// BackendProperties would throw while parsing it.
    /// </summary>
    public async Task<Result<string>> BackendVersion()
    {
        _logger.LogTrace("Entering BackendVersion ...");
        try
        {
            // GetEntryAssembly can return null, so the assembly that contains this code is used
            // instead; the same entry-then-executing lookup is repeated in the other version and
            // metadata methods.
            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }

            if (assembly != null)
            {
                object[] attributes;
                // Only the first matching attribute is read; an empty array falls through to the
                // BackendVersionUnavailable failure below.
                attributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);
                if (attributes != null)
                {
                    if (attributes.Length > 0)
                    {
                        return await Task.FromResult(
                            Result.Success(((AssemblyFileVersionAttribute) attributes[0]).Version));
                    }
                }
            }

            // Reached when no file version attribute was found; this is returned as a failure
            // Result, not thrown.
            return await Task.FromResult(Result.Failure<string>(BackendVersionUnavailable()));
        }
        catch (Exception ex)
        {
            // The exception is logged here and its message is also folded into the returned Error,
            // so callers see the text without needing the log.
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<string>(UnexpectedError(ex)));
        }
    }

    public async Task<Result<bool>> DevelopmentBuild()
    {
        _logger.LogTrace("Entering DevelopmentBuild ...");
        try
        {
            Version version = null;

            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }

            if (assembly != null)
            {
                object[] attributes;
                attributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);
                if (attributes != null)
                {
                    if (attributes.Length > 0)
                    {
                        // The Version constructor throws on a string that is not two to four
                        // numeric parts; the outer catch then returns UnexpectedError rather than
                        // BackendVersionUnavailable.
                        version = new Version(((AssemblyFileVersionAttribute) attributes[0]).Version);
                    }
                }
            }

            // Null here means no attribute was found; an attribute that could not be parsed has
            // already left through the catch.
            if (version == null)
            {
                return await Task.FromResult(Result.Failure<bool>(BackendVersionUnavailable()));
            }

            return await Task.FromResult(Result.Success(version.Build == 9999));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<bool>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Reports whether a managed debugger is attached at the moment of the call; the value can
    /// change while the process runs, so it is read fresh each time.
    /// </summary>
    public async Task<Result<bool>> Debug()
    {
        _logger.LogTrace("Entering Debug ...");
        try
        {
            return await Task.FromResult(Result.Success(Debugger.IsAttached));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<bool>(UnexpectedError(ex)));
        }
    }

    public async Task<Result<string>> EnvironmentName()
    {
        _logger.LogTrace("Entering EnvironmentName ...");
        try
        {
            // Reads the hosting environment name through the backend's builder; a null Builder or
            // Environment surfaces as an UnexpectedError failure via the catch.
            return await Task.FromResult(Result.Success(_backend.Builder.Environment.EnvironmentName));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<string>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Collects the names of referenced backends, skipping null entries and null or empty names,
    /// then appends the backend's own name last. On success the list therefore has at least one
    /// entry, even when References is null or empty.
    /// </summary>
    public async Task<Result<List<string>>> BackendNames()
    {
        _logger.LogTrace("Entering BackendNames ...");
        try
        {
            var result = new List<string>();

            if (_backend.References != null && _backend.References.Count > 0)
            {
                foreach (var reference in _backend.References)
                {
                    if (reference != null)
                    {
                        if (!string.IsNullOrEmpty(reference.Name))
                        {
                            result.Add(reference.Name);
                        }
                    }
                }
            }

            // Added unconditionally after the loop, without the emptiness check applied to the
            // references.
            result.Add(_backend.Name);

            return await Task.FromResult(Result.Success(result));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<List<string>>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Builds a summary list in fixed order: environment name, debugger state, the
    /// development-build flag when a version was found, and the backend count. Every entry is
    /// marked Ok.
    /// </summary>
    public async Task<Result<List<Tuple<string, DiagnosticStatus>>>> BackendProperties()
    {
        _logger.LogTrace("Entering BackendProperties ...");
        try
        {
            var result = new List<Tuple<string, DiagnosticStatus>>();
            Version version = null;

            result.Add(new Tuple<string, DiagnosticStatus>(
                $"Environment name: {_backend.Builder.Environment.EnvironmentName};", DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>(
                $"Debugger attached: {Debugger.IsAttached};", DiagnosticStatus.Ok));

            // The version lookup has its own catch, but it still returns a failure, so the
            // environment and debugger entries already gathered are dropped.
            try
            {
                Assembly assembly = Assembly.GetEntryAssembly();
                if (assembly == null)
                {
                    assembly = Assembly.GetExecutingAssembly();
                }

                if (assembly != null)
                {
                    object[] attributes;
                    attributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);
                    if (attributes != null)
                    {
                        if (attributes.Length > 0)
                        {
                            version = new Version(((AssemblyFileVersionAttribute) attributes[0]).Version);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unexpected error; ");
                return await Task.FromResult(Result.Failure<List<Tuple<string, DiagnosticStatus>>>(UnexpectedError(ex)));
            }

            // When no file version attribute exists, the development-build line is omitted instead
            // of failing the call.
            if (version != null)
            {
                result.Add(new Tuple<string, DiagnosticStatus>(
                    $"Development build: {version.Build == 9999};", DiagnosticStatus.Ok));
            }

            // The count is the referenced backends plus one for this backend itself; with three
            // references the line reads "Backends: 4;".
            result.Add(new Tuple<string, DiagnosticStatus>(
                $"Backends: {_backend.References?.Count + 1};", DiagnosticStatus.Ok));

            return await Task.FromResult(Result.Success(result));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<List<Tuple<string, DiagnosticStatus>>>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Reports host and process facts read directly from System.Environment, each marked Ok. None
    /// of the reads is guarded on its own, so any one that throws turns the whole call into an
    /// UnexpectedError failure.
    /// </summary>
    public async Task<Result<List<Tuple<string, DiagnosticStatus>>>> HostProperties()
    {
        _logger.LogTrace("Entering HostProperties ...");
        try
        {
            var result = new List<Tuple<string, DiagnosticStatus>>();

            result.Add(new Tuple<string, DiagnosticStatus>($"Computer name: {System.Environment.UserName}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"Host name: {System.Environment.MachineName}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"User domain name: {System.Environment.UserDomainName}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"Operating system 64 bit: {System.Environment.Is64BitOperatingSystem}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"Runtime version: {System.Environment.Version}",
                DiagnosticStatus.Ok));
            // Enum.GetName renders the PlatformID value as its member name, such as Win32NT or
            // Unix.
            result.Add(new Tuple<string, DiagnosticStatus>($"Operating system version: {Enum.GetName(typeof(PlatformID), System.Environment.OSVersion.Platform)}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"Host name: {string.Format(@"{0}\{1}", System.Environment.GetEnvironmentVariable("USERDOMAIN"), System.Environment.GetEnvironmentVariable("USERNAME"), System.Environment.MachineName)}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"Current directory: {System.Environment.CurrentDirectory}",
                DiagnosticStatus.Ok));
            result.Add(new Tuple<string, DiagnosticStatus>($"OS Version: {System.Environment.OSVersion}",
                DiagnosticStatus.Ok));
            // ServicePack is an empty string on systems that report none, which leaves the text
            // after the colon blank.
            result.Add(new Tuple<string, DiagnosticStatus>($"Service pack: {System.Environment.OSVersion.ServicePack}",
                DiagnosticStatus.Ok));

            return await Task.FromResult(Result.Success(result));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<List<Tuple<string, DiagnosticStatus>>>(UnexpectedError(ex)));
        }
    }

    public async Task<Result<List<Tuple<string, DiagnosticStatus>>>> ApplicationProperties()
    {
        _logger.LogTrace("Entering ApplicationProperties ...");
        try
        {
            var result = new List<Tuple<string, DiagnosticStatus>>();

            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }

            if (assembly != null)
            {
                object[] attributes;
                attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);
                if (attributes != null)
                {
                    if (attributes.Length > 0)
                    {
                        result.Add(new Tuple<string, DiagnosticStatus>(
                            $"Company: {((AssemblyCompanyAttribute) attributes[0]).Company}", DiagnosticStatus.Ok));
                    }
                }

                attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true);
                if (attributes != null)
                {
                    if (attributes.Length > 0)
                    {
                        result.Add(new Tuple<string, DiagnosticStatus>(
                            $"Copyright: {((AssemblyCopyrightAttribute) attributes[0]).Copyright}",
                            DiagnosticStatus.Ok));
                    }
                }

                attributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);
                if (attributes != null)
                {
                    if (attributes.Length > 0)
                    {
                        result.Add(new Tuple<string, DiagnosticStatus>(
                            $"Version: {((AssemblyFileVersionAttribute) attributes[0]).Version}",
                            DiagnosticStatus.Ok));
                    }
                }
            }

            return await Task.FromResult(Result.Success(result));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<List<Tuple<string, DiagnosticStatus>>>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Reports the configured server and database name as Ok, or as Error lines when empty. Error
    /// entries for the user and password settings are added only when those settings are empty, and
    /// their values are never written into the list.
    /// </summary>
    public async Task<Result<List<Tuple<string, DiagnosticStatus>>>> DatabaseProperties()
    {
        _logger.LogTrace("Entering DatabaseProperties ...");
        try
        {
            var result = new List<Tuple<string, DiagnosticStatus>>();

            if (!string.IsNullOrEmpty(_dbInfo.DatabaseServer))
            {
                result.Add(new Tuple<string, DiagnosticStatus>(
                    $"Database server: {_dbInfo.DatabaseServer}",
                    DiagnosticStatus.Ok));
            }
            else
            {
                // An empty server still yields a line, so on success the list always holds at
                // least the server and name entries.
                result.Add(new Tuple<string, DiagnosticStatus>(
                    "Database server: not available;", DiagnosticStatus.Error));
            }

            if (!string.IsNullOrEmpty(_dbInfo.DatabaseName))
            {
                result.Add(new Tuple<string, DiagnosticStatus>(
                    $"Database name: {_dbInfo.DatabaseName}",
                    DiagnosticStatus.Ok));
            }
            else
            {
                result.Add(new Tuple<string, DiagnosticStatus>(
                    "Database name: not available;", DiagnosticStatus.Error));
            }

            if (string.IsNullOrEmpty(_dbInfo.DatabaseUser))
            {
                result.Add(new Tuple<string, DiagnosticStatus>(
                    "Database user: present;",
                    DiagnosticStatus.Error));
            }

            if (string.IsNullOrEmpty(_dbInfo.DatabasePassword))
            {
                result.Add(new Tuple<string, DiagnosticStatus>(
                    "Database password: present;",
                    DiagnosticStatus.Error));
            }

            return await Task.FromResult(Result.Success(result));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<List<Tuple<string, DiagnosticStatus>>>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Returns true only when server, name, user and password are all non-empty. Any missing
    /// setting gives a successful Result of false rather than a failure, so callers must check the
    /// value as well as success.
    /// </summary>
    public async Task<Result<bool>> DatabaseConfigured()
    {
        _logger.LogTrace("Entering DatabaseConfigured ...");
        try
        {
            if (!string.IsNullOrEmpty(_dbInfo.DatabaseServer))
            {
                if (!string.IsNullOrEmpty(_dbInfo.DatabaseName))
                {
                    if (!string.IsNullOrEmpty(_dbInfo.DatabaseUser))
                    {
                        if (!string.IsNullOrEmpty(_dbInfo.DatabasePassword))
                        {
                            return await Task.FromResult(Result.Success(true));
                        }
                    }
                }
            }

            return await Task.FromResult(Result.Success(false));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<bool>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Checks that a connection can be opened. Missing settings give Success(false), an Open that
    /// throws gives a failure carrying the exception text, and a successful Open gives
    /// Success(true).
    /// </summary>
    public async Task<Result<bool>> DatabaseAccessDapper()
    {
        _logger.LogTrace("Entering DatabaseAccessDapper ...");
        try
        {
            // The four settings are checked in turn, and the first empty one returns before any
            // connection is requested from the context.
            if (string.IsNullOrEmpty(_dbInfo.DatabaseServer))
            {
                return await Task.FromResult(Result.Success(false));
            }

            if (string.IsNullOrEmpty(_dbInfo.DatabaseName))
            {
                return await Task.FromResult(Result.Success(false));
            }

            if (string.IsNullOrEmpty(_dbInfo.DatabaseUser))
            {
                return await Task.FromResult(Result.Success(false));
            }

            if (string.IsNullOrEmpty(_dbInfo.DatabasePassword))
            {
                return await Task.FromResult(Result.Success(false));
            }

            // The connection is obtained from the EF Core context without being opened; this
            // method opens it itself.
            using (var dbConnection = _dbContext.Database.GetDbConnection())
            {
                try
                {
                    // The inner catch returns a failure while the finally still runs, so Close is
                    // called whether Open succeeded or threw.
                    try
                    {
                        dbConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Unexpected error; ");
                        return await Task.FromResult(Result.Failure<bool>(UnexpectedError(ex)));
                    }
                }
                finally
                {
                    dbConnection.Close();
                }

                // Reached only when Open did not throw; no query is sent, so success means only
                // that a connection could be established.
                return await Task.FromResult(Result.Success(true));
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<bool>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Opens the context's connection and collects server details. Without all four settings it
    /// returns an empty successful list and never touches the database.
    /// </summary>
    public async Task<Result<List<Tuple<string, DiagnosticStatus>>>> DatabaseAccessSelects()
    {
        _logger.LogTrace("Entering DatabaseAccessSelects ...");
        try
        {
            var result = new List<Tuple<string, DiagnosticStatus>>();

            if (!string.IsNullOrEmpty(_dbInfo.DatabaseServer))
            {
                if (!string.IsNullOrEmpty(_dbInfo.DatabaseName))
                {
                    if (!string.IsNullOrEmpty(_dbInfo.DatabaseUser))
                    {
                        if (!string.IsNullOrEmpty(_dbInfo.DatabasePassword))
                        {
                            using (var dbConnection = _dbContext.Database.GetDbConnection())
                            {
                                try
                                {
                                    try
                                    {
                                        // Both the ServerVersion property and the @@version query
                                        // are reported, so a successful run carries two
                                        // engine-version lines.
                                        dbConnection.Open();

                                        result.Add(new Tuple<string, DiagnosticStatus>(
                                            $"DB engine version: {dbConnection.ServerVersion};", DiagnosticStatus.Ok));

                                        result.Add(new Tuple<string, DiagnosticStatus>(
                                            "Database connection: open;", DiagnosticStatus.Ok));

                                        using (var command = dbConnection.CreateCommand())
                                        {
                                            string sqlQuery;
                                            // @@version is a SQL Server global, so this query
                                            // relies on the context using a SQL Server connection.
                                            sqlQuery = "SELECT @@version;";
                                            command.CommandText = sqlQuery;

                                            using (var reader = command.ExecuteReader())
                                            {
                                                if (reader.Read())
                                                {
                                                    result.Add(new Tuple<string, DiagnosticStatus>(
                                                        $"DB engine version: {reader.GetString(0)};", DiagnosticStatus.Ok));
                                                }
                                            }
                                        }

                                        using (var command = dbConnection.CreateCommand())
                                        {
                                            string sqlQuery;
                                            // The database name comes from the open connection and
                                            // is passed as a parameter rather than built into the
                                            // SQL text.
                                            sqlQuery = "SELECT compatibility_level FROM sys.databases WHERE name = @name;";
                                            command.CommandText = sqlQuery;

                                            var parameter = command.CreateParameter();
                                            parameter.ParameterName = "@name";
                                            parameter.Value = dbConnection.Database;
                                            command.Parameters.Add(parameter);

                                            using (var reader = command.ExecuteReader())
                                            {
                                                if (reader.Read())
                                                {
                                                    // compatibility_level is a tinyint in sys.databases,
                                                    // hence GetByte; a type mismatch would throw and be
                                                    // caught below as an Error entry.
                                                    result.Add(new Tuple<string, DiagnosticStatus>(
                                                        $"DB compatibility level: {reader.GetByte(0)};",
                                                        DiagnosticStatus.Ok));
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any failure from Open onward becomes an Error entry
                                        // instead of a failed Result. Lines gathered before the
                                        // failure are kept, and the call still succeeds.
                                        result.Add(new Tuple<string, DiagnosticStatus>(
                                            $"Exception caught: {ex.Message};",
                                            DiagnosticStatus.Error));
                                    }
                                }
                                finally
                                {
                                    // Close runs on every path; closing a connection that never
                                    // opened is allowed by DbConnection.
                                    dbConnection.Close();
                                }
                            }
                        }
                    }
                }
            }

            return await Task.FromResult(Result.Success(result));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error; ");
            return await Task.FromResult(Result.Failure<List<Tuple<string, DiagnosticStatus>>>(UnexpectedError(ex)));
        }
    }

    /// <summary>
    /// Receives a trace entry from every public method on entry and an error entry from every catch
    /// block.
    /// </summary>
    private readonly ILogger<DiagnosticService> _logger;

    /// <summary>
    /// The _backend variable
    /// </summary>
    private readonly IBackend _backend;

    /// <summary>
    /// The _dbInfo
    /// </summary>
    private readonly IDbInfo _dbInfo;

    /// <summary>
    /// The _dbContext
    /// </summary>
    private readonly ServiceDbContext _dbContext;

    /// <summary>
    /// Codes attached to the Errors built by the two factory methods below, so callers can tell a
    /// missing version from an exception.
    /// </summary>
    public enum DiagnosticServiceErrors
    {
        BackendVersionUnavailable,

        UnexpectedError,
    }

    /// <summary>
    /// Builds the failure used when no file version attribute is found; it is static and reads no
    /// instance state.
    /// </summary>
    public static Error BackendVersionUnavailable()
    {
        return new Error(DiagnosticServiceErrors.BackendVersionUnavailable, "Could not retrieve backend version;");
    }

    /// <summary>
    /// Builds the message as a fixed prefix followed by the exception's own message, for example
    /// "Unexpected error; Timeout expired". Because ex.Message is read, ex must not be null.
    /// </summary>
    public static Error UnexpectedError(Exception ex)
    {
        return new Error(DiagnosticServiceErrors.UnexpectedError, "Unexpected error; " + ex.Message);
    }
}
