using Microsoft.AspNetCore.Http;

namespace GarteVia.Core.Context;

/// <summary>
/// Database context implementation that reads database connection information from HTTP headers.
/// </summary>
public class DatabaseContext : IDatabaseContext
{
    /// <summary>
    /// HTTP header name for the database server.
    /// </summary>
    public const string ServerHeaderName = "X-DB-Server";
    /// <summary>
    /// HTTP header name for the database name.
    /// </summary>
    public const string DatabaseNameHeaderName = "X-DB-Database";
    /// <summary>
    /// HTTP header name for the database user name.
    /// </summary>
    public const string UserNameHeaderName = "X-DB-User";
    /// <summary>
    /// HTTP header name for the database password.
    /// </summary>
    public const string PasswordHeaderName = "X-DB-Password";

    public string? ServerName { get; set; }
    public string? DatabaseName { get; set; }
    public string? UserName { get; set; }
    public string? Password { get; set; }

    /// <summary>
    /// Initializes a new instance of <see cref="DatabaseContext"/> reading values from the current HTTP request headers.
    /// </summary>
    /// <param name="httpContextAccessor">Accessor for the current HTTP context.</param>
    public DatabaseContext(IHttpContextAccessor httpContextAccessor)
    {
        if (httpContextAccessor.HttpContext?.Request.Headers is { } headers)
        {
            if (headers.TryGetValue(ServerHeaderName, out var server))
                ServerName = server.ToString();
            if (headers.TryGetValue(DatabaseNameHeaderName, out var database))
                DatabaseName = database.ToString();
            if (headers.TryGetValue(UserNameHeaderName, out var user))
                UserName = user.ToString();
            if (headers.TryGetValue(PasswordHeaderName, out var password))
                Password = password.ToString();
        }
    }
}
