/*
 * Configuration type for NestingBarEntity over EntityTypeConfiguration; its empty constructor adds
 * nothing beyond what the base class sets.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.Nesting.NestingBar;

internal sealed class NestingBarConfiguration : EntityTypeConfiguration<NestingBarEntity>
{
    public NestingBarConfiguration()
    {
    }
}
