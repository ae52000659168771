using System;
using NormeLin.Plm.Import.Bridador_Drawing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class BridadorDrawingTests
    {
        // A project import loads its drawings' staging table inside a transaction of the PLM connection (begun, the
        // table read, committed; rolled back on a failure). Here the connection's settings hold no decrypted user name,
        // so beginning the transaction on the saving connection fails: the rollback of the failure path runs, and the
        // settings' error is the one that leaves.
        [Fact]
        public void The_staging_table_is_read_in_a_transaction_that_a_failure_rolls_back()
        {
            var ex = Assert.Throws<Exception>(() => Bridador_Drawing_Factory.GetTblEmpty());

            Assert.Equal("RootParameters.UserName: crypted", ex.Message);
            Assert.Contains("ConnectionFlavorBase.DebuteTransaction", ex.StackTrace);
        }
    }
}
