namespace GarteVia.Core.Settings;

public class HttpServicesSettings
{
    internal const string Section = "Services";
    /// <summary>
    /// Resolves to the full key "Services:TimeoutInSeconds". The timeout defaults to 30 seconds.
    /// </summary>
    internal const string TimeoutSettings = $"{Section}:TimeoutInSeconds";
    public int TimeoutInSeconds { get; init; } = 30;

    /// <summary>
    /// The base address of each application that HttpService sends to ("Services:DataUri", for one); a request's
    /// relative url is appended to it.
    /// </summary>
    public string BackendUri { get; init; } = string.Empty;
    public string CoreUri { get; init; } = string.Empty;
    public string UpdaterUri { get; init; } = string.Empty;
    public string SetupUri { get; init; } = string.Empty;
    public string SchedulerUri { get; init; } = string.Empty;
    public string LoggerUri { get; init; } = string.Empty;
    public string LogReceiverUri { get; init; } = string.Empty;
    public string HtmlUri { get; init; } = string.Empty;
    public string DownloadUri { get; init; } = string.Empty;
    public string ClientDiscoveryUri { get; init; } = string.Empty;
    public string NodeDiscoveryUri { get; init; } = string.Empty;
    public string DataUri { get; init; } = string.Empty;
    public string StockUri { get; init; } = string.Empty;
}
