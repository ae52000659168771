using System;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.UserTranslation;

namespace ZalneBexDefaultSqlDataTests
{
    // The user translations (read by the DbUtils translation service) map through UserTranslationConfiguration's
    // ConfigureEntity, applied by the assembly scan that BaseDbContext runs (here limited to that configuration, since
    // the default database's whole model does not build yet).
    public class UserTranslationMappingTests
    {
        private sealed class NoDbInfo : IDbInfo
        {
            public string DatabaseServer => "";
            public string DatabaseName => "";
            public string DatabaseUser => "";
            public string DatabasePassword => "";
            public int? UserId => null;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        private sealed class DefaultContext() : CoreDbContext(
            new DbContextOptionsBuilder().UseSqlServer("Server=none").Options, new NoDbInfo())
        {
            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                base.OnModelCreating(modelBuilder);
                modelBuilder.ApplyConfigurationsFromAssembly(typeof(ZalneBex.Default.SqlData.BaseDbContext).Assembly,
                    t => t.Name == "UserTranslationConfiguration");
            }
        }

        [Fact]
        public void User_translations_map_to_the_user_schema_translation_table()
        {
            using var db = new DefaultContext();
            var entity = db.Model.FindEntityType(typeof(UserTranslationEntity));

            Assert.Equal(("User", "Translation"), (entity.GetSchema(), entity.GetTableName()));
            Assert.Equal("TranslationId", entity.FindProperty(nameof(UserTranslationEntity.Id)).GetColumnName());
        }

        [Fact]
        public void The_language_is_read_as_the_smallint_it_is_stored_as()
        {
            using var db = new DefaultContext();
            var language = db.Model.FindEntityType(typeof(UserTranslationEntity)).FindProperty(nameof(UserTranslationEntity.Language));

            Assert.Equal(typeof(short), language.GetProviderClrType());
        }
    }
}
