/*
 * Configuration type for UserEntity over EntityTypeConfiguration; its empty constructor adds
 * nothing beyond what the base class sets.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.User;

namespace ZalneBex.Default.SqlData.Entities.Common.User;

internal sealed class UserConfiguration : EntityTypeConfiguration<UserEntity>
{
    public UserConfiguration()
    {
    }
}
