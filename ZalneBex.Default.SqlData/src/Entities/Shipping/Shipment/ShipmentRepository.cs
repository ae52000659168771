/*
 * Loads shipment entities by a single id or a set of ids, and builds dashboard cards for one
 * company over a date window. The card query runs raw SQL that joins each shipment to its project
 * and, optionally, its phase, fab job and drawing. The flat rows are mapped onto TempResult,
 * grouped by shipment Id, and folded into one ForDashBoardCards per shipment, with distinct
 * drawing, phase and job tuples.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Enums;
using static ZalneBex.Default.Shipping.Shipment.ShipmentResults;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Shipment;

public partial class ShipmentRepository(IDbContext db)
    : SqlRepository<ShipmentEntity>(db), IShipmentRepository
{
    /// <summary>
    /// Builds the Id match as a predicate and hands it to the inherited Get overload, passing the
    /// tracked flag through unchanged.
    /// </summary>
    public async Task<ShipmentEntity> Get(int id, bool tracked, CancellationToken cancellationToken)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public async Task<IReadOnlyList<ShipmentEntity>> Get(IEnumerable<int> ids, bool tracked)
        => await GetByIds(ids, tracked).ToListAsync();

    /// <summary>
    /// Keeps a shipment when its span overlaps the window, using strict comparisons: for a window
    /// from day 10 to day 20, a shipment from day 5 to day 12 is kept, while one from day 20 to day
    /// 25 is not, because its StartDate is not below EndDate.
    /// </summary>
    public async Task<IReadOnlyList<ForDashBoardCards>> Get(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken)
    {
        // Each parameter name must match an @ placeholder in the SQL below, since values are bound
        // by name and not by list order.
        var parameters = new List<DbParameter>
        {
            companyId.GetDbParameter("CompanyId"),
            endDate.GetDbParameter("EndDate"),
            startDate.GetDbParameter("StartDate")
        };

        // The company and deletion checks on project sit inside the INNER JOIN, so shipments under
        // a deleted or foreign project are dropped. A deleted phase, job or drawing only leaves
        // its LEFT JOIN columns empty and does not remove the shipment.
        var sql = """
            SELECT 
                s1.Id AS Id, 
                s1.Name AS Name, 
                s1.StartDate AS StartDate, 
                s1.EndDate AS EndDate,  
                s1.Status AS Status, 
                s2.Id AS ProjectId, 
                s2.Name AS ProjectName, 
                s3.Id AS PhaseId, 
                s3.Name AS PhaseName, 
                s4.Id AS JobId, 
                s4.Name AS JobName, 
                s5.Id AS DrawingId, 
                s5.Name AS DrawingName,
                s1.AdditionalData AS AdditionalData
                
            FROM [shipment].[Shipment] s1 
                
            INNER JOIN [project].[Project] s2 
                ON s1.ProjectId = s2.Id 
                AND s2.IsDeleted = 0
                AND s2.CompanyId = @CompanyId
                
            LEFT JOIN [project].[Phase] s3 
                ON s3.Id = s1.PhaseId 
                AND s3.IsDeleted = 0
                
            LEFT JOIN [fabjob].[Fabjob] s4 
                ON s4.Id = s1.FabjobId 
                AND s4.IsDeleted = 0
                
            LEFT JOIN [project].[Drawing] s5 
                ON s5.Id = s1.DrawingId 
                AND s5.IsDeleted = 0 
                
            WHERE 
                s1.IsDeleted = 0 
                
            AND s1.StartDate < @EndDate 
            AND s1.EndDate > @StartDate 
                
            ORDER BY s1.Id
            """;

        // The column aliases in the SELECT are what line up with the TempResult property names
        // during mapping.
        var queryResults = await GetQueryResult<TempResult>(sql, parameters, cancellationToken, builder => { });

        var dashboardCards = new List<ForDashBoardCards>();

        // Group by Shipment Id
        var grouped = queryResults.GroupBy(r => r.Id);

        foreach (var g in grouped)
        {
            var first = g.First();
            var card = new ForDashBoardCards
            {
                Id = first.Id,
                Name = first.Name,
                StartDate = first.StartDate,
                EndDate = first.EndDate,
                Status = first.Status,

                ProjectId = first.ProjectId,
                ProjectName = first.ProjectName,

                Drawings = g.Select(x => new { x.DrawingId, x.DrawingName, x.ProjectId }).Distinct()
                    .Select(x => (x.DrawingId, x.DrawingName, x.ProjectId)).ToList(),
                Phases = g.Select(x => new { x.PhaseId, x.PhaseName, x.ProjectId }).Distinct()
                    .Select(x => (x.PhaseId, x.PhaseName, x.ProjectId)).ToList(),
                Jobs = g.Select(x => new { x.JobId, x.JobName, x.ProjectId }).Distinct()
                    .Select(x => (x.JobId, x.JobName, x.ProjectId)).ToList(),

                AdditionalData = first.AdditionalData
            };
            dashboardCards.Add(card);
        }

        return dashboardCards;
    }

    // Inner record for mapping GetQueryResult
    private sealed record TempResult
    {
        public int Id { get; init; }
        public string Name { get; init; }
        public DateTime? StartDate { get; init; }
        public DateTime? EndDate { get; init; }
        public ShipmentStatusEntity Status { get; init; }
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
}
