using System.Data;
using NormeLin.Plm.PartTool;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartToolBaseRowTests
    {
        [Fact]
        public void Copying_a_row_keeps_an_indeterminate_machining_flag()
        {
            var table = new DataTable("PARTTOOL");
            foreach (string column in new[] { "PCE_ID", "TOL_ID", "PTO_QTY", "PTO_QT1", "PTO_QT2", "PTO_QT3", "PTO_QT4", "PTO_STD", "PTO_USI" })
                table.Columns.Add(column, typeof(int));
            table.Columns.Add("PTO_DES", typeof(string));
            table.Rows.Add(12, 5, 2, 0, 0, 0, 0, 0, -1, "");
            table.AcceptChanges();
            var source = new PartTool_Base_Row(table.Rows[0]);

            var copy = new PartTool_Base_Row(table, source);

            Assert.Equal(-1, copy.PTO_USI.ToInt32(0));
        }
    }
}
