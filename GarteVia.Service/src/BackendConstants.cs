namespace GarteVia.Service;

/// <summary>
/// The values that the service host gives the child backends it starts.
/// </summary>
public static class BackendConstants
{
    public const string ProtocolHttp = "http";
    public const string ProtocolHttps = "https";

    /// <summary>
    /// The description of a child backend whose settings give none.
    /// </summary>
    public const string DefaultDescription = "GarteVia backend";

    /// <summary>
    /// The part of the host's application name that is replaced by the child backend's name.
    /// </summary>
    public const string BackendPlaceholder = "{Backend}";
}
