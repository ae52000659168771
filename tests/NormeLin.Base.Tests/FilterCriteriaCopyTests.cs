using NormeLin.Base.Filter;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class FilterCriteriaCopyTests
    {
        [Fact]
        public void A_copied_id_list_holds_only_the_source_ids()
        {
            var source = new FilterIdListCriteria(FilterDataType.Project, null) { Check = true };
            source.Values.Add(2);
            var copy = new FilterIdListCriteria(FilterDataType.Project, null) { Check = true };
            copy.Values.Add(7);

            copy.CopyFrom(source);

            Assert.Equal(new[] { 2 }, copy.Values);
        }

        [Fact]
        public void A_copied_period_keeps_the_source_period_type()
        {
            var source = new FilterPeriodCriteria(FilterDataType.Period, null) { Check = true, PeriodType = FilterPeriodType.PreviousMonth };
            var copy = new FilterPeriodCriteria(FilterDataType.Period, null) { Check = true };

            copy.CopyFrom(source);

            Assert.Equal(FilterPeriodType.PreviousMonth, copy.PeriodType);
        }
    }
}
