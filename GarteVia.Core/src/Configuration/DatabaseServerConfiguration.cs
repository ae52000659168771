/*
 * Plain settings holder for reaching a database server; each value defaults to an empty string,
 * never null.
 */
namespace GarteVia.Core.Configuration;

public class DatabaseServerConfiguration
{
    public string DatabaseServer { get; set; } = string.Empty;

    public string DatabaseName { get; set; } = string.Empty;

    public string DatabaseUser { get; set; } = string.Empty;

    public string DatabasePassword { get; set; } = string.Empty;
}
