namespace Jalvavel.Authorization.Services;

/// <summary>
/// The relay of authorization information that the authorization application registers; no caller
/// uses a member of it yet.
/// </summary>
public class AuthorizationInformationRelay : IAuthorizationInformationRelay
{
}
