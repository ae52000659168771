/*
 * Holds a list of application entries, each giving a name, description, platform, provider, a SQL
 * authentication flag, an API key and a default user name.
 */
using ObvaTec.Enums;
using System.Collections.Generic;

namespace GarteVia.Core.Settings;

public sealed class ApplicationsSettings
{
    internal const string Section = "Applications";

    /// <summary>
    /// Starts as an empty list, so an object built without entries has zero items rather than null.
    /// </summary>
    public List<ApplicationSettings> Applications { get; init; } = [];
}
public class ApplicationSettings
{
    public string Name { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public ApplicationPlatform Platform { get; init; }
    public ApplicationProvider Provider { get; init; }
    public bool SqlAuthentication { get; init; } = false;
    public string ApiKey { get; init; } = string.Empty;
    public string DefaultUser { get; init; } = string.Empty;
}
