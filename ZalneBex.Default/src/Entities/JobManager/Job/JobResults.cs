/*
 * Groups a job's summary values (dates, status, owning project, linked drawings, optional phase)
 * into one immutable record nested in JobResults.
 */
using System;
using System.Collections.Generic;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.JobManager.Job;

public class JobResults
{
    public sealed record ForDashBoardCards(
        int Id,
        string Name,
        DateTime? EndDate,
        DateTime? ProductionStartDate,
        JobStatusEntity Status,
        int ProjectId,
        string ProjectName,
        List<(int Id, string Name)> Drawings,
        int? PhaseId,
        string PhaseName,
        string AdditionalData
    )
    {
        /// <summary>
        /// Parameterless constructor gives zero ids, null strings and dates, NotManaged status, and
        /// an empty, non-null Drawings list.
        /// </summary>
        public ForDashBoardCards() : this(0, null, null, null, JobStatusEntity.NotManaged, 0, null, new(), null, null, null) { }
    }
}
