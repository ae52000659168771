using Jalvavel.Forms.Plm.WorkloadScheduling.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    /// <summary>
    /// Helpers of the workload screen that no part holds, written from their callers (the part, bar and bundle rows,
    /// the processing items and the schedule grid).
    /// </summary>
    internal static class WorkloadSchedulingTool
    {
        /// <summary>
        /// The text of a quantity that may be partial (a split processing keeps a fraction of a piece, rounded to
        /// two decimals by the screen): whole quantities show without decimals, partial ones with up to two.
        /// </summary>
        internal static string GetLabelPartialQty(double qty)
        {
            return qty.ToString("0.##");
        }
    }

    /// <summary>
    /// The column names the workload filter dialog lists its choices by (in no part). Each pair is the code (id)
    /// column read back as an integer and the description column the list is keyed and shown by, as the dialog's
    /// LoadPartFilters lays them out; the names of another version stand for the part/bar/bundle rows' columns in
    /// the place each list uses them (chosen by position: phases, jobs, workstations, fab jobs, projects, drawings,
    /// with the project name as the prefix of phases, jobs and drawings).
    /// </summary>
    internal static class WorkloadVar
    {
        internal static class Phase
        {
            internal const string Code = nameof(PartRow.FAS_ID);
            internal const string Description = nameof(PartRow.FAS_NAM);
        }

        internal static class Job
        {
            internal const string Code = nameof(PartRow.JOB_ID);
            internal const string Description = nameof(PartRow.JOB_NAM);
        }

        /// <summary>The workstation list's columns.</summary>
        internal static class Project
        {
            internal const string CodeBar = nameof(PartRow.WS_ID);
            internal const string DescriptionBar = nameof(PartRow.WS_NAM);
        }

        /// <summary>The fab job list's columns.</summary>
        internal static class Workstation
        {
            internal const string CodeBar = nameof(PartRow.MEF_ID);
            internal const string DescriptionBar = nameof(PartRow.MEF_NAM);
        }

        /// <summary>The project list's code column.</summary>
        internal static class FabJobs
        {
            internal const string Code = nameof(PartRow.COM_ID);
        }

        /// <summary>The project name (list description and prefix) and the drawing list's columns.</summary>
        internal static class Projects
        {
            internal const string Code = nameof(PartRow.COM_NAM);
            internal const string Indice = nameof(PartRow.DWG_ID);
            internal const string Client = nameof(PartRow.DWG_NAM);
        }
    }
}
