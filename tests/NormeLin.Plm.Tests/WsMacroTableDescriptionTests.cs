using System.Linq;
using NormeLin.Plm.WsMacro;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WsMacroTableDescriptionTests
    {
        [Fact]
        public void A_workstation_macro_technology_writes_each_of_its_columns_once_delta_and_mcw1_included()
        {
            var table = new WsMacroTechnology_Table();

            Assert.Equal(table.BradavanColumns.Count, table.BradavanColumns.Distinct().Count());
            Assert.Contains(WsMacroTechnology_Table.WSMACT_DELTA, table.BradavanColumns);
            Assert.Contains(WsMacroTechnology_Table.WSMACT_MCW1, table.BradavanColumns);
        }

        [Fact]
        public void A_workstation_macro_link_is_written_to_WS_MACRO_with_its_macro_and_workstation()
        {
            var table = new WsMacro_Table();

            Assert.Equal("WS_MACRO", table.TableName);
            Assert.Equal(new[] { "WSMAC_ID" }, table.BradavanKeyColumns);
            Assert.Equal(new[] { "MACF_ID", "WS_ID" }, table.BradavanColumns.OrderBy(c => c));
        }
    }
}
