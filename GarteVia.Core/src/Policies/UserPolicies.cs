namespace GarteVia.Core.Policies;

public static class UserPolicies
{
    /// <summary>
    /// Matches a user holding a user token who is neither an Jalvavel user nor an Jalvavel
    /// developer; a null SpUserToken also counts as not being either.
    /// </summary>
    public static Policy AuthenticatedUser = new(nameof(AuthenticatedUser));
    public static Policy SpDeveloper = new(nameof(SpDeveloper));
    public static Policy SpUser = new(nameof(SpUser));
    public static Policy User = new(nameof(User));
}
