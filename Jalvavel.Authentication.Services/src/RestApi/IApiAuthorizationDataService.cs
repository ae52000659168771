namespace Jalvavel.Authentication.Services.RestApi;

/// <summary>
/// The REST data service of the authorization back end that AddAuthenticationServices registers; no caller
/// uses a member of it yet.
/// </summary>
public interface IApiAuthorizationDataService
{
}
