namespace Jalvavel.Authentication.Application;

/// <summary>
/// The OpenAPI group names that the authentication endpoints are listed under.
/// </summary>
public static class Tags
{
    public const string Auth = "Auth";
}
