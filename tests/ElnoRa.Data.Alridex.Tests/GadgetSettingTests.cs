using System;
using ElnoRa.Data.Alridex.Dashboard;
using NormeLin.Plm.Analysis.Filters;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class GadgetSettingTests
    {
        [Fact]
        public void A_saved_setting_reads_back_each_filter_as_the_kind_it_was()
        {
            var settings = new GadgetSetting { SelectedRegroupementId = 4 };
            settings.AddFilterValue(3, 12);
            settings.AddFilterValue(3, 15);
            settings.AddFilterValue(10, "P-001");
            settings.AddFilterValue(2, new DateTime(2024, 3, 31), GadgetDateTimeFilterType.EndDate);
            settings.AddFilterValue(7, GadgetPeriodType.PreviousWeek, GadgetComparison.PreviousYear);

            var read = new GadgetSetting();
            read.Deserialize(GadgetSetting.Serialize(settings));

            Assert.Equal(4, read.SelectedRegroupementId);
            Assert.Equal(new[] { 12, 15 }, (GadgetIdListFilter)read.GetFilterValues(3));
            Assert.Equal(new[] { "P-001" }, (GadgetStringListFilter)read.GetFilterValues(10));
            var date = (GadgetDateTimeFilter)read.GetFilterValues(2);
            Assert.Equal(GadgetDateTimeFilterType.EndDate, date.Type);
            Assert.Equal(new DateTime(2024, 3, 31), date.DateTime);
            var period = (GadgetPeriodFilter)read.GetFilterValues(7);
            Assert.Equal(GadgetPeriodType.PreviousWeek, period.PeriodType);
            Assert.Equal(GadgetComparison.PreviousYear, period.Comparison);
        }
    }
}
