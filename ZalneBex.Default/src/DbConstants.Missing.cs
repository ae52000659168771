namespace ZalneBex.Default;

/// <summary>
/// Written here: the names of the default database that callers use, which no part held (004's profile replace names the
/// schema of the profile table it leaves out when it repoints a profile's references). "dbo" is SQL Server's default
/// schema, where the tables of this database stand.
/// </summary>
public static class DbConstants
{
    public const string Schema = "dbo";
}
