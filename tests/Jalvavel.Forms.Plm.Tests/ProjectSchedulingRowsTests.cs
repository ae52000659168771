using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.ProjectScheduling;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectSchedulingRowsTests
    {
        // Rows of the project scheduling grid as the view holds them (built uninitialized: their constructors read the
        // user's functions and the database); the grid asks each row which week column may be edited.
        private static T Row<T>(bool capacityAccess = false) where T : SchedulingBaseRow
        {
            var row = (T)FormatterServices.GetUninitializedObject(typeof(T));
            if (capacityAccess)
                typeof(SchedulingBaseRow).GetField("currentFunction", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(row, FormatterServices.GetUninitializedObject(typeof(Function)));
            return row;
        }

        // A week's time and subcontractor columns are editable only on a work-type row.
        [Fact]
        public void Week_time_columns_are_editable_only_on_a_work_type_row()
        {
            Assert.False(Row<SchedulingFeedbackTypeRow>().IsReadOnlyProperty(SchedulingBaseRow.WEEK2_SUBCONTRACTOR));
            Assert.True(Row<SpaceRow>().IsReadOnlyProperty(SchedulingBaseRow.WEEK2_SUBCONTRACTOR));
            Assert.True(Row<SchedulingFeedbackTypeRow>().IsReadOnlyProperty("W2UsedTime"));
        }

        // A week's capacity columns are editable on the summary row only for a user who holds the capacity screen.
        [Fact]
        public void Week_capacity_columns_need_the_capacity_screen_on_the_summary_row()
        {
            Assert.True(Row<SchedulingSummaryRow>().IsReadOnlyProperty(SchedulingBaseRow.WEEK3_POSSIBLE_TIME_W_COLUMN));
            Assert.False(Row<SchedulingSummaryRow>(true).IsReadOnlyProperty(SchedulingBaseRow.WEEK3_POSSIBLE_TIME_W_COLUMN));
            Assert.True(Row<SchedulingFeedbackTypeRow>(true).IsReadOnlyProperty(SchedulingBaseRow.WEEK3_POSSIBLE_TIME_W_COLUMN));
        }
    }
}
