using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.WorkUnit;
using ZalneBex.Default.SqlData.Entities.WorkUnit;
using ZalneBex.Default.SqlData.Process;

namespace ZalneBexDefaultSqlDataTests
{
    // The work-unit persistence as a worker reaches it: progress goes through the work-unit repository, which refuses a
    // value outside 0..100 before it touches the database (its SQL needs a server and has no test here).
    public class WorkUnitPersistenceTests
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

        // Only the work units, keyed by their guid: the base context's scan also maps entities (GroupForUserEntity) that have
        // no key, and the work unit's mapping gives it none.
        private sealed class Context() : WorkUnitDbContext(
            new DbContextOptionsBuilder<WorkUnitDbContext>().UseInMemoryDatabase(Guid.NewGuid().ToString()).Options, new NoDbInfo())
        {
            protected override void OnModelCreating(ModelBuilder modelBuilder) => modelBuilder.Entity<WorkUnitEntity>().HasKey(e => e.Guid);
        }

        [Fact]
        public async Task A_progress_outside_0_to_100_is_refused()
        {
            using var db = new Context();
            var persistence = new WorkUnitDatabasePersistence(new WorkUnitRepository(db));

            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => persistence.ReportProgress(Guid.NewGuid(), 101));
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => persistence.ReportProgress(Guid.NewGuid(), -1));
        }
    }
}
