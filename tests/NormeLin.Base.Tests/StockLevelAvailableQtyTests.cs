using System;
using System.Data;
using NormeLin.Base.View_StockLevel;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class StockLevelAvailableQtyTests
    {
        [Fact]
        public void A_stock_level_without_booking_has_its_whole_stock_available()
        {
            var dt = new DataTable("VIEW_STOCKLEVEL");
            dt.Columns.Add("STOCK_QTY", typeof(double));
            dt.Columns.Add("BOOKED_QTY", typeof(double));
            dt.Columns.Add("AVAILABLE_QTY", typeof(double));
            dt.Rows.Add(10d, DBNull.Value, DBNull.Value);

            Assert.Equal(10d, new View_StockLevel_Row(dt.Rows[0]).AVAILABLE_QTY);
        }
    }
}
