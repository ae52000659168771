namespace Jalvavel.Single.Constants;

/// <summary>
/// The user names of the API accounts that other services sign in with; they never stand in the
/// SQL user table. Written here: no part held them.
/// </summary>
public static class ApiUserNames
{
    public const string NoUser = "NoUser";
    public const string UserIdentreg = "UserIdentreg";
}
