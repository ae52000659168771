/*
 * Connection details for one database: server, database name and credentials.
 */
namespace GarteVia.Core.Context;

public interface IDatabaseContext
{
    string ServerName { get; set; }
    string DatabaseName { get; set; }
    string UserName { get; set; }
    string Password { get; set; }
}
