/*
 * Defines a database context deriving from BaseDbContext that hands its options and IDbInfo to the
 * base constructor.
 */
using Microsoft.EntityFrameworkCore;
using NLog;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;

namespace Jalvavel.Process.Services.SqlData
{
    public class ProcessDbContext:BaseDbContext
    {
        public ProcessDbContext(DbContextOptions<ProcessDbContext> options, IDbInfo dbInfo) : base(options, dbInfo)
        {            
        }

        /// <summary>
        /// Empty override, so the base OnConfiguring is never invoked for this context.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {            
        }
    }
}
