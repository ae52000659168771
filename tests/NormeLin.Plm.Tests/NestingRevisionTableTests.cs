using NormeLin.Plm.Nesting_Revision;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class NestingRevisionTableTests
    {
        [Fact]
        public void A_nesting_revision_is_written_by_nesting_and_number_with_its_date_and_description()
        {
            var table = new Nesting_Revision_Table();

            Assert.Equal("Nesting_Revision", table.TableName);
            Assert.Equal(new[] { "NES_ID", "NRV_NUM" }, table.BradavanKeyColumns);
            Assert.Equal(new[] { "NRV_DAT", "NRV_DES" }, table.BradavanColumns);
        }
    }
}
