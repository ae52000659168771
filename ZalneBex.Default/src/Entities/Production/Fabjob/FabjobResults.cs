using System;
using System.Collections.Generic;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Production.Fabjob;

/// <summary>
/// Written here: no part held it. Result shapes of the fabjob queries.
/// </summary>
public class FabjobResults
{
    /// <summary>
    /// One dashboard card per fabjob, with the projects, drawings, phases and jobs it covers.
    /// </summary>
    public sealed record ForDashBoardCards(
        int Id,
        string Name,
        DateTime? ProductionStartDate,
        DateTime? ProductionEndDate,
        FabjobStatusEntity Status,
        List<(int ProjectId, string ProjectName)> Projects,
        List<(int DrawingId, string DrawingName, int ProjectId)> Drawings,
        List<(int PhaseId, string PhaseName, int ProjectId)> Phases,
        List<(int JobId, string JobName, int ProjectId)> Jobs,
        string AdditionalData)
    {
        public ForDashBoardCards() : this(0, null!, null, null, default, new(), new(), new(), new(), null!)
        {
        }
    }
}
