namespace ZalneBex.Core.SqlData;

/// <summary>
/// Where the database is and who the current user is.
/// </summary>
public interface IDbInfo
{
    string DatabaseServer { get; }

    string DatabaseName { get; }

    string DatabaseUser { get; }

    string DatabasePassword { get; }

    int? UserId { get; }

    bool IsDatabaseConfigured();

    string GetConnectionString();
}
