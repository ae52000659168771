/*
 * Maps a string key to each backend's settings: name, description, address parts (URL, root URL,
 * protocol, port) and a list of reference strings.
 */
using System.Collections.Generic;

namespace GarteVia.Core.Settings;

public class BackendsSettings
{
    public const string Section = "Backends";

    public Dictionary<string, BackendSettings> Backends { get; init; } = [];
}
public class BackendSettings
{
    public string Name { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    /// <summary>
    /// Url, RootUrl, Protocol and PortNumber have public setters, unlike the other members, so they
    /// can change after construction.
    /// </summary>
    public string Url { get; set; } = string.Empty;
    public string RootUrl { get; set; } = string.Empty;
    public string Protocol { get; set; } = string.Empty; 
    public int PortNumber { get; set; } = 7000;
    public List<string> References { get; init; } = [];
}
