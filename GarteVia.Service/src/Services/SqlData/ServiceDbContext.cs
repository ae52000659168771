/*
 * SQL Server data context for the service, built on BaseDbContext and configured only through
 * injected options.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;

namespace GarteVia.Service.Services.SqlData
{
    public class ServiceDbContext: BaseDbContext
    {
        /// <summary>
        /// The options are typed to ServiceDbContext so DI can resolve them for this context.
        /// IDbInfo is passed unchanged to the base.
        /// </summary>
        public ServiceDbContext(DbContextOptions<ServiceDbContext> options,
            IDbInfo dbInfo)
            : base(options, dbInfo)
        {
        }

        /// <summary>
        /// Overriding without calling base.OnConfiguring means the base class's configuration step
        /// does not run here.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }
     
    }
}
