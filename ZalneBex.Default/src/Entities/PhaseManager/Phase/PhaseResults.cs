/*
 * Groups a phase's production dates, drawing status, owning project and linked drawings and jobs
 * into one immutable record.
 */
using System;
using System.Collections.Generic;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.PhaseManager.Phase;

public class PhaseResults
{
    public sealed record ForDashBoardCards(
        int Id,
        string Name,
        DateTime? ProductionStartDate,
        DateTime? ProductionEndDate,
        DrawingStatusEntity Status,
        int ProjectId,
        string ProjectName,
        List<(int Id, string Name)> Drawings,
        List<(int Id, string Name)> Jobs,
        string AdditionalData
    )
    {
        /// <summary>
        /// Parameterless constructor gives zeros and nulls, Creation status, and empty, non-null
        /// Drawings and Jobs lists.
        /// </summary>
        public ForDashBoardCards() : this(0, null, null, null, DrawingStatusEntity.Creation, 0, null, new(), new(), null) { }
    }
}
