/*
 * Reads packages through the shared SQL repository base. Lookups by id go through the inherited
 * query helpers. The dashboard query runs raw SQL, maps each joined row onto a private flat
 * record, and folds consecutive rows of the same package into one card. The folding relies on the
 * SQL ordering by package id, so all rows of one package must arrive together.
 */
using System.Data.Common;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Shipping.Package;
using static ZalneBex.Default.Entities.Shipping.Package.PackageResults;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Package;

public partial class PackageRepository(IDbContext db) : SqlRepository<PackageEntity>(db), IPackageRepository
{
    /// <summary>
    /// Delegates to the inherited Get with an id predicate, passing tracked through; the result is
    /// null when no package has that id.
    /// </summary>
    public async Task<PackageEntity?> GetById(int id, bool tracked, CancellationToken cancellationToken = new())
    {
        return await Get(tracked, p => p.Id == id, cancellationToken: cancellationToken);
    }

    public async Task<IReadOnlyList<PackageEntity>> GetByIds(IEnumerable<int> ids, bool tracked)
    {
        // The base qualifier selects the inherited query rather than this method, which has the
        // same name and parameters; the query is then materialised into a list.
        return await base.GetByIds(ids, tracked).ToListAsync();
    }

    public async Task<IReadOnlyList<ForDashBoardCards>> GetForDashBoard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken)
    {
        // Each package yields one row per combination of its drawing, phase and job links, so a
        // package with 2 drawings and 3 phases comes back as 6 rows that the loop below collapses.
        // The inner join on PackageProgress drops packages without progress rows. A package passes
        // the date filter only if it lies wholly inside the window, and a null start or end date
        // fails the SQL comparison and excludes the row.
        const string sql = @"
SELECT 
    p.Id,p.Name,p.StartDate,p.EndDate,p.Status, p.AdditionalData,
    pr.Id AS ProjectId, pr.Name AS ProjectName,
    d.Id as DrawingId,d.Name as DrawingName, 
    ph.Id as PhaseId, ph.Name as PhaseName, 
    j.Id as JobId, j.Name as JobName 
FROM [Package] p 
INNER JOIN PackageProgress pp ON pp.PackageId = p.Id 
LEFT JOIN PackageProgressDrawing ppd ON ppd.PackageProgressId = Pp.Id 
LEFT JOIN PackageProgressPhase ppp ON ppp.PackageProgressId = Pp.Id 
LEFT JOIN PackageProgressJob ppj ON ppj.PackageProgressId = Pp.Id 
LEFT JOIN WorkflowStep ws ON ws.Id = pp.WorkflowStepId 
LEFT JOIN Job j ON j.Id = ws.JobId 
INNER JOIN [Project] pr ON pr.Id = p.ProjectId 
LEFT JOIN ProjectDrawing d ON d.Id = ppd.ProjectDrawingId 
LEFT JOIN ProjectPhase ph ON ph.Id = ppp.ProjectPhaseId 
WHERE companyId = @companyId AND p.StartDate >= @startDate AND p.EndDate <= @endDate
ORDER BY p.id, p.Name;
";
        // Parameter names come from nameof, so they match the @companyId, @startDate and @endDate
        // placeholders; renaming a method parameter changes the placeholder it binds to.
        var parameters = new List<DbParameter>
        {
            companyId.GetDbParameter(nameof(companyId)),
            endDate.GetDbParameter(nameof(endDate)),
            startDate.GetDbParameter(nameof(startDate))
        };
        // Each mapping ties a record property to a result column of the same name, so a column
        // alias in the SQL and its property must change together.
        var result = await GetQueryResult<PackageEntityForDashBoard>(sql, parameters, cancellationToken, o =>
        {
            o.Map(p => p.Id).To(nameof(PackageEntityForDashBoard.Id));
            o.Map(p => p.Name).To(nameof(PackageEntityForDashBoard.Name));
            o.Map(p => p.StartDate).To(nameof(PackageEntityForDashBoard.StartDate));
            o.Map(p => p.EndDate).To(nameof(PackageEntityForDashBoard.EndDate));
            o.Map(p => p.Status).To(nameof(PackageEntityForDashBoard.Status));
            o.Map(p => p.ProjectId).To(nameof(PackageEntityForDashBoard.ProjectId));
            o.Map(p => p.ProjectName).To(nameof(PackageEntityForDashBoard.ProjectName));
            o.Map(p => p.AdditionalData).To(nameof(PackageEntityForDashBoard.AdditionalData));
            o.Map(p => p.DrawingId).To(nameof(PackageEntityForDashBoard.DrawingId));
            o.Map(p => p.DrawingName).To(nameof(PackageEntityForDashBoard.DrawingName));
            o.Map(p => p.PhaseId).To(nameof(PackageEntityForDashBoard.PhaseId));
            o.Map(p => p.PhaseName).To(nameof(PackageEntityForDashBoard.PhaseName));
            o.Map(p => p.JobId).To(nameof(PackageEntityForDashBoard.JobId));
            o.Map(p => p.JobName).To(nameof(PackageEntityForDashBoard.JobName));
            
        });
        // previousId starts at -1 to mark that no package has been read yet; the three sets gather
        // the distinct links of the package currently being read.
        var actualResults = new List<ForDashBoardCards>();
        var previousId = -1;
        var previousIdTempDrawings = new HashSet<(int Id, string Name, int ProjectId)>();
        var previousIdTempPhases = new HashSet<(int Id, string Name, int ProjectId)>();
        var previousIdTempJobs = new HashSet<(int Id, string Name, int ProjectId)>();
        PackageEntityForDashBoard? previous = null;
        foreach (var r in result)
        {
            // A change of id means the previous package is complete. For ids 5, 5, 7: the first
            // row only resets the sets, the second adds to package 5, the third emits the card for
            // 5 and starts 7, and 7 is emitted after the loop.
            if (previousId != r.Id)
            {
                if (previousId != -1)
                {
                    if (previous != null)
                    {
                        actualResults.Add(new ForDashBoardCards
                        {
                            Id = previous.Id,
                            Drawings = previousIdTempDrawings.ToList(),
                            EndDate = previous.EndDate,
                            Jobs = previousIdTempJobs.ToList(),
                            Name = previous.Name,
                            Phases = previousIdTempPhases.ToList(),
                            ProjectId = previous.ProjectId,
                            ProjectName = previous.ProjectName,
                            StartDate = previous.StartDate,
                            Status = previous.Status,
                            AdditionalData = previous.AdditionalData
                        });
                    }
                }

                // The sets restart empty for the new package, while the card already emitted keeps
                // the lists copied from the old sets by ToList.
                previousIdTempDrawings = new HashSet<(int Id, string Name, int ProjectId)>();
                previousIdTempPhases = new HashSet<(int Id, string Name, int ProjectId)>();
                previousIdTempJobs = new HashSet<(int Id, string Name, int ProjectId)>();
            }
            // A package with no drawing, phase or job link adds no entry to the matching set.
            if (r.DrawingId.HasValue)
                previousIdTempDrawings.Add((r.DrawingId.Value, r.DrawingName, r.ProjectId));
            if (r.PhaseId.HasValue)
                previousIdTempPhases.Add((r.PhaseId.Value, r.PhaseName, r.ProjectId));
            if (r.JobId.HasValue)
                previousIdTempJobs.Add((r.JobId.Value, r.JobName, r.ProjectId));
            // previous keeps the last row so that its package fields are still available when the
            // next id, or the end of the loop, triggers emission.
            previousId = r.Id;
            previous = r;
        }

        // The last package is never followed by a different id, so it is emitted here; with no
        // rows, previous stays null and an empty list is returned.
        if (previous != null)
        {
            actualResults.Add(new ForDashBoardCards
            {
                Id = previous.Id,
                Drawings = previousIdTempDrawings.ToList(),
                EndDate = previous.EndDate,
                Jobs = previousIdTempJobs.ToList(),
                Name = previous.Name,
                Phases = previousIdTempPhases.ToList(),
                ProjectId = previous.ProjectId,
                ProjectName = previous.ProjectName,
                StartDate = previous.StartDate,
                Status = previous.Status,
                AdditionalData = previous.AdditionalData
            });
        }

        return actualResults;
    }

    /// <summary>
    /// One joined row in flat form. The drawing, phase and job ids are nullable because those
    /// columns come from left joins and are null when a package has no such link.
    /// </summary>
    private sealed record PackageEntityForDashBoard
    {
        public int Id { get; init; }
        public string Name { get; init; }
        public DateTime? StartDate { get; init; }
        public DateTime? EndDate { get; init; }
        public PackageStatusEntity Status { get; init; }
        
        public int ProjectId { get; init; }
        public string ProjectName { get; init; }
        
        public int? DrawingId { get; init; }
        public string DrawingName { get; init; }
        public int? PhaseId { get; init; }
        public string PhaseName { get; init; }
        public int? JobId { get; init; }
        public string JobName { get; init; }

        public string AdditionalData { get; init; }
        
    }
}
