using System;
using System.ComponentModel;
using System.Data;
using NormeLin.Base.Holidays;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class HolidaysRowTests
    {
        private static Holidays_Row Vacation(int type, object year, int month, int day)
        {
            var dt = new DataTable("HOLIDAYS");
            dt.Columns.Add("HLD_NAT", typeof(int));
            dt.Columns.Add("HLD_NAM", typeof(string));
            dt.Columns.Add("HLD_TYP", typeof(int));
            dt.Columns.Add("HLD_YEAR", typeof(int));
            dt.Columns.Add("HLD_MON", typeof(int));
            dt.Columns.Add("HLD_DAY", typeof(int));
            dt.Columns.Add("HLD_OFS", typeof(int));
            dt.Rows.Add(2, "Summer", type, year, month, day, DBNull.Value);
            return new Holidays_Row(dt.Rows[0]);
        }

        [Fact]
        public void A_vacation_with_its_date_filled_in_reports_no_error()
        {
            Assert.Null(((IDataErrorInfo)Vacation(0, DBNull.Value, 8, 15)).Error);
            Assert.Null(((IDataErrorInfo)Vacation(2, 2026, 8, 15)).Error);
        }

        [Fact]
        public void Clearing_the_preview_clears_the_date()
        {
            Holidays_Row row = Vacation(2, 2026, 8, 15);

            row.Preview = "";

            Assert.Equal(DBNull.Value, row.HLD_YEAR);
            Assert.Equal(DBNull.Value, row.HLD_MON);
            Assert.Equal(DBNull.Value, row.HLD_DAY);
        }
    }
}
