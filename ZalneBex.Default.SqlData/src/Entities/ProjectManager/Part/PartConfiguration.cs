/*
 * Declares a sealed, internal configuration type for the part entity. Its only member is a
 * parameterless constructor that calls the base constructor and does nothing else, so the class
 * itself sets no columns, keys or relations for parts.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Entities.ProjectManager.Part;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Common.MaterialCode;
using ZalneBex.Default.SqlData.Entities.Common.Supplier;
using ZalneBex.Default.SqlData.Entities.Production.Fabjob;
using ZalneBex.Default.SqlData.Entities.ProjectManager.Job;
using ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;
using System.Linq.Expressions;

namespace  ZalneBex.Default.SqlData.Entities.ProjectManager.Part
{
    internal sealed class PartConfiguration : EntityTypeConfiguration<PartEntity>
    {
        /// <summary>
        /// The empty body means anything the base type configures applies unchanged.
        /// </summary>
        public PartConfiguration() : base()
        {

        }
    }
}
