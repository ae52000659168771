using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Providers.Fabjob;
using Jalvavel.Logic.Repositories.Fabjob;
using Jalvavel.Logic.Services.Fabjob;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class FabjobServiceTests
    {
        // The data layer behind the repository: 137's FabjobProvider runs on SQL Server only, so
        // the test hands the repository a provider that keeps its rows in memory.
        private sealed class MemoryFabjobProvider : IFabjobProvider
        {
            public Dictionary<int, IFabjob> ByNesting = new Dictionary<int, IFabjob>();
            public HashSet<int> CheckedIds = new HashSet<int>();

            public Dictionary<int, IFabjob> GetFabJobByNestingIds(HashSet<int> nestingIds)
            {
                var found = new Dictionary<int, IFabjob>();
                foreach (int id in nestingIds)
                    if (ByNesting.TryGetValue(id, out IFabjob fabjob))
                        found.Add(id, fabjob);
                return found;
            }

            public void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds) => CheckedIds.UnionWith(fabjobIds);

            public List<IFabjob> GetFabjobsForDashboard(int companyId, DateTime startDate, DateTime endDate) => new List<IFabjob>();
        }

        [Fact]
        public void Fabjobs_are_read_by_nesting_and_their_production_check_is_written_through_the_repository()
        {
            var provider = new MemoryFabjobProvider();
            provider.ByNesting.Add(12, new Fabjob { Id = 5, CompanyId = 1, Name = "OF-5" });
            var service = new FabjobService(new FabjobRepository(provider));

            var read = service.GetFabJobDictionaryByNestingIds(new HashSet<int> { 12, 13 });
            service.UpdateFabJobProductionFullCheck(new HashSet<int> { 5 });

            Assert.Equal(new[] { 12 }, read.Keys);
            Assert.Equal(5, read[12].Id);
            Assert.Equal("OF-5", read[12].Name);
            Assert.Contains(5, provider.CheckedIds);
        }
    }
}
