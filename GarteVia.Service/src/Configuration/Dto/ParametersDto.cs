/*
 * Holds the database connection settings and the license server address as a mutable record, with
 * the configuration key for each setting and a parameterless default.
 */
using System.ComponentModel;

namespace GarteVia.Service.Configuration.Dto;

/// <summary>
/// The positional parameters only seed the explicitly declared settable properties, so every
/// setting stays writable after construction. Value equality still compares all five strings.
/// </summary>
public sealed record ParametersDto(string DatabaseServer, string DatabaseName, string DatabaseUser,
    string DatabasePassword, string LicenseServer)
{
    /// <summary>
    /// The configuration keys under which the parameters are kept (UpdateParameters writes them).
    /// </summary>
    public const string DatabaseServerConstName = "Parameters:Database:Server";
    public const string DatabaseNameConstName = "Parameters:Database:Name";
    public const string DatabaseUserConstName = "Parameters:Database:User";
    public const string DatabasePasswordConstName = "Parameters:Database:Password";
    public const string LicenseServerConstName = "Parameters:License:Server";

    [Description("Database Server")] public string DatabaseServer { get; set; } = DatabaseServer;

    [Description("Database Name")] public string DatabaseName { get; set; } = DatabaseName;

    [Description("Database user Name")] public string DatabaseUser { get; set; } = DatabaseUser;

    [Description("Password for the database user")]
    public string DatabasePassword { get; set; } = DatabasePassword;

    [Description("License server")] public string LicenseServer { get; set; } = LicenseServer;

    /// <summary>
    /// The four database settings start empty and only the license server gets a preset host.
    /// </summary>
    public ParametersDto() : this(string.Empty, string.Empty, string.Empty, string.Empty, "license.vendor.example")
    {
    }
}
