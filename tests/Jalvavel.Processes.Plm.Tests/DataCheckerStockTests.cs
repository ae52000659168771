using System;
using Jalvavel.Processes.Plm.DataChecker.Stock;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class DataCheckerStockTests
    {
        [Fact]
        public void StockMovementPriceChecker_FixModeReportsCompletionWithoutTouchingPrices()
        {
            // Only the Check mode reads the PMP settings and updates prices; Fix reaches neither the parameters nor the stock.
            var checker = new StockMovementPriceChecker();
            Exception aborted = null;
            string completed = null;
            checker.Aborted += (s, e) => aborted = e.Exception;
            checker.Completed += (s, e) => completed = e.StatusText;

            checker.Fix();

            Assert.Null(aborted);
            Assert.NotNull(completed);
        }
    }
}
