using System;
using System.Drawing;
using System.Linq;
using ElnoRa.Data.Alridex.Ship;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ShipCalendarTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        private static CalendarShpPlanItem Carriage(string name, DateTime departure)
        {
            var dt = new SP_DataTable("CARRIAGE");
            dt.Columns.Add("CAR_NAM", typeof(string));
            dt.Columns.Add("CAR_DEP_FCAST", typeof(DateTime));
            dt.Rows.Add(name, departure);
            return new CalendarShpPlanItem(name, Color.Blue, new Carriage_Table(dt)[0], CalendarShpPlanItemType.Carriage, false, "");
        }

        private static CalendarShpPlanItem Shipment(string name, DateTime departure)
        {
            var dt = new SP_DataTable("SHIPMENT");
            dt.Columns.Add("SHP_NAM", typeof(string));
            dt.Columns.Add("SHP_DEP_FCAST", typeof(DateTime));
            dt.Rows.Add(name, departure);
            return new CalendarShpPlanItem(name, Color.Green, new Shipment_Table(dt)[0], CalendarShpPlanItemType.Shipment, false, "");
        }

        [Fact]
        public void A_day_of_the_shipping_calendar_stacks_its_carriages_by_name_then_its_shipments_in_ten_minute_slots()
        {
            using (var planning = new CalendarShpPlanning())
            {
                var shipment = Shipment("S1", Day);
                var carriageB = Carriage("B", Day.AddHours(15));
                var carriageA = Carriage("A", Day);
                var otherDay = Carriage("C", Day.AddDays(1));
                foreach (var item in new[] { shipment, carriageB, carriageA, otherDay })
                    planning.calendarView1.CustomItems.Add(item);
                otherDay.StartTime = Day.AddDays(1).AddHours(3);

                planning.RefreshAndSortCalendar(Day);

                // Each slot starts half a minute in and ends 9.5 minutes after its start.
                Assert.Equal(Day.AddSeconds(30), carriageA.StartTime);
                Assert.Equal(Day.AddMinutes(10).AddSeconds(30), carriageB.StartTime);
                Assert.Equal(Day.AddMinutes(20).AddSeconds(30), shipment.StartTime);
                Assert.Equal(Day.AddMinutes(30), shipment.EndTime);
                // An item of another day keeps its place.
                Assert.Equal(Day.AddDays(1).AddHours(3), otherDay.StartTime);
            }
        }
    }
}
