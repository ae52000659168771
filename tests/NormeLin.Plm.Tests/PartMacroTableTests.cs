using System.Data;
using System.Linq;
using NormeLin.Plm.PartMacro;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartMacroTableTests
    {
        [Fact]
        public void A_row_of_a_table_made_from_the_macro_columns_takes_its_defaults_and_reads_its_name()
        {
            var table = new PartMacro_Table();
            var dt = new DataTable(table.TableName);
            foreach (string column in table.BradavanKeyColumns.Concat(table.BradavanColumns).Concat(table.BradavanStdColumns))
                dt.Columns.Add(column, typeof(object));

            var row = new PartMacro_Row(dt);
            row.SetDefaultValue();
            row.MAC_NAME = "SAW";

            Assert.Equal("SAW", row.MAC_NAME);
            Assert.Equal(-1, row.PBT_ORD);
        }
    }
}
