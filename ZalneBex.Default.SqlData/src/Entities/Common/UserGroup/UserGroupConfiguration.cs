/*
 * Maps the user group entity to User.UserGroup, keyed by Id stored in the UserGroupId column.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.UserGroup;
using ZalneBex.Default.Entities.Common.UserTranslation;

namespace ZalneBex.Default.SqlData.Entities.Common.UserGroup;

internal sealed class UserGroupConfiguration : EntityTypeConfiguration<UserGroupEntity> {
    public UserGroupConfiguration() {
       
        ConfigureEntity(e => {
            // The table is in the User schema, even though the class sits under the Common
            // namespace.
            e.ToTable("UserGroup", "User");
            e.HasKey(k => k.Id);
            e.Property(p => p.Id).HasColumnName("UserGroupId");
            e.Property(p => p.TimeStamp).HasColumnName("TimeStamp");

        });
    }
}
