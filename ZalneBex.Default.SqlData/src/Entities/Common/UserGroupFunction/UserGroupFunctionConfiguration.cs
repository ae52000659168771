/*
 * Maps the user group function entity to User.UserGroupFunction, keyed by Id in the
 * UserGroupFunctionId column.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.UserGroupFunction;
using ZalneBex.Default.Entities.Common.UserTranslation;

namespace ZalneBex.Default.SqlData.Entities.Common.UserGroupFunction;

internal sealed class UserGroupFunctionConfiguration : EntityTypeConfiguration<UserGroupFunctionEntity> {
    public UserGroupFunctionConfiguration() {

        ConfigureEntity(e => {
            e.ToTable("UserGroupFunction", "User");
            e.HasKey(k => k.Id);
            e.Property(p => p.Id).HasColumnName("UserGroupFunctionId");
            e.Property(p => p.TimeStamp).HasColumnName("TimeStamp");
            // Role is stored through an int conversion, so changing the number any Role value
            // converts to would change how existing rows read back.
            e.Property(p => p.Role)
                .HasColumnName("Role")
                .HasConversion<int>();

        });
    }
}
