/*
 * Declares the Entity Framework configuration for FunctionalFamilyEntity; its constructor is
 * empty, so nothing beyond the base class setup is added here.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.FunctionalFamily;

namespace ZalneBex.Default.SqlData.Entities.Common.FunctionalFamily;

internal sealed class FunctionalFamilyConfiguration : EntityTypeConfiguration<FunctionalFamilyEntity>
{
    public FunctionalFamilyConfiguration()
    {

    }
}
