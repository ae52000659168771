/*
 * Declares the Entity Framework configuration for GroupForUserEntity; the empty constructor adds
 * nothing beyond what the base class applies.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.GroupForUser;

namespace ZalneBex.Default.SqlData.Entities.Common.GroupForUser;

internal sealed class GroupForUserConfiguration : EntityTypeConfiguration<GroupForUserEntity>
{
    public GroupForUserConfiguration()
    {

    }
}
