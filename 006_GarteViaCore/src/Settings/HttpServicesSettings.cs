namespace GarteVia.Core.Settings;

public class HttpServicesSettings
{
    internal const string Section = "Services";
    /// <summary>
    /// Resolves to the full key "Services:TimeoutInSeconds". The timeout defaults to 30 seconds.
    /// </summary>
    internal const string TimeoutSettings = $"{Section}:TimeoutInSeconds";
    public int TimeoutInSeconds { get; init; } = 30;
}
