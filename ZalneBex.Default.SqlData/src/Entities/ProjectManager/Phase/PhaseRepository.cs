/*
 * Reads phase records either by id through the base SQL repository helpers or, for dashboard
 * cards, through a raw SQL join of phases with drawings, jobs, projects and clients. The dashboard
 * path runs that query with four bound parameters and maps each result column onto a private row
 * record. It then folds consecutive rows that share a phase id into one card carrying that phase's
 * distinct drawing and job pairs. The project and phase fields on each card come from the last row
 * read for that phase.
 */
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.PhaseManager.Phase.PhaseResults;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using System.Linq.Expressions;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Phase;

public class PhaseRepository(IDbContext db) : SqlRepository<PhaseEntity>(db), IPhaseRepository
{
    /// <summary>
    /// Flat shape of one dashboard query row; each property receives one selected column through
    /// the mapper below.
    /// </summary>
    private sealed record DashBoardCardRow
    {
        public int Id { get; init; }
        public string? Name { get; init; }
        public DateTime? ProductionStartDate { get; init; }
        public DateTime? ProductionEndDate { get; init; }
        public int ProjectId { get; init; }
        public string? ProjectName { get; init; }
        public int DrawingId { get; init; }
        public string? DrawingName { get; init; }
        public int JobId { get; init; }
        public string? JobName { get; init; }
        public string? AdditionalData { get; init; }
    }

    public async Task<PhaseEntity> Get(int id, bool tracked = false, CancellationToken cancellationToken = default)
    {
        // Delegates to the base predicate lookup and passes the tracking flag through, so the
        // caller decides whether the result is tracked.
        var res = await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken);
        return res;
    }
    
    public async Task<IReadOnlyList<PhaseEntity>> Get(IEnumerable<int> ids, bool tracked = false)
    {
        // Materialises the base id query asynchronously, so the caller gets a fixed list rather
        // than a deferred query.
        var res = await GetByIds(ids, tracked).ToListAsync();
        return res;
    }
                   
    public async Task<IReadOnlyList<ForDashBoardCards>> GetForDashBoardCards(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listPhaseId, CancellationToken cancellationToken = default)
    {
        // Only phases whose whole production window lies inside the range are returned, and a null
        // start or end date fails the SQL comparison, so such phases are excluded. The phase-id
        // set is bound as one parameter and read as a table with SELECT *.
        const string query = @$"
            SELECT p.id, p.name, p.productionstartdate, p.productionenddate, p.project_id as projectId,
                CONCAT(c.name, ' (', c.number, ') ', r.name) AS projectName, 
                  d.id as drawingId, d.name AS drawingName, j.id as jobId, j.name as jobName, p.additionaldata
            FROM {Schemas.Protection.Phase} p
                JOIN {Schemas.Raito.Drawing} d ON d.id = p.drawing_id
                JOIN {Schemas.Raito.Job} j ON j.id = p.job_id
                JOIN {Schemas.Protection.Project} r ON r.id = p.project_id
                JOIN {Schemas.Accounting.Client} c ON c.id = r.client_id
            WHERE r.raito_company_id = @CompanyId AND p.productionstartdate >= @StartDate AND p.productionenddate <= @EndDate AND p.id IN (SELECT * FROM @PhaseIds)
        ";

        List<DbParameter> parameters =
        [
            companyId.GetDbParameter("CompanyId"),
            startDate.GetDbParameter("StartDate"),
            endDate.GetDbParameter("EndDate"),
            listPhaseId.GetDbParameter("PhaseIds")
        ];

        var res = await GetQueryResult<DashBoardCardRow>(query, parameters, cancellationToken, mapper => mapper
            .Map(x => x.Id, f: x => x.Id)
            .Map(x => x.Name, f: x => x.Name)
            .Map(x => x.ProductionStartDate, f: x => x.ProductionStartDate)
            .Map(x => x.ProductionEndDate, f: x => x.ProductionEndDate)
            .Map(x => x.ProjectId, f: x => x.ProjectId)
            .Map(x => x.ProjectName, f: x => x.ProjectName)
            .Map(x => x.DrawingId, f: x => x.DrawingId)
            .Map(x => x.DrawingName, f: x => x.DrawingName)
            .Map(x => x.JobId, f: x => x.JobId)
            .Map(x => x.JobName, f: x => x.JobName)
            .Map(x => x.AdditionalData, f: x => x.AdditionalData));

        List<ForDashBoardCards> cards = new List<ForDashBoardCards>();
        // -1 means no phase has been seen yet, so the first row starts a group without emitting a
        // card.
        int phaseId = -1;
        HashSet<(int Id, string Name)> drawings = new HashSet<(int Id, string Name)>();
        HashSet<(int Id, string Name)> jobs = new HashSet<(int Id, string Name)>();
        DashBoardCardRow? previousRow = null;

        foreach (var dbEntity in res)
        {
            // A change of id closes the previous group, so rows of one phase must arrive
            // consecutively; if they are split, that phase yields one card per run. Example: for
            // ids 5, 5, 7, the card for 5 is emitted when 7 is read, and the card for 7 after the
            // loop.
            if (phaseId != dbEntity.Id)
            {
                if (phaseId != -1 && previousRow != null)
                {
                    cards.Add(new ForDashBoardCards
                    {
                        Id = previousRow.Id,
                        Name = previousRow.Name,
                        ProductionStartDate = previousRow.ProductionStartDate,
                        ProductionEndDate = previousRow.ProductionEndDate,
                        ProjectId = previousRow.ProjectId,
                        ProjectName = previousRow.ProjectName,
                        Drawings = drawings.ToList(),
                        Jobs = jobs.ToList(),
                        AdditionalData = previousRow.AdditionalData
                    });
                }
                // Fresh sets start the new phase's group empty, so drawings and jobs from the
                // previous phase never leak into it.
                drawings = new HashSet<(int Id, string Name)>();
                jobs = new HashSet<(int Id, string Name)>();
            }
            
            // Tuple equality collapses repeated id and name pairs, so a drawing or job reached
            // through several rows appears once.
            drawings.Add((dbEntity.DrawingId, dbEntity.DrawingName));
            jobs.Add((dbEntity.JobId, dbEntity.JobName));
            phaseId = dbEntity.Id;
            previousRow = dbEntity;
        }

        // The last group is never closed inside the loop, so it is emitted here; with no rows,
        // previousRow stays null and an empty list is returned.
        if (previousRow != null)
        {
            cards.Add(new ForDashBoardCards
            {
                Id = previousRow.Id,
                Name = previousRow.Name,
                ProductionStartDate = previousRow.ProductionStartDate,
                ProductionEndDate = previousRow.ProductionEndDate,
                ProjectId = previousRow.ProjectId,
                ProjectName = previousRow.ProjectName,
                Drawings = drawings.ToList(),
                Jobs = jobs.ToList(),
                AdditionalData = previousRow.AdditionalData
            });
        }

        return cards;
    }
}
