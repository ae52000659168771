/*
 * Entity Framework Core context for authentication data, exposing eight entity sets covering
 * users, user groups and their functions, employees, companies and modules. The constructor passes
 * the options and IDbInfo to BaseDbContext. The empty OnConfiguring override means the provider
 * comes only from the options built in the AddDbContext callback. When no database is configured,
 * the context therefore has no provider.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Employee;
using ZalneBex.Default.Entities.Common.Module;
using ZalneBex.Default.Entities.Common.ModuleCategory;
using ZalneBex.Default.Entities.Common.ModuleFunction;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Common.UserGroup;
using ZalneBex.Default.Entities.Common.UserGroupFunction;
using ZalneBex.Default.SqlData;

namespace Jalvavel.Authentication.Services.SqlData;

public class AuthenticationDbContext : BaseDbContext
{
    #region Properties
    public virtual DbSet<EmployeeEntity> Employees { get; set; }
    public virtual DbSet<UserEntity> Users { get; set; }
    public virtual DbSet<UserGroupFunctionEntity> UserGroupFunctions { get; set; }
    public virtual DbSet<UserGroupEntity> UserGroups { get; set; }
    public virtual DbSet<CompanyEntity> Companies { get; set; }
    public virtual DbSet<ModuleEntity> Modules { get; set; }
    public virtual DbSet<ModuleCategoryEntity> ModuleCategories { get; set; }
    public virtual DbSet<ModuleFunctionEntity> ModuleFunctions { get; set; }
    #endregion

    public AuthenticationDbContext(DbContextOptions<AuthenticationDbContext> options, IDbInfo dbInfo) : base(options, dbInfo)
    {
    }

    /// <summary>
    /// The override does not call the base method, so any configuration in
    /// BaseDbContext.OnConfiguring is skipped and the injected options are used unchanged.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
    }
}
