/*
 * Shared names for API-key authentication: header, scheme, display name, plus the authentication
 * cookie.
 */
namespace GarteVia.Core.Authentication;

public static class AuthenticationConstants
{
    public const string ApiKeyHeaderName = "X-Api-Key";
    public const string ApiKeyScheme = "ApiKey";
    public const string ApiKeyDisplayName = "API Key";
    public const string CookieName = "GarteViaAuth";
}
