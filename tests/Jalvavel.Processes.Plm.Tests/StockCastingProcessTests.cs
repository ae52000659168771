using System;
using ElnoRa.Stock;
using Jalvavel.Processes.Plm.Stock;
using NormeLin.Plm.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class StockCastingProcessTests
    {
        [Fact]
        public void Run_FilterWithNoCastingQueryGivesTheEmptyTable()
        {
            // The stock castings are queried for the company (ALL) and Project/Contract/Drawing/Assembly/Part only;
            // a phase filter reaches no query, so the run completes with the empty table and touches no database.
            var args = new StockCastingProcessArgs { CpyId = 1, Kind = StockKindFilter.Stock, Filter = ProjectAnalysisFilter.Phase, Ids = new[] { 3 } };
            Exception aborted = null;
            using (var process = new StockCastingProcess())
            {
                process.Aborted += (s, e) => aborted = e.Exception;
                var result = process.Run(args);

                Assert.Null(aborted);
                Assert.NotNull(result.CastingTable);
                Assert.Empty(result.CastingTable);
            }
            Assert.False(args.BranoLiaLink);
        }
    }
}
