using System.Collections.Generic;
using System.Runtime.Serialization;
using ElnoRa.Data.Alridex.FbkEmployee;
using Jalvavel.Forms.Plm.EmployeeScheduling;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class EmployeeSchedulingTests
    {
        // The hours of one work type on one day that the employee scheduling summary adds up: a default day counts
        // its default time once for its first type, an edited day sums the times of that type.
        [Fact]
        public void Summary_counts_a_default_day_once_for_its_first_type_and_sums_an_edited_day()
        {
            var view = (FbkEmployeeSummaryView)FormatterServices.GetUninitializedObject(typeof(FbkEmployeeSummaryView));
            var defaultDay = new FbkTypeEmployeeValue { IsDefaultValue = true, MaxTimeDefault = 8, FbkTypIds = new SortedSet<int> { 3, 5 } };
            var editedDay = new FbkTypeEmployeeValue { IsDefaultValue = false };
            editedDay.Values.Add(new FTEValue { IdFbt = 5, Time = 2.5 });
            editedDay.Values.Add(new FTEValue { IdFbt = 4, Time = 3 });
            editedDay.Values.Add(new FTEValue { IdFbt = 5, Time = 1.5 });

            Assert.Equal(8, view.TimeCollection(3, defaultDay));
            Assert.Equal(0, view.TimeCollection(5, defaultDay));
            Assert.Equal(4, view.TimeCollection(5, editedDay));
            Assert.Equal(0, view.TimeCollection(5, null));
        }
    }
}
