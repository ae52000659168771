using System;
using ValvoNia.Base.Tools;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class DateTimeFunctionsTests
    {
        [Fact]
        public void A_day_starts_at_midnight_and_the_period_before_it_is_the_whole_previous_day()
        {
            var start = new DateTime(2024, 3, 5);
            var end = new DateTime(2024, 3, 5, 23, 59, 59);

            DateTimeFunctions.GetPreviousPeriod(ref start, ref end);

            Assert.Equal(new DateTime(2024, 3, 4), start);
            Assert.Equal(new DateTime(2024, 3, 4, 23, 59, 59), end);
            Assert.Equal(new DateTime(2024, 3, 4), DateTimeFunctions.SetToTimeToStartOfDay(new DateTime(2024, 3, 4, 15, 20, 0)));
        }

        [Fact]
        public void Times_are_read_with_their_hour_and_their_morning_or_afternoon_suffix()
        {
            Assert.Equal(1000, DateTimeFunctions.TimeToInt("10:00"));
            Assert.Equal(103015, DateTimeFunctions.TimeToInt("10:30:15"));
            Assert.Equal(100000, DateTimeFunctions.TimeToInt("10:00:00 AM"));
            Assert.Equal(143000, DateTimeFunctions.TimeToInt("2:30:00 PM"));

            Assert.Equal(37800, DateTimeFunctions.TimeToSeconds("10:30"));
            Assert.Equal(36000, DateTimeFunctions.TimeToSeconds("10:00:00 AM"));
            Assert.Equal(52200, DateTimeFunctions.TimeToSeconds("2:30:00 PM"));
        }
    }
}
