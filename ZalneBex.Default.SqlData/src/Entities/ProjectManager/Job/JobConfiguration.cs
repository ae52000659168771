/*
 * Declares the job entity's configuration type, whose constructor only calls the base constructor.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.ProjectManager.Job;

namespace  ZalneBex.Default.SqlData.Entities.ProjectManager.Job
{
    /// <summary>
    /// The class body adds no columns, keys or relations of its own.
    /// </summary>
    internal sealed class JobConfiguration : EntityTypeConfiguration<JobEntity>
    {
        public JobConfiguration() : base()
        {

        }
    }
}
