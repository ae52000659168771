/*
 * Describes a project phase with optional production start and end dates and the identifier and
 * name of its project.
 */
using System;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    /// <summary>
    /// Phase interface.
    /// </summary>
    public interface IPhase : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        DateTime? ProductionStartDate { get; set; }

        DateTime? ProductionEndDate { get; set; }

        int ProjectId { get; set; }

        string ProjectName { get; set; }
    }
}
