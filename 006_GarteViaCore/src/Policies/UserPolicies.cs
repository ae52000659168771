using GarteVia.Core.Users;

namespace GarteVia.Core.Policies;

public static class UserPolicies
{
    /// <summary>
    /// Matches a user holding a user token who is neither an Jalvavel user nor an Jalvavel
    /// developer; a null SpUserToken also counts as not being either.
    /// </summary>
    public static Policy AuthenticatedUser = new("User", user => user is { IsCurrentUserAssignedToUserToken: true, SpUserToken: null or ({ IsCurrentUserAssignedToSpUserToken: false } and { IsCurrentUserAssignedToSpDeveloperToken: false }) });
    /// <summary>
    /// Every policy here is registered under the name "User", so the name alone cannot tell them
    /// apart.
    /// </summary>
    public static Policy SpDeveloper = new("User", user => user is { IsCurrentUserAssignedToSpDeveloperToken: true });
    public static Policy SpUser = new("User", user => user is { IsCurrentUserAssignedToSpUserToken: true });
    public static Policy User = new("User", user => user is { IsCurrentUserAssignedToUserToken: true });
}
