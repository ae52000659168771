/*
 * Carries an issuer, audience and secret that only this assembly can read, plus access and refresh
 * lifetimes in minutes, and key names for API key subsections.
 */
namespace GarteVia.Core.Settings;

public sealed class AuthenticationSettings
{
    internal const string Section = "Authentication";
    internal const string ApiKeysSection = "ApiKeys";
    /// <summary>
    /// The colon joins nested configuration keys, so this becomes "ApiKeys:Windows" and the next
    /// one "ApiKeys:Applications".
    /// </summary>
    internal const string WindowsKeySection = $"{ApiKeysSection}:Windows";
    internal const string ApplicationKeysSection = $"{ApiKeysSection}:Applications";
    internal string Issuer { get; init; } = string.Empty;
    internal string Audience { get; init; } = string.Empty;
    internal string Secret { get; init; } = string.Empty;
    public int ExpirationInMinutes { get; init; } = 5;
    public int RefreshExpirationInMinutes { get; init; } = 1440; // 24 hours
}
