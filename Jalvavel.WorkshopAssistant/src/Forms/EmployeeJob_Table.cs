/*
 * Builds the in-memory list of an employee's tracked production jobs and carries out stop, cancel,
 * remove and collapse operations on it. The table constructor turns each checking job into an
 * EmployeeJob and attaches the matching feedback rows as child details. It takes the status and
 * elapsed time from the first detail it sees. The stop and cancel methods first update the stored
 * checking records through the CheckingProduction factories. They then call DeleteTracking, so the
 * list drops every row of that job, while CollapseTrackings only resets Expand on rows whose job
 * is not in a given set.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class EmployeeJob_Table : SortableExpandBindingList<EmployeeJob_Row, EmployeeJob, EmployeeJobDetail>
    {
        private SP_DataTable jobMaterialTable;

        private int employeeId;

        public EmployeeJob_Table(int employeeId, ProductionEntityType productionEntityType,
            CheckingProductionJob_Table checkingProductionJobTable,
            List<View_Feedback_Man_Row> checkingDetailRows)
        {
            this.employeeId = employeeId;
            // Jobs are appended in the order of the checking job table, and each job is inserted
            // before its details are attached.
            foreach (CheckingProductionJob_Row jobRow in checkingProductionJobTable)
            {
                EmployeeJob job = new EmployeeJob(jobRow, this);
                this.InsertItem(this.Count, job);
                // Details are matched by comparing CHJ_ID values as integers. A job with no
                // matching feedback row is kept with no children and its status untouched.
                foreach (var row in checkingDetailRows.Where(row => row.CHJ_ID.ToInt32() == jobRow.CHJ_ID.ToInt32()))
                {
                    // The status and time are filled only while the job is still None. Once a
                    // detail has set a different state, later details just become children. If the
                    // first detail's state is itself None, the next matching detail repeats the
                    // lookup.
                    if ((CheckingState)job.JOB_STATUS == CheckingState.None)
                    {
                        job.JOB_STATUS = row.CheckingState;
                        // The time comes from the first not-terminated production record for this
                        // job and employee, looked up by that record's CHP_ID.
                        var checkingProductionRow = CheckingProduction_Factory.GetNotTerminatedByJobIdEmpId(jobRow.CHJ_ID.ToInt32(), employeeId).GetFirst();
                        job.JOB_TIME = CheckingProduction_Factory.GetProductionTime(checkingProductionRow.CHP_ID.ToInt32());
                    }

                    EmployeeJobDetail detail = new EmployeeJobDetail(row, this, job, productionEntityType);
                    job.ChildRows.Add(detail);
                }
            }
        }

        public SP_DataTable GetTable()
        {
            return this.jobMaterialTable;
        }
    }

    public static class EmployeeJob_Factory
    {
        public static void StopTrackingWithTime(EmployeeJob_Table jobTable, int jobId, int employeeId, double jobInputTime, List<View_Feedback_Man_Row> checkingDetailRows)
        {
            var checkingProductionJobTable = CheckingProductionJob_Factory.GetById(jobId);
            var job = checkingProductionJobTable.First();
            if (job != null)
            {
                var checkingProductionTable = CheckingProduction_Factory.GetByJobId(job.CHJ_ID.ToInt32());
                bool mustCloseJob = false;
                // Because && binds tighter than ||, the job closes when this employee holds the
                // only production record, or when this employee has an open record and no other
                // employee does. For example, employee 5 open and employee 7 finished closes the
                // job, while both open keeps it running. The decision is made before StopChecking
                // changes the records.
                if (checkingProductionTable.Count == 1 && checkingProductionTable[0].EMP_ID.ToInt32() == employeeId ||
                    (checkingProductionTable.Any(c => c.EMP_ID.ToInt32() == employeeId && c.CHP_DAT_FIN == DBNull.Value) &&
                        checkingProductionTable.Any(c => c.EMP_ID.ToInt32() != employeeId && c.CHP_DAT_FIN == DBNull.Value) == false))
                {
                    mustCloseJob = true;
                }

                // The production records, the employee's breaks and the job details are all loaded
                // and attached to the job before StopChecking receives it.
                job.CheckingProductionTable = checkingProductionTable;
                // The employee's open record is the one with no CHP_DAT_FIN, and its breaks are
                // fetched by its CHP_ID.
                var row = checkingProductionTable.Select(c => c.EMP_ID.ToInt32() == employeeId && c.CHP_DAT_FIN == DBNull.Value).FirstOrDefault();
                var breakTable = CheckingProductionBreak_Factory.GetByProductionId(row.CHP_ID.ToInt32());
                row.CheckingProductionBreakTable = breakTable;
                var jobDetailTable = CheckingProductionDetail_Factory.GetByJobId(job.CHJ_ID.ToInt32());
                job.SetCheckingProductionDetailTable(jobDetailTable, true);
                CheckingProduction_Factory.StopChecking(job, employeeId, jobInputTime);
                if (mustCloseJob)
                {
                    CheckingProductionJob_Factory.TerminateJob(checkingProductionJobTable, job, employeeId);
                }

                // The list is updated only after the stored records have been stopped and, where
                // required, the job terminated.
                DeleteTracking(jobTable, jobId);
            }
        }

        public static void CancelTracking(EmployeeJob_Table jobTable, int jobId, int employeeId)
        {
            // The stored side is handled by CheckingProductionJob_Factory before this job's list
            // rows are removed.
            CheckingProductionJob_Factory.TryDeletingWithDependance(jobId, employeeId, null, true);
            DeleteTracking(jobTable, jobId);
        }

        public static void DeleteTracking(EmployeeJob_Table jobTable, int jobId)
        {
            // Walks backwards so that RemoveAt never shifts rows not yet checked. Every row with
            // the id is removed, duplicates included. For example, with four rows that match at 1
            // and 3, index 3 goes first and then index 1.
            for (int index = jobTable.Count - 1; index >= 0; index--)
            {
                if (jobTable[index].JOB_ID.ToInt32() == jobId)
                {
                    jobTable.RemoveAt(index);
                }
            }
        }

        public static void CollapseTrackings(EmployeeJob_Table jobTable, HashSet<int> jobIds)
        {
            // Forward iteration is enough here because no rows are removed.
            for (int index = 0; index < jobTable.Count; index++)
            {
                var rowJobId = jobTable[index].JOB_ID;
                // Rows with a null or non-positive JOB_ID are skipped, and rows whose id is in
                // jobIds keep their current Expand value.
                if (rowJobId != null && rowJobId.ToInt32() > 0)
                {
                    if (jobIds.Contains(jobTable[index].JOB_ID.ToInt32()) == false)
                    {
                        jobTable[index].Expand = 0;
                    }
                }
            }
        }
    }
}
