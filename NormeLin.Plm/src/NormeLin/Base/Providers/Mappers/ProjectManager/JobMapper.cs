/*
 * Converts job rows from the Plm data layer into IJob objects, one row or a whole table at a time.
 * The table overload maps each row through the row overload in order. A null input gives null, and
 * an empty table gives an empty list.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.ProjectManager;
using System.Collections.Generic;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
    static class JobMapper
    {
        internal static IJob ToPoco(this Plm.Job.Job_Row jobRow)
        {
            IJob job = null;

            if (jobRow != null)
            {
                // The fields below are set on the object that GetLogicObjectReference returns for
                // this row.
                job = jobRow.GetLogicObjectReference<Logic.Objects.ProjectManager.Job>();

                job.ProjectId = jobRow.COM_ID.ToInt32(0);
                job.ProductionDate = jobRow.JOB_DAT_PROD.ToDateTimeNullable();
                job.DrawingName = jobRow.DWG_NAM.ToTrimNullable();
                // The phase and drawing links use Nullable conversions, while ProjectId and Id
                // fall back to 0.
                job.PhaseId = jobRow.FAS_ID.ToInt32Nullable();
                job.DeliveryDate = jobRow.JOB_LIV.ToDateTimeNullable();
                // A status value that cannot be converted falls back to JobStatus.UNKNOWN, the
                // JobStatus enum from ZalneBex.Enums.ProjectManager.
                job.Status = jobRow.JOB_STATUS.ToEnumType(JobStatus.UNKNOWN);
                job.DrawingId = jobRow.DWG_ID.ToInt32Nullable();
                job.Name = jobRow.JOB_NAM.ToTrim();
                job.PhaseName = jobRow.FAS_NAM.ToTrimNullable();
                job.Id = jobRow.JOB_ID.ToInt32(0);
                job.ProjectName = jobRow.COM_NAM.ToTrim();
            }

            return job;
        }

        internal static List<IJob> ToPoco(this Plm.Job.Job_Table jobTable)
        {
            List<IJob> jobList = null;

            if (jobTable != null)
            {
                // The list is created before the Count check, so zero rows give an empty list, not
                // null.
                jobList = new List<IJob>();

                if (jobTable.Count > 0)
                {
                    foreach (var jobRow in jobTable)
                    {
                        jobList.Add(jobRow.ToPoco());
                    }
                }
            }

            return jobList;
        }
    }
}
