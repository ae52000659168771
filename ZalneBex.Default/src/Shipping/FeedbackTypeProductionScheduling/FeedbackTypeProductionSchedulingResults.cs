/*
 * Defines four immutable result shapes for dashboard cards, each with an id, name and date range.
 * The drawing, phase and job shapes add the owning project, and the phase and job shapes also list
 * linked drawings. Each record's parameterless constructor chains to its primary one with default
 * values.
 */
namespace ZalneBex.Default.Shipping.FeedbackTypeProductionScheduling;

public class FeedbackTypeProductionSchedulingResults
{
    public sealed record ForProjectDashBoardCards
    (
        int Id,
        string Name,
        DateTime StartDate,
        DateTime EndDate
    )
    {
        public ForProjectDashBoardCards() : this(default, default, default, default)
        {
        }
    }

    public sealed record ForDrawingDashBoardCards
    (
        int Id,
        string Name,
        DateTime StartDate,
        DateTime EndDate,
        int ProjectId,
        string ProjectName
    )
    {
        public ForDrawingDashBoardCards() : this(default, default, default, default, default, default)
        {
        }
    }

    public sealed record ForPhaseDashBoardCards
    (
        int Id,
        string Name,
        DateTime StartDate,
        DateTime EndDate,
        int ProjectId,
        string ProjectName,
        List<(int DrawingId, string DrawingNo)> Drawings,
        List<(int JobId, string JobName)> Jobs
    )
    {
        /// <summary>
        /// Drawings and Jobs start as empty lists rather than null, so callers can enumerate or add
        /// to them right after construction.
        /// </summary>
        public ForPhaseDashBoardCards() : this(default, default, default, default, default, default, [], [])
        {
        }
    }

    public sealed record ForJobDashBoardCards
    (
        int Id,
        string Name,
        DateTime StartDate,
        DateTime EndDate,
        int ProjectId,
        string ProjectName,
        List<(int DrawingId, string DrawingNo)> Drawings,
        int PhaseId,
        string PhaseName
    )
    {
        /// <summary>
        /// Only Drawings gets an empty list; the string fields stay null and the int ids stay zero.
        /// </summary>
        public ForJobDashBoardCards() : this(default, default, default, default, default, default, [], default, default)
        {
        }
    }
}
