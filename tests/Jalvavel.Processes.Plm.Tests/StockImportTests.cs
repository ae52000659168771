using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Plm.Stock;
using NormeLin.Plm.Neststk;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class StockImportTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The release run, as the base nesting screen's manager starts it with StockImportRunArgs: it frees the locks of the
        // stock table's rows and returns; only a run without them goes on to the stock search (which reads the parts'
        // nestdet table, left unset here, so that run aborts).
        [Fact]
        public void Run_ReleaseArgsOnlyReleaseTheLocks()
        {
            // The stock table is left empty without its constructor (its column names are hidden strings).
            var stock = (Neststk_Table)FormatterServices.GetUninitializedObject(typeof(Neststk_Table));
            typeof(Collection<Neststk_Row>).GetField("items", Private).SetValue(stock, new List<Neststk_Row>());
            Exception aborted = null;
            using (var process = new StockImport { NeststkTable = stock })
            {
                process.Aborted += (s, e) => aborted = e.Exception;

                process.Run(new StockImportRunArgs(true, true));
                Assert.Null(aborted);

                process.Run();
                Assert.IsType<NullReferenceException>(aborted);
            }
        }

        // Order and sale stock is never locked by the import, so there is no lock to release and the lock table is not asked.
        [Theory]
        [InlineData(StockType.Commande)]
        [InlineData(StockType.Sale)]
        public void TryReleaseLock_OrderAndSaleStockHoldNoLock(StockType kind)
        {
            Assert.False(StockImport.TryReleaseLock(kind, "12"));
        }
    }
}
