/*
 * Data EF Core context over BaseDbContext; it passes the options and IDbInfo through unchanged.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;

namespace Jalvavel.Reporting.Services.SqlData;

public class DataDbContext(DbContextOptions<DataDbContext> options, IDbInfo dbInfo)
    : BaseDbContext(options, dbInfo)
{
    /// <summary>
    /// Does not call base.OnConfiguring, so the provider comes only from the injected options.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        
    }
}
