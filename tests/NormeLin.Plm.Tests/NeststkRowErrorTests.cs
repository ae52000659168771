using System;
using System.ComponentModel;
using System.Data;
using NormeLin.Plm.Neststk;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class NeststkRowErrorTests
    {
        [Fact]
        public void A_stock_row_with_a_profile_and_no_length_reports_the_missing_field()
        {
            var table = new DataTable("NST_NESTSTOCK");
            table.Columns.Add("PRF_ID", typeof(int));
            table.Columns.Add("NST_LEN", typeof(double));
            DataRow dr = table.Rows.Add(7, DBNull.Value);

            IDataErrorInfo row = new Neststk_Row(dr);

            Assert.False(string.IsNullOrEmpty(row.Error));
            Assert.Equal(row.Error, row["NST_LEN"]);
        }
    }
}
