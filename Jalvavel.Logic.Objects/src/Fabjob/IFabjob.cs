/*
 * Describes a Fabjob record per company: name, description, three comments, priority,
 * tooling-check flag, production-check, archiving and status values, an external identifier,
 * dates, and job, phase, drawing and project links each paired with a name.
 */
using ZalneBex.Enums.Fabjob;
using System;

namespace Jalvavel.Logic.Objects.Fabjob
{
    public interface IFabjob : ILogicObject
    {
        int Id { get; set; }
        int CompanyId { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        string Comment1 { get; set; }

        string Comment2 { get; set; }

        string Comment3 { get; set; }

        /// <summary>
        /// Nullable, so a Fabjob can carry no priority at all.
        /// </summary>
        int? Priority { get; set; }

        bool IsToolingsCheckNeeded { get; set; }

        FabjobProductionCheckValue ProductionCheck { get; set; }

        FabjobArchivingStatusValue ArchivingStatus { get; set; }
        string ExternalId { get; set; }

        FabjobStatusValue Status { get; set; }

        DateTime? EstimatedProductionDate { get; set; }

        bool IsProgressUpToDate { get; set; }

        DateTime? ScheduledEndDate { get; set; }

        /// <summary>
        /// JobId and PhaseId are nullable while DrawingId and ProjectId are not, so only the job
        /// and phase links are optional.
        /// </summary>
        int? JobId { get; set; }

        string JobName { get; set; }

        int? PhaseId { get; set; }

        string PhaseName { get; set; }

        int DrawingId { get; set; }

        string DrawingName { get; set; }

        int ProjectId { get; set; }
        string ProjectName { get; set; }
    }
}
