using System.Collections.Generic;
using System.Data;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class VentilationTableTests
    {
        [Fact]
        public void A_running_total_on_a_field_the_data_lacks_leaves_the_other_totals_to_add_up()
        {
            var columns = new List<SPVentilationColumn>
            {
                new SPVentilationColumn { DataColumn = "LEN", Titre = "Length", CalcTotal = true },
                new SPVentilationColumn { DataColumn = "QTY", Titre = "Quantity", CalcTotal = true },
            };
            var data = new DataTable();
            data.Columns.Add("LEN", typeof(double));
            data.Rows.Add(2.5);
            data.Rows.Add(3d);

            var table = new SPVentilationTable(columns);
            table.AddData(data);

            Assert.Equal(5.5, columns[0].Total);
            Assert.Equal(0d, columns[1].Total);
            Assert.NotEmpty(table.SubItems);
        }
    }
}
