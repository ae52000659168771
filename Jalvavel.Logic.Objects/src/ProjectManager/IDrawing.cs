/*
 * Describes a drawing with optional delivery and production start and end dates, a status, and the
 * identifier and name of its project.
 */
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    /// <summary>
    /// The Drawing interface
    /// </summary>
    public interface IDrawing : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        DateTime? DeliveryDate { get; set; }

        DrawingStatus Status { get; set; }

        DateTime? ProductionStartDate { get; set; }

        DateTime? ProductionEndDate { get; set; }

        int ProjectId { get; set; }
        string ProjectName { get; set; }
    }
}
