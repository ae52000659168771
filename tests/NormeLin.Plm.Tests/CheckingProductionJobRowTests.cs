using System.Data;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class CheckingProductionJobRowTests
    {
        // A job with one detail row per piece it books.
        private static CheckingProductionJob_Row Job(int chjId)
        {
            var jobs = new SP_DataTable("CHECKING_PRODUCTION_JOB");
            jobs.Columns.Add("CHJ_ID", typeof(int));
            jobs.Rows.Add(chjId);
            var job = new CheckingProductionJob_Row(jobs.Rows[0]);

            var details = new SP_DataTable("CHECKING_PRODUCTION_DETAIL");
            details.Columns.Add("CHD_ID", typeof(int));
            details.Columns.Add("CHJ_ID", typeof(int));
            details.Columns.Add("PCS_ID", typeof(int));
            details.Columns.Add("CHD_QTY", typeof(int));
            details.Rows.Add(1, chjId, 7, 4);
            details.Rows.Add(2, chjId, 9, 2);
            job.SetCheckingProductionDetailTable(new CheckingProductionDetail_Table(details), false);
            return job;
        }

        private static View_Feedback_Man_Row Feedback(int pcsId)
        {
            var view = new DataTable("VIEW_FEEDBACK_MAN");
            view.Columns.Add("PCS_ID", typeof(int));
            view.Rows.Add(pcsId);
            return new View_Feedback_Man_Row(view.Rows[0]);
        }

        [Fact]
        public void The_pointing_quantity_is_the_quantity_booked_for_the_feedback_piece()
        {
            CheckingProductionJob_Row job = Job(100);

            Assert.Equal(4, job.GetPointingQty(Feedback(7), false));
            Assert.Equal(2, job.GetPointingQty(Feedback(9), false));
            Assert.Equal(-1, job.GetPointingQty(Feedback(100), false));
        }
    }
}
