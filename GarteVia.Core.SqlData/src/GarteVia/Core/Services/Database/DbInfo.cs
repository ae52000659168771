/*
 * Resolves the database connection settings and the current user's identity once, in the
 * constructor. Each value comes from the database context first and falls back to configuration
 * keys. The stored user name and password go through Vigenere.Decrypt only when they are
 * non-empty. IsDatabaseConfigured reports whether all four connection values are present, and
 * GetConnectionString joins them with fixed options into one connection string.
 */
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Context;
using ObvaTec.Errors;
using ZalneBex.Core.SqlData;
using Jalvavel.Single.Cryptography;

namespace GarteVia.Core.Services.Database;

public class DbInfo : IDbInfo
{
    public string DatabaseServer { get; private set; }

    public string DatabaseName { get; private set; }

    public string DatabaseUser { get; private set; }

    public string DatabasePassword { get; private set; }

    public Guid? UserGuid { get; private set; }

    public int? UserId { get; private set; }

    public string UserLogin { get; private set; }

    private readonly ILogger<DbInfo> logger;
    private readonly IDatabaseContext databaseContext;
    private readonly IDbUserContext dbUserContext;
    private readonly IConfiguration configuration;

    /// <summary>
    /// Builds the error for an empty or default configuration, tagged with
    /// DbInfoErrors.BadConfiguration.
    /// </summary>
    public static Error BadConfiguration() => new Error(DbInfoErrors.BadConfiguration,
        "Конфигурация базы данных пуста или равна значению по умолчанию");

    public DbInfo(ILogger<DbInfo> logger, IDatabaseContext databaseContext, IDbUserContext dbUserContext, IConfiguration configuration)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.databaseContext = databaseContext ?? throw new ArgumentNullException(nameof(databaseContext));
        this.dbUserContext = dbUserContext ?? throw new ArgumentNullException(nameof(dbUserContext));
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));

        // Only null falls back to configuration; an empty string from the context is kept and
        // later makes IsDatabaseConfigured return false.
        var server = this.databaseContext.ServerName ?? configuration.GetValue<string>("NormeLinbase.Server");
        DatabaseServer = server;
        var dbName = this.databaseContext.DatabaseName ?? configuration.GetValue<string>("NormeLinbase.Database");
        DatabaseName = dbName;
        var encryptedUser = this.databaseContext.UserName ?? configuration.GetValue<string>("NormeLinbase.UserName");

        var encryptedPass = this.databaseContext.Password ?? configuration.GetValue<string>("NormeLinbase.Password");

        // When the source value is null or empty, the property stays null rather than being
        // decrypted.
        if (!string.IsNullOrEmpty(encryptedUser))
            DatabaseUser = Vigenere.Decrypt(encryptedUser);

        if (!string.IsNullOrEmpty(encryptedPass))
            DatabasePassword = Vigenere.Decrypt(encryptedPass);

        // Missing identity values become Guid.Empty and -1, so UserGuid and UserId are never null
        // after construction; UserLogin stays null only if both Login and UserName are null.
        UserGuid = this.dbUserContext.Guid ?? Guid.Empty;
        UserId = this.dbUserContext.Id ?? -1;
        UserLogin = this.dbUserContext.Login ?? this.dbUserContext.UserName;
    }

    public bool IsDatabaseConfigured()
    {
        return !string.IsNullOrEmpty(DatabaseServer)
            && !string.IsNullOrEmpty(DatabaseName)
            && !string.IsNullOrEmpty(DatabaseUser)
            && !string.IsNullOrEmpty(DatabasePassword);
    }

    /// <summary>
    /// Does not check IsDatabaseConfigured first; a null field is formatted as empty, so a null
    /// server gives "Server=;Database=...".
    /// </summary>
    public string GetConnectionString()
    {
        var sb = new StringBuilder();
        sb.AppendFormat("Server={0}", DatabaseServer);
        sb.AppendFormat(";Database={0}", DatabaseName);
        sb.AppendFormat(";User id={0}", DatabaseUser);
        sb.AppendFormat(";Password={0}", DatabasePassword);
        sb.Append(";Trusted_Connection=False");
        sb.Append(";MultipleActiveResultSets=True");
        sb.Append(";Encrypt=false");

        return sb.ToString();
    }

    public enum DbInfoErrors
    {
        BadConfiguration
    }
}
