namespace ObvaTec.Parameters;

/// <summary>
/// Defines parameters keys supported on the application.
/// </summary>
public enum ApplicationParameters
{
    /// <summary>
    /// API keys
    /// </summary>
    ApiKeys,

    /// <summary>
    /// Specifies the parameters defined for database connectivity.
    /// </summary>
    DataBaseUpdate,

    /// <summary>
    /// Specifies the parameters defined for certificates used in mail connectivity.
    /// </summary>
    MailCertificateAuthentication,

    /// <summary>
    /// Specifies the parameters defined for how to reach the database.
    /// </summary>
    DataBaseAccess,

    /// <summary>
    /// General database parameters that should be used on all database. otherwise you use a set of special parameters (DataBaseUpdate).
    /// </summary>
    DataBaseCommon,

    /// <summary>
    /// Connection strings
    /// </summary>
    ConnectionStrings,

    /// <summary>
    /// OAuth2 client
    /// </summary>
    OAuth2Client,

    /// <summary>
    /// General parameters specific to a given application.
    /// </summary>
    Special,

    /// <summary>
    /// Azure Storage
    /// </summary>
    AzureStorage,
}
