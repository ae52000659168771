using System.Linq;
using NormeLin.Plm.Feedback.FeedbackError;
using NormeLin.Plm.Feedback.FeedBackFbkError;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FeedbackErrorGridTests
    {
        private static FeedBackFbkError_Table ErrorsTable(params object[][] rows)
        {
            var dt = new SP_DataTable("FeedBackFbkError");
            dt.Columns.Add("FFE_GUID", typeof(string));
            dt.Columns.Add("FFE_TYP", typeof(string));
            dt.Columns.Add("FFX_TIM", typeof(int));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new FeedBackFbkError_Table(dt);
        }

        [Fact]
        public void Showing_the_errors_twice_does_not_repeat_the_bars_when_the_first_row_has_no_guid()
        {
            var grid = new FeedbackErrorHMasterTable();
            grid.AllErrorsTable = ErrorsTable(
                new object[] { "", "Bar", 0 },
                new object[] { "11111111-1111-1111-1111-111111111111", "Bar", 0 },
                new object[] { "22222222-2222-2222-2222-222222222222", "Bar", 0 });

            grid.ShowErrors(true);
            grid.ShowErrors(true);

            Assert.Equal(2, grid.Count);
        }

        [Fact]
        public void A_part_row_moves_within_its_bar()
        {
            var grid = new FeedbackErrorHMasterTable();
            grid.AllErrorsTable = ErrorsTable(
                new object[] { "11111111-1111-1111-1111-111111111111", "Bar", 0 },
                new object[] { "11111111-1111-1111-1111-111111111111", "Nom", 1 },
                new object[] { "11111111-1111-1111-1111-111111111111", "Nom", 2 });
            grid.ShowErrors(true);
            FeedbackErrorHMasterRow bar = grid.OfType<FeedbackErrorHMasterRow>().Single();
            FeedbackErrorHDetailRow first = bar.DetailTable[0];

            bar.DetailTable.MoveItem(1, first);

            Assert.Same(first, bar.DetailTable[1]);
        }
    }
}
