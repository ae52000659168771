using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalneBex.Core.Self.Exceptions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Country;
using ZalneBex.Default.SqlData.Entities.Common.Country;

namespace ZalneBexDefaultSqlDataTests
{
    public class RepositoryTests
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

        /// <summary>The countries over EF's in-memory store.</summary>
        private sealed class MemoryContext() : CoreDbContext(
            new DbContextOptionsBuilder().UseInMemoryDatabase(Guid.NewGuid().ToString()).Options, new NoDbInfo())
        {
            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                base.OnModelCreating(modelBuilder);
                modelBuilder.Entity<CountryEntity>();
            }
        }

        [Fact]
        public async Task Country_GetById_ReadsTheCountry_AndAnUnknownIdThrows()
        {
            using var db = new MemoryContext();
            db.Set<CountryEntity>().AddRange(new CountryEntity { Id = 1 }, new CountryEntity { Id = 2 });
            db.SaveChanges();
            ICountryRepository repository = new CountryRepository(db);

            Assert.Equal(2, (await repository.GetById(2)).Id);
            await Assert.ThrowsAsync<UnknownException>(() => repository.GetById(9));
        }
    }
}
