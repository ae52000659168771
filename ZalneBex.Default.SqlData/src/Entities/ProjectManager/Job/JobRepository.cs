/*
 * Reads jobs from the SQL store through the shared repository base, either by id or as dashboard
 * cards for one company and date window. The card query is raw SQL whose column and parameter
 * names come from nameof, so renaming an entity property or argument changes the SQL text too. It
 * returns one row per job and drawing, ordered by job id, into a private row record. A single pass
 * then folds consecutive rows with the same job id into one card whose Drawings holds that job's
 * distinct drawings, and that fold depends on the ordering.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Enums;
using ZalneBex.Default.General;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Job
{
    using static ZalneBex.Default.Entities.JobManager.Job.JobResults;
    /// <inheritdoc cref="IJobRepository"/>
    public class JobRepository : Core.SqlData.SqlRepository<JobEntity>, IJobRepository
    {
        /// <summary>
        /// Constructor for JobRepository
        /// </summary>
        /// <param name="db">IDbContext</param>
        public JobRepository(IDbContext db) : base(db)
        {
        }

        /// <summary>
        /// One row per job and drawing as read for the dashboard cards
        /// </summary>
        private sealed record JobAuditableDataModel
        {
            public int Id { get; init; }
            public string Name { get; init; }
            public DateTime? ProductionStartDate { get; init; }
            public DateTime? EndDate { get; init; }
            /// <summary>
            /// Filled from Job.StatusId, which the query aliases to Status so the column carries
            /// this property's name.
            /// </summary>
            public JobStatusEntity Status { get; init; }
            public int ProjectId { get; init; }
            public string ProjectName { get; init; }
            /// <summary>
            /// Comes through inner joins on JobDrawing and Drawing, so a job with no linked drawing
            /// yields no row and therefore no card.
            /// </summary>
            public int DrawingId { get; init; }
            public string DrawingName { get; init; }
            /// <summary>
            /// Phase is a left join, so a job with no PhaseId or no matching Phase keeps its row,
            /// with PhaseName null.
            /// </summary>
            public int? PhaseId { get; init; }
            public string PhaseName { get; init; }
            public string AdditionalData { get; init; }
        }

        /// <inheritdoc cref="IJobRepository.GetById(int, bool, CancellationToken)"/>
        public async Task<JobEntity> GetById(int id, bool tracked, CancellationToken cancellationToken)
            => await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken);
        /// <inheritdoc cref="IJobRepository.GetByIds(IEnumerable{int}, bool, CancellationToken)"/>
        public async Task<IReadOnlyList<JobEntity>> GetByIds(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken)
            => await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        /// <inheritdoc cref="IJobRepository.GetForDashBoardCards(int, DateTime, DateTime, HashSet{int}, CancellationToken)"/>
        public async Task<IReadOnlyList<ForDashBoardCards>> GetForDashBoardCards(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listJobId, CancellationToken cancellationToken)
        {
            // The Project, Drawing and Phase columns reuse nameof(JobEntity.Id) and
            // nameof(JobEntity.Name), which give the bare names Id and Name. The date filters keep
            // jobs that touch the window. With startDate day 10 and endDate day 20, a job starting
            // day 15 with no EndDate passes, and one ending exactly day 10 fails because EndDate
            // must be strictly later. One with no ProductionStartDate that ends day 25 fails both
            // branches of the second OR. A NULL listJobId parameter turns the id filter off, and
            // ORDER BY Job.Id is what the grouping loop below needs.
            var strQuery =
                $@"
                SELECT 
	                    Job.{nameof(JobEntity.Id)},
	                    Job.{nameof(JobEntity.Name)},
	                    Job.{nameof(JobEntity.ProductionStartDate)},
	                    Job.{nameof(JobEntity.EndDate)},
	                    Job.{nameof(JobEntity.StatusId)} {nameof(JobAuditableDataModel.Status)},
	                    Job.{nameof(JobEntity.ProjectId)},
	                    Project.{nameof(JobEntity.Name)} {nameof(JobAuditableDataModel.ProjectName)},
	                    Drawing.{nameof(JobEntity.Id)} {nameof(JobAuditableDataModel.DrawingId)},
	                    Drawing.{nameof(JobEntity.Name)} {nameof(JobAuditableDataModel.DrawingName)},
	                    Job.{nameof(JobEntity.PhaseId)},
	                    Phase.{nameof(JobEntity.Name)} {nameof(JobAuditableDataModel.PhaseName)},
	                    Job.{nameof(JobEntity.AdditionalData)}
                    FROM   Job
                           INNER JOIN Company
                             ON Job.{nameof(JobEntity.CompanyId)} = Company.{nameof(CompanyEntity.Id)}
                           INNER JOIN Project
                             ON Job.{nameof(JobEntity.ProjectId)} = Project.{nameof(ProjectEntity.Id)}
                           INNER JOIN JobDrawing
                             ON Job.{nameof(JobEntity.Id)} = JobDrawing.{nameof(JobDrawingEntity.JobId)}
                           INNER JOIN Drawing
                             ON JobDrawing.{nameof(JobDrawingEntity.DrawingId)} = Drawing.{nameof(DrawingEntity.Id)}
                            LEFT JOIN Phase
                             ON Job.{nameof(JobEntity.PhaseId)} = Phase.{nameof(PhaseNamingEntity.Id)}

                      WHERE  Job.{nameof(JobEntity.CompanyId)} = @{nameof(companyId)}
                             AND Job.{nameof(JobEntity.DeletedDate)} IS NULL
                             AND (
                                  Job.{nameof(JobEntity.EndDate)} IS NULL

                                  OR
                                  Job.{nameof(JobEntity.EndDate)} > @{nameof(startDate)}
                                 )
                             AND ( 
                                  Job.{nameof(JobEntity.ProductionStartDate)} <= @{nameof(endDate)}
                                  OR 
                                  Job.{nameof(JobEntity.EndDate)} <= @{nameof(endDate)}
                                 )


                             AND (
                                  @{nameof(listJobId)} IS NULL
                                  OR
                                  Job.{nameof(JobEntity.Id)} IN (SELECT {nameof(MinimalJobResultWithIds.Id)} FROM @{nameof(listJobId)})
                                 )

                     ORDER BY Job.{nameof(JobEntity.Id)}";

            // Each parameter is named with nameof of its argument, matching the @ placeholders
            // built the same way in the query text; there are four entries, hence the capacity.
            var parameters = new List<DbParameter>(4)
            {
                companyId.GetDbParameter(nameof(companyId)),
                startDate.GetDbParameter(nameof(startDate)),
                endDate.GetDbParameter(nameof(endDate)),
                listJobId.GetDbParameter(nameof(listJobId))
                
            };


            var bradavanResults = await GetQueryResult<JobAuditableDataModel>(strQuery, parameters, cancellationToken, m => m.Ok(x =>
            {
                x.CreatedDate();
                x.LastActiveDate();
            }));

            //and then we know why do we need c# programming.  typical group by logic cannot be handled by EF.DataProjection
            var bradavanGrouped = new List<ForDashBoardCards>();
            // -1 means no job has been seen yet, so the first row starts a group without emitting
            // anything.
            var currentJobId = -1;
            // A set, so a drawing returned twice for one job with the same id and name is listed
            // once.
            var currentDrawings = new HashSet<ValueTuple<int, string>>();
            // Holds the previous row. When the job id changes, its job-level fields describe the
            // group being emitted, since those fields repeat on every row of that job.
            JobAuditableDataModel lastResult = default;
            foreach (var item in bradavanResults) 
            {
                // Example with rows (job 5, drawing 10), (5, 11), (7, 10): the third row's id
                // differs from 5, so job 5 is emitted with drawings 10 and 11, and a new set
                // starts for job 7.
                if(currentJobId != item.Id)
                {
                    if(currentJobId != -1)
                        bradavanGrouped.Add(new()
                        {
                            Id = lastResult.Id,
                            Name = lastResult.Name,
                            ProductionStartDate =  lastResult.ProductionStartDate,
                            EndDate = lastResult.EndDate,
                            Status = lastResult.Status,
                            ProjectId = lastResult.ProjectId,
                            ProjectName = lastResult.ProjectName,
                            Drawings = [..currentDrawings],
                            PhaseId = lastResult.PhaseId,
                            PhaseName = lastResult.PhaseName,
                            AdditionalData = lastResult.AdditionalData
                        });
                    // Starts a new set for the job beginning on this row; the card just emitted
                    // got its own copy through the spread.
                    currentDrawings = new HashSet<ValueTuple<int, string>>();
                }

                // Runs for every row, including the one that opened a new group, so that row's
                // drawing is not lost.
                currentDrawings.Add((item.DrawingId, item.DrawingName));
                currentJobId = item.Id;
                lastResult = item;
            }

            // The loop emits a job only when the next one begins, so the last job is added here;
            // with no rows, lastResult stays null and the list is empty.
            if(lastResult != null) 
                bradavanGrouped.Add(new()
                {
                    Id = lastResult.Id,
                    Name = lastResult.Name,
                    ProductionStartDate = lastResult.ProductionStartDate,
                    EndDate = lastResult.EndDate,
                    Status = lastResult.Status,
                    ProjectId = lastResult.ProjectId,
                    ProjectName = lastResult.ProjectName,
                    Drawings = [.. currentDrawings],
                    PhaseId = lastResult.PhaseId,
                    PhaseName = lastResult.PhaseName,
                    AdditionalData = lastResult.AdditionalData
                });

            // Unsorted rows would split one job into several cards; the ORDER BY in the query
            // keeps each job's rows together.
            return bradavanGrouped;
        }
    }
}
