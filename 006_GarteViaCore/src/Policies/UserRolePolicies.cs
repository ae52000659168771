using GarteVia.Core.Users;

namespace GarteVia.Core.Policies;

public static class UserRolePolicies
{
    /// <summary>
    /// Matches on the single AssignedRole, so each user falls under exactly one of these role
    /// policies.
    /// </summary>
    public static Policy UserRole = new("User", user => user is { AssignedRole: Users.UserRole.User });
    public static Policy SpUserRole = new("User", user => user is { AssignedRole: Users.UserRole.SpUser });
    public static Policy SpDeveloperRole = new("User", user => user is { AssignedRole: Users.UserRole.SpDeveloper });
    
    public static Policy ServiceRole = new("User", user => user is { AssignedRole: Users.UserRole.Service });
    
    /// <summary>
    /// The combined policies add the Service role, so service callers pass wherever that role is
    /// allowed.
    /// </summary>
    public static Policy UserOrServiceRole = new("User", user => user is { AssignedRole: Users.UserRole.User or Users.UserRole.Service });
    public static Policy SpUserOrServiceRole = new("User", user => user is { AssignedRole: Users.UserRole.SpUser or Users.UserRole.Service });
    public static Policy SpDeveloperOrServiceRole = new("User", user => user is { AssignedRole: Users.UserRole.SpDeveloper or Users.UserRole.Service });
}
