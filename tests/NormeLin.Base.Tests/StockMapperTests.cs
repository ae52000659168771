using System.Reflection;
using NormeLin.Base.Booking;
using NormeLin.Base.Providers.Mappers.Stock;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class StockMapperTests
    {
        [Fact]
        public void A_booking_written_without_its_plate_offcut_object_keeps_its_plate_offcut_id()
        {
            var dt = new NormeLin.SP_DataTable("BOOKING");
            foreach (string column in new[] { "NES_ID", "STA_ID", "BOO_QTY", "BOO_LEN", "BOO_WDT", "BOO_OPT_QTY", "BOO_CMT1", "BOO_CMT2",
                "BOO_CMT3", "BOO_ORG", "BOO_STATE", "CNT_ID", "CPY_ID", "COM_ID", "BOO_DAT", "PLO_ID" })
                dt.Columns.Add(column, typeof(object));
            var row = new Booking_Row(new Booking_Table(dt).GetTable());
            var booking = new Jalvavel.Logic.Objects.Stock.Booking { PlateOffcutId = 7 };

            typeof(BookingMapper).GetMethod("BookingToBookingRow", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { booking, row });

            Assert.Equal(7, row.PLO_ID.ToInt32(0));
        }
    }
}
