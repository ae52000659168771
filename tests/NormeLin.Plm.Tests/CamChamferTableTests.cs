using System.Data;
using NormeLin.Plm.CamChamfer;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class CamChamferTableTests
    {
        [Fact]
        public void A_row_of_a_table_made_from_the_chamfer_columns_stores_and_reads_its_chamfer_angle()
        {
            var table = new CamChamfer_Table();
            var dt = new DataTable(table.TableName);
            foreach (string column in table.BradavanColumns)
                dt.Columns.Add(column, typeof(double));

            var row = new CamChamfer_Row(dt) { CDR_ANGLE = 30.0 };

            Assert.Equal(30.0, row.CDR_ANGLE);
        }
    }
}
