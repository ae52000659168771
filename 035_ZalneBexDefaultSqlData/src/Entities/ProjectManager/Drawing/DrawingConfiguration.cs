#nullable disable
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Figures.Cutter;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.SqlData.EntityTypeConfiguration;
using ZalneBex.Default.SqlData.EntityTypeConfiguration.AzureBlobStorage;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Drawing
{
    /// <summary>
    /// Empty constructor adds no mapping rules, so drawings get only what the
    /// EntityTypeConfiguration base and EF Core conventions supply.
    /// </summary>
    sealed class DrawingConfiguration : EntityTypeConfiguration<DrawingEntity>
    {
        public DrawingConfiguration()
        {
        }
    }
}
