/*
 * Reads carriage data for one company on top of a generic SQL repository base. The single-id and
 * multi-id lookups hand their filters straight to the base class. The dashboard query runs
 * hand-written SQL that joins each carriage to its project, drawing, phase and job. It then folds
 * the flat joined rows into one card per carriage. The folding works only because the SQL orders
 * rows by carriage id, so all rows for a carriage arrive next to each other.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Shipping.Carriage;
using ZalneBex.Default.Enums;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;

namespace ZalneBex.Default.SqlData.Entities.Shipping.Carriage
{
    public partial class CarriageRepository : SqlRepository<CarriageEntity>, ICarriageRepository
    {
        public CarriageRepository(IDbContext db) : base(db)
        {
        }

        /// <summary>
        /// Forwards an id-equality filter to the base Get overload, passing null for its third
        /// argument.
        /// </summary>
        public async Task<CarriageEntity> Get(int id, bool tracked, CancellationToken cancellationToken = default)
        {
            return await Get(tracked, x => x.Id == id, null, cancellationToken);
        }

        public async Task<IReadOnlyList<CarriageEntity>> GetByIds(IEnumerable<int> ids, bool tracked)
        {
            // The base query is turned into a list here, so the returned collection is already
            // loaded when the caller gets it.
            return await base.GetByIds(ids, tracked).ToListAsync();
        }

        /// <summary>
        /// A carriage qualifies if it is running on startDate, or if it starts strictly after
        /// startDate and strictly before endDate. With a window of 10–20, a carriage from 5–12
        /// matches the first clause and one from 15–30 matches the second. One from 20–25 is left
        /// out because its start equals endDate. Under SQL NULL rules, a carriage with a null
        /// Start_Date never matches, and one with a null End_Date matches only when it starts
        /// inside the window.
        /// </summary>
        public async Task<IReadOnlyList<CarriageResults.ForDashBoardCards>> GetForDashBoardCards(int companyId,
            DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
        {
            var sql = """
                          SELECT
                              c.Id, 
                              c.Title AS Name, 
                              c.Start_Date AS StartDate, 
                              c.End_Date AS EndDate, 
                              c.Status,
                              p.Id AS ProjectId, 
                              p.Title AS ProjectName,
                              d.Id AS DrawingId, 
                              d.Title AS DrawingName,
                              ph.ItemId AS PhaseId, 
                              ph.Description AS PhaseName,
                              j.ItemId AS JobId, 
                              j.Description AS JobName, 
                              c.AdditionalData
                          FROM Wps_Carriages c
                          LEFT JOIN Wps_Projects p on p.Id = c.Project_Id
                          LEFT JOIN Wps_Drawings d on d.Id = c.Drawing_Id
                          LEFT JOIN Wps_Phases ph on ph.Id = c.Phase_Id
                          LEFT JOIN Wps_Jobs j on j.Id = c.Job_Id
                          WHERE c.Company_Id = @companyId
                          AND (
                          (c.Start_Date <= @startDateOnly AND c.End_Date >= @startDateOnly)
                          OR (c.Start_Date > @startDateOnly AND c.Start_Date < @endDateOnly)
                          )
                          ORDER BY c.Id DESC, p.Id, d.Id, ph.ItemId, j.ItemId
                      """;
            // The parameter names must match the @ placeholders in the SQL text.
            var paramsList = new List<DbParameter>
            {
                companyId.GetDbParameter("@companyId"),
                startDate.GetDbParameter("@startDateOnly"),
                endDate.GetDbParameter("@endDateOnly")
            };

            // The column aliases in the SELECT line up with the tmpCarriage property names.
            var queryResult =
                await GetQueryResult<tmpCarriage>(sql, paramsList, cancellationToken, mapper => mapper.DoNotTrack());

            var results = new List<CarriageResults.ForDashBoardCards>();

            // -1 marks that no carriage has been seen yet, which assumes no real carriage id is
            // -1.
            int currentCarriageId = -1;

            // These sets collect distinct tuples across all rows that share the current carriage
            // id.
            var currentProjects = new HashSet<(int, string)>();
            var currentDrawings = new HashSet<(int id, string title, int projectId)>();
            var currentPhases = new HashSet<(int id, string title, int projectId)>();
            var currentJobs = new HashSet<(int id, string title, int projectId)>();

            tmpCarriage? currentResult = null;
            foreach (var result in queryResult)
            {
                // A new carriage id closes the previous group and turns it into a card. The last
                // group never reaches this branch, so it is added after the loop.
                if (currentCarriageId != result.Id)
                {
                    // This is false only on the first row, when there is no previous group to
                    // emit.
                    if (currentCarriageId != -1 && currentResult != null)
                    {
                        results.Add(new CarriageResults.ForDashBoardCards
                        {
                            Id = currentResult.Id,
                            Name = currentResult.Name,
                            StartDate = currentResult.StartDate,
                            EndDate = currentResult.EndDate,
                            Status = currentResult.Status,
                            Projects = currentProjects.ToList(),
                            Drawings = currentDrawings.ToList(),
                            Phases = currentPhases.ToList(),
                            Jobs = currentJobs.ToList(),
                            AdditionalData = currentResult.AdditionalData
                        });
                    }

                    currentProjects = new HashSet<(int, string)>();
                    currentDrawings = new HashSet<(int id, string title, int projectId)>();
                    currentPhases = new HashSet<(int id, string title, int projectId)>();
                    currentJobs = new HashSet<(int id, string title, int projectId)>();
                }

                if (result.ProjectId.HasValue)
                    currentProjects.Add((result.ProjectId.Value, result.ProjectName));
                // The id is updated only after the change check, so that check always compares
                // against the previous row.
                currentCarriageId = result.Id;
                if (result.DrawingId.HasValue)
                    currentDrawings.Add((result.DrawingId.Value, result.DrawingName, result.ProjectId.GetValueOrDefault()));
                if (result.PhaseId.HasValue)
                    currentPhases.Add((result.PhaseId.Value, result.PhaseName, result.ProjectId.GetValueOrDefault()));
                if (result.JobId.HasValue)
                    currentJobs.Add((result.JobId.Value, result.JobName, result.ProjectId.GetValueOrDefault()));

                // The card's scalar fields come from the last row seen for the carriage; these
                // carriage columns are the same on every row of a group.
                currentResult = result;
            }

            // This emits the final group. An empty query result leaves currentResult null, so an
            // empty list is returned.
            if (currentResult != null)
            {
                results.Add(new CarriageResults.ForDashBoardCards
                {
                    Id = currentResult.Id,
                    Name = currentResult.Name,
                    StartDate = currentResult.StartDate,
                    EndDate = currentResult.EndDate,
                    Status = currentResult.Status,
                    Projects = currentProjects.ToList(),
                    Drawings = currentDrawings.ToList(),
                    Phases = currentPhases.ToList(),
                    Jobs = currentJobs.ToList(),
                    AdditionalData = currentResult.AdditionalData

                });
            }

            return results;
        }

        /// <summary>
        /// This holds one flat row of the dashboard query. The nullable ids match the LEFT JOINs,
        /// which can leave the related columns empty.
        /// </summary>
        private sealed record tmpCarriage
        {
            public int Id { get; init; }
            public string Name { get; init; }
            public DateTime? StartDate { get; init; }
            public DateTime? EndDate { get; init; }
            public CarriageStatusEntity Status { get; init; }

            public int? ProjectId { get; init; }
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
}
