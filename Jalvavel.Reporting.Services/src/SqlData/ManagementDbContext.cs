using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;

namespace Jalvavel.Reporting.Services.SqlData;

/// <summary>
/// The management database context that AddSpManagementDatabaseServices registers; like DataDbContext, it takes
/// its provider only from the options passed in.
/// </summary>
public class ManagementDbContext(DbContextOptions<ManagementDbContext> options, IDbInfo dbInfo)
    : BaseDbContext(options, dbInfo)
{
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
    }
}
