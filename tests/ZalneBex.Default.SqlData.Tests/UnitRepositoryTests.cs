using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Unit;

namespace ZalneBexDefaultSqlDataTests
{
    // The unit repository (internal, found by the hosts' assembly scan) answers IUnitRepository's GetById through its own Get (its GetByIds goes through the base's SQL id table, which the in-memory store cannot run).
    public class UnitRepositoryTests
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

        private sealed class MemoryContext() : CoreDbContext(
            new DbContextOptionsBuilder().UseInMemoryDatabase(Guid.NewGuid().ToString()).Options, new NoDbInfo())
        {
            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                base.OnModelCreating(modelBuilder);
                modelBuilder.Entity<UnitEntity>().Ignore(u => u.CreationUser).Ignore(u => u.ModificationUser).Ignore(u => u.Products);
            }
        }

        [Fact]
        public async Task A_unit_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<UnitEntity>().AddRange(new UnitEntity { Id = 1, Code = "m" }, new UnitEntity { Id = 2, Code = "kg" }, new UnitEntity { Id = 3, Code = "t" });
            db.SaveChanges();
            var type = typeof(ZalneBex.Default.SqlData.AssemblyRef).Assembly.GetType("ZalneBex.Default.SqlData.Entities.Common.Unit.UnitRepository", true);
            var repository = (IUnitRepository)Activator.CreateInstance(type, (IDbContext)db);

            Assert.Equal("kg", (await repository.GetById(2)).Code);
        }
    }
}
