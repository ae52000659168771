using TeldaRia;
using Xunit;

namespace TeldaRiaTests
{
    public class WeekRecurrenceTests
    {
        [Fact]
        public void Equality_ComparesAllNineFieldsAndHandlesNulls()
        {
            var a = new WeekRecurrenceDescription { Hour = 6, Minute = 30, Monday = true, Thursday = true };
            var b = new WeekRecurrenceDescription { Hour = 6, Minute = 30, Monday = true, Thursday = true };
            WeekRecurrenceDescription none = null;

            Assert.True(a == b);
            Assert.True(a.Equals(b));
            Assert.False(a == none);
            Assert.True(none == (WeekRecurrenceDescription)null);
            Assert.False(a.Equals("Monday"));

            b.Sunday = true;
            Assert.True(a != b);
        }
    }
}
