namespace Jalvavel.Single.Constants;

/// <summary>
/// Keys of the authentication entries kept in the memory cache. Written here: no part held them.
/// </summary>
public static class AuthConstants
{
    /// <summary>
    /// A refresh token is cached under this prefix followed by the user's Guid; logout removes it
    /// under "refreshtoken-" plus the same Guid.
    /// </summary>
    public const string TokenCachePrefix = "refreshtoken-";
}
