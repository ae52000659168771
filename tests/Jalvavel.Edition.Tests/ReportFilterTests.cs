using System;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Edition.Config;
using NormeLin.Base.Filter;
using Xunit;

namespace Jalvavel.Edition.Tests
{
    // The report filter's criteria as saved to and read back from its section of the user configuration.
    public class ReportFilterTests
    {
        private static void Call(string method, params object[] arguments)
        {
            var filter = (ReportFilter)FormatterServices.GetUninitializedObject(typeof(ReportFilter));
            typeof(ReportFilter).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(filter, arguments);
        }

        [Fact]
        public void A_period_saved_with_a_start_date_only_reads_back_with_no_end_date()
        {
            var section = new ReportFilterSection();
            var start = new DateTime(2024, 3, 5);
            var saved = new ReportFilterPeriodCriteria(FilterDataType.Period, "") { Check = true, UseStartDate = true, StartDate = start };
            Call("SaveCriteria", section, saved);

            var loaded = new ReportFilterPeriodCriteria(FilterDataType.Period, "");
            Call("LoadPeriodCriteria", section, loaded);

            Assert.True(loaded.Check);
            Assert.True(loaded.UseStartDate);
            Assert.Equal(start, loaded.StartDate);
            Assert.False(loaded.UseEndDate);
        }
    }
}
