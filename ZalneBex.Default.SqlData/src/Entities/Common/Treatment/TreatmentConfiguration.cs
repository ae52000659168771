/*
 * Registers the Entity Framework mapping for TreatmentEntity; the empty constructor adds no
 * configuration of its own.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Treatment;

namespace ZalneBex.Default.SqlData.Entities.Common.Treatment;

internal sealed class TreatmentConfiguration : EntityTypeConfiguration<TreatmentEntity>
{
    public TreatmentConfiguration()
    {
    }
}
