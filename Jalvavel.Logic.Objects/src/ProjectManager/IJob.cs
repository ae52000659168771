/*
 * Describes a job with optional production and delivery dates, a status, optional phase and
 * drawing identifiers, and a required project identifier, each link paired with a name.
 */
using ZalneBex.Enums.ProjectManager;
using System;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    /// <summary>
    /// The job interface.
    /// </summary>
    public interface IJob : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        DateTime? ProductionDate { get; set; }

        DateTime? DeliveryDate { get; set; }

        JobStatus Status { get; set; }

        int? PhaseId { get; set; }
        string PhaseName { get; set; }

        int? DrawingId { get; set; }

        string DrawingName { get; set; }

        int ProjectId { get; set; }

        string ProjectName { get; set; }
    }
}
