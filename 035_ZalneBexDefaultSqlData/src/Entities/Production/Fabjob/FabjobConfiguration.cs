#nullable disable
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.SqlData.EntityTypeConfiguration;
using ZalneBex.Default.SqlData.EntityTypeConfiguration.AzureBlobStorage;

namespace ZalneBex.Default.SqlData.Entities.Production.Fabjob
{
    /// <summary>
    /// No mapping rules here; fabrication jobs rely on the base configuration and EF Core
    /// conventions alone.
    /// </summary>
    sealed class FabjobConfiguration : EntityTypeConfiguration<FabjobEntity>
    {
        public FabjobConfiguration()
        {
        }
    }
}
