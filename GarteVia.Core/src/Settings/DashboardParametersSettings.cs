/*
 * Describes dashboard access: an admin password, users with name, full name and password, and role
 * entries that each list user names for one role.
 */
using ObvaTec.Enums;
using System.Collections.Generic;

namespace GarteVia.Core.Settings;

public class DashboardParametersSettings
{
    public string AdminPassword { get; set; } = string.Empty;
    public List<DashboardUserParametersSettings> Users { get; set; } = [];
    public List<DashboardRoleParametersSettings> Roles { get; set; } = [];
}
public class DashboardRoleParametersSettings
{
    public UserRole Role { get; set; }
    /// <summary>
    /// Refers to users by their name strings rather than by object, so a role entry matches a user
    /// only through the name text.
    /// </summary>
    public List<string> Users { get; set; } = [];
}
public class DashboardUserParametersSettings
{
    public string UserName { get; set; } = string.Empty;
    public string FullName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
}
/// <summary>
/// Combines the per-user fields with a list of roles, so one record can carry several roles at
/// once.
/// </summary>
public class DashboardUser
{
    public string UserName { get; set; } = string.Empty;
    public string FullName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public List<UserRole> Roles { get; set; } = [];
}
