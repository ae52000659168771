/*
 * Reads fabjob entities through the shared SQL repository base and builds dashboard card
 * summaries. GetById and GetByIds hand off to the base class query helpers. GetForDashBoardCards
 * runs a raw SQL query with a company id and a date range and maps each returned row into
 * DashboardCardRow. It then folds consecutive rows that share a fabjob Id into one card, with
 * deduplicated project, drawing, phase and job lists.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ForDashBoardCards = ZalneBex.Default.Entities.Production.Fabjob.FabjobResults.ForDashBoardCards;

namespace ZalneBex.Default.SqlData.Entities.Production.Fabjob;

public partial class FabjobRepository(IDbContext db) : SqlRepository<FabjobEntity>(db), IFabjobRepository
{
    /// <summary>
    /// One flattened query row. A fabjob linked to several projects, drawings, phases or jobs
    /// arrives as several rows that repeat the same Id, Name, dates, Status and AdditionalData.
    /// </summary>
    private sealed record DashboardCardRow
    {
        public int Id { get; init; }

        public string Name { get; init; }

        public DateTime? ProductionStartDate { get; init; }

        public DateTime? ProductionEndDate { get; init; }

        public FabjobStatusEntity Status { get; init; }

        public int ProjectId { get; init; }

        public string ProjectName { get; init; }

        public int DrawingId { get; init; }

        public string DrawingName { get; init; }

        public int PhaseId { get; init; }

        public string PhaseName { get; init; }

        public int JobId { get; init; }

        public string JobName { get; init; }

        public string AdditionalData { get; init; }
    }

    public async Task<FabjobEntity> GetById(int id, bool tracked, CancellationToken cancellationToken)
    {
        return await Get(tracked, x => x.Id == id, null, cancellationToken);
    }

    /// <summary>
    /// Hides the base GetByIds and turns its query into a list. Passing the default token means
    /// this call cannot be cancelled.
    /// </summary>
    public new async Task<IReadOnlyList<FabjobEntity>> GetByIds(IEnumerable<int> ids, bool tracked)
    {
        return await base.GetByIds(ids, tracked).ToListAsync(default(CancellationToken));
    }

    public async Task<IReadOnlyList<ForDashBoardCards>> GetForDashBoardCards(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken)
    {
        string sql = mh.bau(8135);
        List<DbParameter> list = new List<DbParameter>(3)
        {
            ParameterExtensions.GetDbParameter(companyId, mh.bau(7417)),
            ParameterExtensions.GetDbParameter(startDate, mh.bau(769)),
            ParameterExtensions.GetDbParameter(endDate, mh.bau(781))
        };

        // Rows must arrive grouped by Id, because the loop below only compares each row with the
        // one before it. An Id that appears again after a different Id produces a second card.
        List<DashboardCardRow> result2 = await GetQueryResult<DashboardCardRow>(sql, list, cancellationToken, ConfigureDashboardRowMapper);
        List<ForDashBoardCards> forDashBoardCardsList = new List<ForDashBoardCards>();
        // -1 marks that no row has been processed yet, so the first change of Id emits no card.
        int top = -1;
        HashSet<(int ProjectId, string ProjectName)> projectHashSet = new HashSet<(int ProjectId, string ProjectName)>();
        HashSet<(int DrawingId, string DrawingName, int ProjectId)> drawingsHashSet = new HashSet<(int DrawingId, string DrawingName, int ProjectId)>();
        HashSet<(int PhaseId, string PhaseName, int ProjectId)> phaseHashSet = new HashSet<(int PhaseId, string PhaseName, int ProjectId)>();
        HashSet<(int JobId, string JobName, int ProjectId)> jobHashSet = new HashSet<(int JobId, string JobName, int ProjectId)>();
        DashboardCardRow curTop = null;
        foreach (DashboardCardRow item2 in result2)
        {
            // A new Id closes the previous card with the sets gathered so far and starts fresh
            // sets for the new fabjob.
            if (top != item2.Id)
            {
                if (top != -1)
                {
                    if (curTop != null)
                    {
                        forDashBoardCardsList.Add(new ForDashBoardCards
                        {
                            Id = curTop.Id,
                            Name = curTop.Name,
                            ProductionStartDate = curTop.ProductionStartDate,
                            ProductionEndDate = curTop.ProductionEndDate,
                            Status = curTop.Status,
                            Projects = projectHashSet.ToList(),
                            Drawings = drawingsHashSet.ToList(),
                            Phases = phaseHashSet.ToList(),
                            Jobs = jobHashSet.ToList(),
                            AdditionalData = curTop.AdditionalData
                        });
                    }
                }

                projectHashSet = new HashSet<(int ProjectId, string ProjectName)>();
                drawingsHashSet = new HashSet<(int DrawingId, string DrawingName, int ProjectId)>();
                phaseHashSet = new HashSet<(int PhaseId, string PhaseName, int ProjectId)>();
                jobHashSet = new HashSet<(int JobId, string JobName, int ProjectId)>();
            }

            // Value tuples compare by content, so repeated join rows collapse. For example, rows
            // for card 7 with (project 1, drawing 10) and (project 1, drawing 11) give one project
            // and two drawings. Lists built from the sets have no guaranteed order.
            projectHashSet.Add((ProjectId: item2.ProjectId, ProjectName: item2.ProjectName));
            drawingsHashSet.Add((DrawingId: item2.DrawingId, DrawingName: item2.DrawingName, ProjectId: item2.ProjectId));
            phaseHashSet.Add((PhaseId: item2.PhaseId, PhaseName: item2.PhaseName, ProjectId: item2.ProjectId));
            jobHashSet.Add((JobId: item2.JobId, JobName: item2.JobName, ProjectId: item2.ProjectId));
            top = item2.Id;
            curTop = item2;
        }

        // The last card is only closed here, because no later change of Id triggers it. An empty
        // result leaves curTop null and returns an empty list.
        if (curTop != null)
        {
            forDashBoardCardsList.Add(new ForDashBoardCards
            {
                Id = curTop.Id,
                Name = curTop.Name,
                ProductionStartDate = curTop.ProductionStartDate,
                ProductionEndDate = curTop.ProductionEndDate,
                Status = curTop.Status,
                Projects = projectHashSet.ToList(),
                Drawings = drawingsHashSet.ToList(),
                Phases = phaseHashSet.ToList(),
                Jobs = jobHashSet.ToList(),
                AdditionalData = curTop.AdditionalData
            });
        }

        return forDashBoardCardsList;
    }
}
