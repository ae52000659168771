using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The employee's current-jobs list (the station work list the feedback screen opens): one row per checking job of
    /// the employee, a running job's time ticking by the second, nothing cancelled while no job is ticked, and a stopped
    /// job leaving the list. The manager's constructor reads the job times from the database and builds its columns from
    /// texts no piece holds, so the list runs on the manager's own handlers over the rows it lists; the jobs listed here
    /// have no detail rows, whose first one would read the job's time from the database.
    /// </summary>
    public class CurrentJobsListTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static CheckingProductionJob_Table Jobs(params int[] ids)
        {
            var table = new NormeLin.SP_DataTable("CHJ");
            table.Columns.Add("CHJ_ID", typeof(int));
            foreach (var id in ids)
                table.Rows.Add(id);
            var jobs = new CheckingProductionJob_Table();
            foreach (DataRow row in table.Rows)
                jobs.Add(new CheckingProductionJob_Row(row));
            return jobs;
        }

        [Fact]
        public void The_list_holds_one_row_per_job_ticks_running_jobs_and_drops_a_stopped_job()
        {
            var list = new EmployeeJob_Table(12, ProductionEntityType.Part, Jobs(5, 7), new List<View_Feedback_Man_Row>());
            Assert.Equal(new[] { 5, 7 }, list.Select(j => (int)j.JOB_ID));
            Assert.All(list, j => Assert.Equal(CheckingState.None, (CheckingState)j.JOB_STATUS));

            var manager = (FormListCurrentProductionJobsManager)FormatterServices.GetUninitializedObject(typeof(FormListCurrentProductionJobsManager));
            typeof(FormListCurrentProductionJobsManager).GetField("employesJobs", Private).SetValue(manager, list);
            var tick = typeof(FormListCurrentProductionJobsManager).GetMethod("timer_Tick", Private);
            var cancel = typeof(FormListCurrentProductionJobsManager).GetMethod("btnCancelChecking_Click", Private);

            list[0].JOB_STATUS = CheckingState.InProgress;
            tick.Invoke(manager, new object[] { null, EventArgs.Empty });
            tick.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Equal(TimeSpan.FromSeconds(2), list[0].JOB_TIME);
            Assert.Equal(TimeSpan.Zero, list[1].JOB_TIME);

            // No job ticked: no question is asked and nothing is cancelled.
            cancel.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Equal(2, list.Count);

            // The last step of a stop (after the database work): the job leaves the list.
            EmployeeJob_Factory.DeleteTracking(list, 5);
            Assert.Equal(new[] { 7 }, list.Select(j => (int)j.JOB_ID));
        }

        [Fact]
        public void A_job_ticks_on_or_off_and_takes_its_time_in_seconds()
        {
            var list = new EmployeeJob_Table(12, ProductionEntityType.Part, Jobs(5), new List<View_Feedback_Man_Row>());
            var job = list[0];

            job.JOB_SELECT = CheckState.Indeterminate;
            Assert.Equal(CheckState.Unchecked, job.JOB_SELECT);
            job.JOB_SELECT = CheckState.Checked;
            Assert.Equal(CheckState.Checked, job.JOB_SELECT);

            Assert.Equal(0, job.JOB_INPUT_TIME);
            job.JOB_INPUT_TIME = 5400;
            Assert.Equal(TimeSpan.FromMinutes(90), job.JOB_INPUT_TIME);
            job.JOB_INPUT_TIME = "not a time";
            Assert.Equal(0, job.JOB_INPUT_TIME);
        }

        [Fact]
        public void A_part_quantity_entered_is_at_least_one_and_at_most_what_is_still_open()
        {
            var table = new DataTable();
            foreach (var c in new[] { "CHJ_ID", "PCS_ID", "REMAINING_QTY", "CHECKING_QTY", "PARTIAL_PROD_QTY", "CHJ_QTY" })
                table.Columns.Add(c, typeof(int));
            table.Rows.Add(5, 300, 10, 4, 2, 1);
            var row = new View_Feedback_Man_Row(table.Rows[0]);
            // As the manager seeds it when the list opens.
            row.PartialProductionQuantity = row.CHJ_QTY is int q ? q : 0;

            var list = new EmployeeJob_Table(12, ProductionEntityType.Part, Jobs(5), new List<View_Feedback_Man_Row>());
            var detail = new EmployeeJobDetail(row, list, (EmployeeJob)list[0], ProductionEntityType.Part);

            // Open: remaining 10 - (checking 4 - partial 1) - partial production 2 = 5.
            detail.QUANTITY = 8;
            Assert.Equal(5, row.CHJ_QTY);
            detail.QUANTITY = 3;
            Assert.Equal(3, row.CHJ_QTY);
            detail.QUANTITY = 0;
            Assert.Equal(1, row.CHJ_QTY);
            Assert.Equal(1, detail.QUANTITY);
        }
    }
}
