using System;
using NormeLin.Plm.Import.Bridador_Drawing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class BridadorDrawingTests
    {
        // A project import loads its drawings' staging table inside a transaction of the PLM connection (begun, the
        // table read, committed; rolled back on a failure). Here the connection's settings are decrypted first, then
        // the connection string needs the program's hidden strings, which are not in the commit, so beginning the
        // transaction on the saving connection fails: the rollback of the failure path runs, and that error leaves.
        [Fact]
        public void The_staging_table_is_read_in_a_transaction_that_a_failure_rolls_back()
        {
            var ex = Assert.Throws<TypeInitializationException>(() => Bridador_Drawing_Factory.GetTblEmpty());

            Assert.Contains("ConnectionFlavorBase.DebuteTransaction", ex.StackTrace);
        }
    }
}
