using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.UserTranslation;

namespace ZalneBex.Default.SqlData.Entities.Common.UserTranslation; 

internal class UserTranslationConfiguration : EntityTypeConfiguration<UserTranslationEntity> {
    public UserTranslationConfiguration() {
       
        ConfigureEntity(e => {
            e.ToTable("Translation", "User");
            e.HasKey(k => k.Id);
            e.Property(p => p.Id).HasColumnName("TranslationId");

            // Language is an enum stored as smallint; the short conversion matches the column
            // type, so enum values must stay within the smallint range.
            e.Property(p => p.Language)
                .HasColumnType("smallint")
                .HasColumnName("Language")
                .HasConversion<short>();
        });
    }
}
