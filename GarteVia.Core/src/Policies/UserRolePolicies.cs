/*
 * Named authorization policies for single roles and for role-or-service combinations; each name
 * comes from nameof, so renaming a field changes its policy name.
 */
namespace GarteVia.Core.Policies;

public static class UserRolePolicies
{
    public static Policy UserRole = new(nameof(UserRole));
    public static Policy SpUserRole = new(nameof(SpUserRole));
    public static Policy SpDeveloperRole = new(nameof(SpDeveloperRole));
    
    public static Policy ServiceRole = new(nameof(ServiceRole));
    
    public static Policy UserOrServiceRole = new(nameof(UserOrServiceRole));
    public static Policy SpUserOrServiceRole = new(nameof(SpUserOrServiceRole));
    public static Policy SpDeveloperOrServiceRole = new(nameof(SpDeveloperOrServiceRole));
}
