/*
 * Declares the configuration for DrawingEntity; its empty constructor adds no mapping rules of its
 * own, leaving setup to the base class.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.ProjectManager.Project;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Drawing
{
    sealed class DrawingConfiguration : EntityTypeConfiguration<DrawingEntity>
    {
        public DrawingConfiguration()
        {
        }
    }
}
