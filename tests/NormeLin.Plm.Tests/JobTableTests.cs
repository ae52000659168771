using NormeLin.Plm.Job;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class JobTableTests
    {
        [Fact]
        public void FindName_finds_the_company_job_of_that_name()
        {
            var dt = new SP_DataTable("JOB");
            dt.Columns.Add("COM_ID", typeof(int));
            dt.Columns.Add("JOB_NAM", typeof(string));
            dt.Rows.Add(3, "J2");
            dt.Rows.Add(4, "J2");
            dt.Rows.Add(4, "J3");
            var jobs = new Job_Table(dt);

            Job_Row row = jobs.FindName(4, "J2");

            Assert.NotNull(row);
            Assert.Equal(4, (int)row["COM_ID"]);
            Assert.Equal("J2", row["JOB_NAM"]);
            Assert.Null(jobs.FindName(4, "J1"));
        }
    }
}
