using System.Data;
using NormeLin.Plm.Subcontracting;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class SubcontractingPartTableTests
    {
        [Fact]
        public void Loading_trims_text_keeps_empty_columns_null_and_leaves_rows_unchanged()
        {
            var dt = new SP_DataTable("SUBCONTRACTING");
            dt.Columns.Add("NEST_BAR_ID", typeof(int));
            dt.Columns.Add("SUP_ID", typeof(int));
            dt.Columns.Add("DORREVIK_UPNR", typeof(string));
            dt.Columns.Add("ProjektNummerCode", typeof(string));
            dt.Rows.Add(1, 5, "A12   ", null);
            dt.Rows.Add(2, 5, null, null);
            dt.AcceptChanges();

            var table = new SubcontractingPart_Table(dt);

            Assert.Equal("A12", dt.Rows[0]["DORREVIK_UPNR"]);
            Assert.True(dt.Rows[1].IsNull("DORREVIK_UPNR"));
            Assert.True(dt.Rows[1].IsNull("ProjektNummerCode"));
            Assert.Equal(DataRowState.Unchanged, dt.Rows[0].RowState);
            Assert.Equal(DataRowState.Unchanged, dt.Rows[1].RowState);
            Assert.Equal(1, table.GetChildrenCount());
        }
    }
}
