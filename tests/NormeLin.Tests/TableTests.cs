using System;
using NormeLin;
using NormeLin.Tbl_Histo_Det;
using Xunit;

namespace NormeLin.Tests
{
    public class TableTests
    {
        private static SP_DataTable HistoDetRows()
        {
            var dt = new SP_DataTable(Tbl_Histo_Det_Table.Name);
            dt.Columns.Add("TBH_ID", typeof(int));
            dt.Columns.Add(Tbl_Histo_Det_Table.THR_REV, typeof(int));
            dt.Columns.Add(Tbl_Histo_Det_Table.THD_FIELD, typeof(string));
            dt.Columns.Add(Tbl_Histo_Det_Table.THD_INT, typeof(int));
            dt.Columns.Add(Tbl_Histo_Det_Table.THD_STR, typeof(string));
            dt.Columns.Add(Tbl_Histo_Det_Table.THD_DATE, typeof(DateTime));
            dt.Rows.Add(1, 1, "PCE_QTE", 3, null, DBNull.Value);
            dt.Rows.Add(1, 2, "PCE_QTE", 5, null, DBNull.Value);
            dt.Rows.Add(2, 1, "PCE_NAME", DBNull.Value, "A", DBNull.Value);
            return dt;
        }

        [Fact]
        public void A_loaded_table_lists_its_rows_and_a_filter_hides_the_others_until_it_is_cleared()
        {
            var table = new Tbl_Histo_Det_Table(HistoDetRows());
            Assert.Equal(3, table.Count);

            table.Filter = "THD_FIELD = 'PCE_QTE'";
            Assert.True(table.IsFiltered);
            Assert.Equal(2, table.Count);

            table.Filter = null;
            Assert.False(table.IsFiltered);
            Assert.Equal(3, table.Count);
        }

        [Fact]
        public void Select_returns_the_rows_matching_the_expression()
        {
            var table = new Tbl_Histo_Det_Table(HistoDetRows());
            var rows = table.Select("THD_INT > 4");
            Assert.Single(rows);
            Assert.Equal(5, rows[0].DataRow["THD_INT"]);
        }
    }
}
