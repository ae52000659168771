/*
 * Reads production scheduling rows for one company within a date range and turns them into
 * dashboard cards at four levels: project, phase, drawing and job. Each card method turns the two
 * dates into integer year-week keys through WeekContext and runs raw SQL bound to three
 * parameters. It maps each result row into the private DashBoardCardRow record and converts the
 * row's week keys back into first and last dates. Project and drawing cards are built one per row.
 * Phase and job cards are folded from runs of adjacent rows that share an id, which depends on
 * each query's ORDER BY. Two Get overloads add plain entity lookups by id through the base
 * repository.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ObvaTec.Tools;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;
using static ZalneBex.Default.Shipping.FeedbackTypeProductionScheduling.FeedbackTypeProductionSchedulingResults;

namespace ZalneBex.Default.SqlData.Entities.Scheduling.FeedbackTypeProductionScheduling;

public partial class FeedbackTypeProductionSchedulingRepository(
    IDbContext db
) : SqlRepository<FeedbackTypeProductionSchedulingEntity>(db),
    IFeedbackTypeProductionSchedulingRepository
{
    /// <summary>
    /// Hides the base Get with a single-id overload. It forwards to the base predicate-based Get,
    /// matching the entity whose Id equals id, and passes tracked and the token through unchanged.
    /// What comes back when no row matches is decided by the base method.
    /// </summary>
    public new async Task<FeedbackTypeProductionSchedulingEntity> Get(int id, bool tracked = false, CancellationToken cancellationToken = default)
        => await base.Get(tracked, entity => entity.Id == id, null, cancellationToken);

    /// <summary>
    /// Batch lookup: GetByIds builds the query for the given ids, and ToListAsync runs it and
    /// materializes the whole result before returning. No cancellation token is taken or passed
    /// here.
    /// </summary>
    public async Task<IReadOnlyList<FeedbackTypeProductionSchedulingEntity>> Get(IEnumerable<int> ids, bool tracked = false) => await GetByIds(ids, tracked).ToListAsync();

    /// <summary>
    /// Builds one project card per scheduling row of the company whose week key falls inside the
    /// range. Rows are not grouped, so a project with several rows in range yields several cards
    /// sharing the same Id.
    /// </summary>
    public async Task<IReadOnlyList<ForProjectDashBoardCards>> GetForProjectDashBoardCards(
        WeekContext weekNumberContext,
        DateTime startDate,
        DateTime endDate,
        int companyId,
        CancellationToken cancellationToken)
    {
        // WeekNumber is selected twice, as MinWeekNumber and as MaxWeekNumber, so each row covers
        // exactly one week. BETWEEN is inclusive at both ends and compares the stored year-week
        // keys as numbers. There is no ORDER BY, so rows and cards come back in whatever order the
        // database returns.
        const string queryString = """
                                   SELECT
                                       ptps."Id"            AS "ProjectId",
                                       ptps."ProjectNo"     AS "ProjectName",
                                       ptps."WeekNumber"    AS "MinWeekNumber",
                                       ptps."WeekNumber"    AS "MaxWeekNumber"
                                   FROM public."ProductionTypePackageStructureProductionScheduling" ptps
                                   WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                     AND ptps."OwnerCompanyId" = @companyId 
                                   """;

        // WeekContext resolves the date to a week, and the key is Year * 100 + Number. For
        // example, Year 1234 with week 5 becomes 123405, and keys sort in calendar order as long
        // as Number stays below 100.
        var startDateMin = weekNumberContext.GetWeekNumber(startDate);
        // When the start date resolves to no week, the key falls back to 0, which leaves the lower
        // bound open for any positive stored key.
        var startDateYearWeekNumber = startDateMin is not null
            ? startDateMin.Year * 100 + startDateMin.Number
            : 0;

        var endDateMax = weekNumberContext.GetWeekNumber(endDate);
        // An end date with no week also yields 0. With a positive start key, BETWEEN start AND 0
        // then matches no rows, and the method returns an empty list.
        var endDateYearWeekNumber = endDateMax is not null
            ? endDateMax.Year * 100 + endDateMax.Number
            : 0;

        // The names given here must equal the @companyId, @startDateYearWeekNumber and
        // @endDateYearWeekNumber placeholders in the SQL text. The values are bound as parameters,
        // not spliced into the string.
        List<DbParameter> parameters =
        [
            companyId.GetDbParameter("companyId"),
            startDateYearWeekNumber.GetDbParameter("startDateYearWeekNumber"),
            endDateYearWeekNumber.GetDbParameter("endDateYearWeekNumber")
        ];

        // GetQueryResult runs the raw SQL and produces one DashBoardCardRow per result row. The
        // mapper callback lists the properties to fill, whose names match the quoted column
        // aliases. Properties not listed, such as drawing, job and phase, are not mapped here and
        // are not read by this method.
        List<DashBoardCardRow> queryResult = await this.GetQueryResult
        <DashBoardCardRow>(
            queryString,
            parameters,
            cancellationToken
            , mappers: mapper =>
            {
                mapper.MapProperty(compareProperty => compareProperty.ProjectId);
                mapper.MapProperty(compareProperty => compareProperty.ProjectName);
                mapper.MapProperty(compareProperty => compareProperty.MinWeekNumber);
                mapper.MapProperty(compareProperty => compareProperty.MaxWeekNumber);
            });

        var result = new List<ForProjectDashBoardCards>();

        foreach (var entry in queryResult)
        {
            // StartDate is the first date of the MinWeekNumber week and EndDate the last date of
            // the MaxWeekNumber week. Here both keys come from the same column, so each card spans
            // a single week.
            result.Add(new ForProjectDashBoardCards
            {
                Id = entry.ProjectId,
                Name = entry.ProjectName,
                StartDate = entry.GetStartDate( weekNumberContext),
                EndDate = entry.GetEndDate(weekNumberContext)
            });
        }

        return result;
    }

    /// <summary>
    /// Retrieves phase-based dashboard cards within a specified date range.
    /// </summary>
    /// <param name="weekNumberContext">The week number context for date calculations.</param>
    /// <param name="startDate">The start date of the range.</param>
    /// <param name="endDate">The end date of the range.</param>
    /// <param name="companyId">The ID of the company.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
    /// <returns>A read-only list of <see cref="ForPhaseDashBoardCards"/> representing the phase cards.</returns>
    public async Task<IReadOnlyList<ForPhaseDashBoardCards>> GetForPhaseDashBoardCards(
        WeekContext weekNumberContext,
        DateTime startDate,
        DateTime endDate,
        int companyId,
        CancellationToken cancellationToken)
    {
        // The inner UNION ALL stacks four row sets built from the same filtered fact rows, tagged
        // by Level: raw rows are Level 4, per-key MIN and MAX of WeekNumber are Level 3, the
        // per-key MAX repeated twice is Level 2, and one row per distinct week is Level 1. In a
        // UNION ALL the first SELECT names the columns, so each later branch's two week values
        // land in ParentPlannedWeekNumber and JobDisplayPlannedWeekNumber. The outer query
        // left-joins drawing, job and phase (phase through the drawing's PhaseId), regroups per
        // project row, drawing, job and phase, and orders by phase id.
        const string queryString = """
                                    SELECT
                                        pptps."Id"            AS "ProjectId",
                                        pptps."ProjectNo"     AS "ProjectName",
                                        fdr."Id"              AS "DrawingId",
                                        fdr."Fabdrg"          AS "DrawingName",
                                        fj."Id"               AS "JobId",
                                        fj."Job"              AS "JobName",
                                        peds."Id"             AS "PhaseId",
                                        peds."PhaseName"      AS "PhaseName",
                                    
                                        -- derive minimum and maximum planned week number events for the drawing
                                        MIN
                                        (
                                            CASE
                                                WHEN pptps."Level" = 1
                                                    THEN pptps."WeekNumber"
                                                ELSE pptps."ParentPlannedWeekNumber"
                                            END
                                        )                     AS "MinWeekNumber",
                                        MAX
                                        (
                                            CASE
                                                WHEN pptps."Level" = 4
                                                    THEN pptps."WeekNumber"
                                                ELSE pptps."JobDisplayPlannedWeekNumber"
                                            END
                                        )                     AS "MaxWeekNumber"
                                    
                                    FROM (
                                             /* ------------------------------------------------------------------ */
                                             /* 1️⃣ leaf rows (Level 4) – straight from the fact table................*/
                                             /* ------------------------------------------------------------------ */
                                             SELECT
                                                 ptps."Id"                                   AS "Id",
                                                 ptps."ProjectNo"                            AS "ProjectNo",
                                                 ptps."DrawingId",
                                                 ptps."JobId",
                                                 ptps."PhaseId",
                                                 ptps."WeekNumber",                 
                                                 NULL::integer                               AS "ParentPlannedWeekNumber",
                                                 NULL::integer                               AS "JobDisplayPlannedWeekNumber",
                                                 4                                           AS "Level"
                                             FROM "ProductionTypePackageStructureProductionScheduling" ptps
                                             WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                               AND ptps."OwnerCompanyId" = @companyId 
                                     
                                
                                             UNION ALL
                                
                                             /* ------------------------------------------------------------------ */
                                             /* 2️⃣ parent group rows (Levels 3‑down‑to‑2)..........................*/
                                             /*    aggregated from the children                                    */
                                             /* ------------------------------------------------------------------ */
                                             SELECT
                                                 -- same four identifiers
                                                 child.ProjectId,
                                                 child.ProjectNo,
                                                 child."DrawingId",
                                                 child."JobId",
                                                 child."PhaseId",
                                                 NULL::integer AS "WeekNumber",
                                                 MIN(child."WeekNumber")           AS ChildPlannedWeekNumber,
                                                 MAX(child."WeekNumber")           AS ChildPlannedWeekNumber,
                                                 child.Level - 1                                   AS Level
                                             FROM (
                                                      -- recreate the leaf rows so we can group them
                                                      SELECT
                                                          ptps."Id"                                   AS ProjectId,
                                                          ptps."ProjectNo"                            AS ProjectNo,
                                                          ptps."DrawingId",
                                                          ptps."JobId",
                                                          ptps."PhaseId",
                                                          ptps."WeekNumber",
                                                          4                                           AS Level
                                                      FROM "ProductionTypePackageStructureProductionScheduling" ptps
                                                      WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                                        AND ptps."OwnerCompanyId" = @companyId 
                                                  ) child
                                             WHERE child.Level = 4                    /* start from leaf rows …                         */
                                             GROUP BY child.ProjectId, child.ProjectNo, child."DrawingId", child."JobId", child."PhaseId", child.Level
                                            
                                             UNION ALL
                                            
                                             SELECT
                                                 -- same four identifiers
                                                 child.ProjectId,
                                                 child.ProjectNo,
                                                 child."DrawingId",
                                                 child."JobId",
                                                 child."PhaseId",
                                                 NULL::integer AS "WeekNumber",
                                                 MIN(child.ChildPlannedWeekNumber)               AS ChildPlannedWeekNumber,
                                                 MAX(child.ChildPlannedWeekNumber)               AS ChildPlannedWeekNumber,
                                                 child.Level - 1                                 AS Level
                                             FROM (
                                                      -- recreate the leaf rows so we can group them
                                                      SELECT
                                                          ptps."Id"                                   AS ProjectId,
                                                          ptps."ProjectNo"                            AS ProjectNo,
                                                          ptps."DrawingId",
                                                          ptps."JobId",
                                                          ptps."PhaseId",
                                                          MAX(ptps."WeekNumber")                      AS ChildPlannedWeekNumber,
                                                          3                                           AS Level
                                                      FROM "ProductionTypePackageStructureProductionScheduling" ptps
                                                      WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                                        AND ptps."OwnerCompanyId" = @companyId 
                                                      GROUP BY ptps."Id", ptps."ProjectNo", ptps."DrawingId", ptps."JobId", ptps."PhaseId"
                                                  ) child
                                             WHERE child.Level = 3                    /* start from leaf rows …                         */
                                                GROUP BY child.ProjectId, child.ProjectNo, child."DrawingId", child."JobId", child."PhaseId", child.Level
                                
                                
                                             UNION ALL
                                
                                
                                             /* ------------------------------------------------------------------ */
                                             /* 2️⃣ parent group rows (Levels 3‑down‑to‑2)..........................*/
                                             /*    aggregated from the children                                 */
                                             /* ------------------------------------------------------------------ */
                                             SELECT
                                                 -- same four identifiers
                                                 child.ProjectId,
                                                 child.ProjectNo,
                                                 child."DrawingId",
                                                 child."JobId",
                                                 child."PhaseId",
                                                 NULL::integer AS "WeekNumber",
                                                 child.ParentPlannedWeekNumber AS ChildPlannedWeekNumber,
                                                 child.ParentPlannedWeekNumber AS ChildPlannedWeekNumber,
                                                 child.Level - 1                                      AS Level
                                             FROM (
                                                      -- recreate the leaf rows so we can group them
                                                      SELECT
                                                          ptps."Id"                                   AS ProjectId,
                                                          ptps."ProjectNo"                            AS ProjectNo,
                                                          ptps."DrawingId",
                                                          ptps."JobId",
                                                          ptps."PhaseId",
                                                          ptps."WeekNumber",
                                                          MIN(ptps."WeekNumber")                      AS ParentPlannedWeekNumber,
                                                          2                                           AS Level
                                                      FROM "ProductionTypePackageStructureProductionScheduling" ptps
                                                      WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                                        AND ptps."OwnerCompanyId" = @companyId 
                                                      GROUP BY  ptps."Id", ptps."ProjectNo", ptps."DrawingId", ptps."JobId", ptps."PhaseId", ptps."WeekNumber"
                                                  ) child
                                             WHERE child.Level = 2                    /* start from leaf rows …                         */
                                                GROUP BY child.ProjectId, child.ProjectNo, child."DrawingId", child."JobId", child."PhaseId", child.ParentPlannedWeekNumber, child.Level
                                
                                         ) AS pptps
                                    -- join reference data once per entity
                                             LEFT JOIN "Drawing"            fdr  ON fdr."Id" = pptps."DrawingId"
                                             LEFT JOIN "Job"                fj   ON fj."Id"  = pptps."JobId"
                                             LEFT JOIN "Phase"              peds ON peds."Id"= fdr."PhaseId"
                                    
                                    -- group back to the original grain
                                    GROUP BY
                                        pptps."Id",
                                        pptps."ProjectNo",
                                        fdr."Id",
                                        fdr."Fabdrg",
                                        fj."Id",
                                        fj."Job",
                                        peds."Id",
                                        peds."PhaseName"
                                    ORDER BY peds."Id"

                                   """;

        // The key encoding and the fallback to 0 match the project query, so the same inclusive
        // range applies here.
        var startDateMin = weekNumberContext.GetWeekNumber(startDate);
        var startDateYearWeekNumber = startDateMin is not null
            ? startDateMin.Year * 100 + startDateMin.Number
            : 0;

        var endDateMax = weekNumberContext.GetWeekNumber(endDate);
        var endDateYearWeekNumber = endDateMax is not null
            ? endDateMax.Year * 100 + endDateMax.Number
            : 0;

        List<DbParameter> parameters =
        [
            companyId.GetDbParameter("companyId"),
            startDateYearWeekNumber.GetDbParameter("startDateYearWeekNumber"),
            endDateYearWeekNumber.GetDbParameter("endDateYearWeekNumber")
        ];


        // For MinWeekNumber, the CASE reads WeekNumber on Level 1 rows, where it is NULL, and
        // ParentPlannedWeekNumber on the others, where Level 4 rows hold NULL. MIN skips NULLs, so
        // the result comes from the Level 3 and Level 2 rows. MaxWeekNumber reads WeekNumber on
        // Level 4 rows and JobDisplayPlannedWeekNumber on the rest. For example, weeks 123403 and
        // 123407 under one key give a MinWeekNumber of 123403 and a MaxWeekNumber of 123407.
        List<DashBoardCardRow> queryResult = await this.GetQueryResult
        <DashBoardCardRow>(
            queryString,
            parameters,
            cancellationToken
            , mappers: mapper =>
            {
                mapper.MapProperty(compareProperty => compareProperty.ProjectId);
                mapper.MapProperty(compareProperty => compareProperty.ProjectName);
                mapper.MapProperty(compareProperty => compareProperty.DrawingId);
                mapper.MapProperty(compareProperty => compareProperty.DrawingName);
                mapper.MapProperty(compareProperty => compareProperty.PhaseId);
                mapper.MapProperty(compareProperty => compareProperty.PhaseName);
                mapper.MapProperty(compareProperty => compareProperty.JobId);
                mapper.MapProperty(compareProperty => compareProperty.JobName);
                mapper.MapProperty(compareProperty => compareProperty.MinWeekNumber);
                mapper.MapProperty(compareProperty => compareProperty.MaxWeekNumber);
            });

        // Rows arrive ordered by phase id, and the loop folds each run of adjacent rows with the
        // same PhaseId into one card. Rows of one phase that were not adjacent would therefore
        // produce more than one card for it.
        var result = new List<ForPhaseDashBoardCards>();

        // These sets hold the (id, name) pairs of the drawings and jobs for the phase being built.
        // A pair repeated across rows is stored once, so card lists hold no duplicates.
        var drawings = new HashSet<(int, string)>();
        var jobs = new HashSet<(int, string)>();

        // Holds the last row read and stays null when the query returns nothing. The null check is
        // how the code knows whether a card is still pending.
        DashBoardCardRow? currentRecord = null;
        // These defaults never reach a card, because the first row of every phase overwrites both
        // dates when lastId differs from its PhaseId.
        DateTime cardStartDate = default, cardEndDate = default;

        // -1 stands for "no phase yet", so the first row always opens a new card. This relies on
        // no row carrying PhaseId -1.
        var lastId = -1;


        foreach (var entry in queryResult)
        {
            // A change of PhaseId closes the previous card before the current row is added to the
            // sets and merged into the date range.
            if (lastId != entry.PhaseId)
            {
                if (currentRecord is not null)
                {
                    // The finished card takes its identity and project from the last row read for
                    // that phase, and its dates span all of its rows. The drawing and job sets hold
                    // every distinct pair seen across its rows.
                    result.Add(new ForPhaseDashBoardCards
                    {
                        Id = currentRecord.PhaseId,
                        Name = currentRecord.PhaseName,
                        StartDate = cardStartDate,
                        EndDate = cardEndDate,
                        ProjectId = currentRecord.ProjectId,
                        ProjectName = currentRecord.ProjectName,
                        Drawings = drawings.ToList(),
                        Jobs = jobs.ToList()
                    });
                    // ToList copied the pairs into new lists, so clearing the sets resets them for
                    // the next phase without touching the card just added.
                    drawings.Clear();
                    jobs.Clear();
                }
            }

            // The row's drawing and job join the current phase's sets before its dates are merged,
            // so a phase's first row is counted in its own card.
            drawings.Add((entry.DrawingId, entry.DrawingName));
            jobs.Add((entry.JobId, entry.JobName));
            // A week key that WeekContext cannot resolve becomes DateTime.MinValue or
            // DateTime.MaxValue here. That extreme value then wins the comparisons below and
            // stretches the card's range.
            var entryStartDate = entry.GetStartDate(weekNumberContext);
            var entryEndDate = entry.GetEndDate(weekNumberContext);
            // On a new phase, the row's own dates are taken. Otherwise the earlier start and the
            // later end are kept. For example, phase 8 rows spanning weeks 3–4 and then 2–3 give a
            // card running from the first day of week 2 to the last day of week 4.
            cardStartDate = lastId != entry.PhaseId || entryStartDate < cardStartDate ? entryStartDate : cardStartDate;
            cardEndDate = lastId != entry.PhaseId || entryEndDate > cardEndDate ? entryEndDate : cardEndDate;
            // lastId and currentRecord are updated last, so that the next row's comparisons and
            // the next card emission both see this row.
            lastId = entry.PhaseId;
            currentRecord = entry;
        }

        // The loop emits a card only when the next phase begins, so the final phase is added here.
        // With no rows, nothing is added and the list stays empty.
        if (currentRecord is not null)
        {
            result.Add(new ForPhaseDashBoardCards
            {
                Id = currentRecord.PhaseId,
                Name = currentRecord.PhaseName,
                StartDate = cardStartDate,
                EndDate = cardEndDate,
                ProjectId = currentRecord.ProjectId,
                ProjectName = currentRecord.ProjectName,
                Drawings = drawings.ToList(),
                Jobs = jobs.ToList()
            });
        }

        // Cards come out in the query's phase id order, one per run of rows.
        return result;
    }
    
    /// <summary>
    /// Retrieves drawing-based dashboard cards within a specified date range.
    /// </summary>
    /// <param name="weekNumberContext">The week number context for date calculations.</param>
    /// <param name="startDate">The start date of the range.</param>
    /// <param name="endDate">The end date of the range.</param>
    /// <param name="companyId">The ID of the company.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
    /// <returns>A read-only list of <see cref="ForDrawingDashBoardCards"/> representing the drawing cards.</returns>
    public async Task<IReadOnlyList<ForDrawingDashBoardCards>> GetForDrawingDashBoardCards(
        WeekContext weekNumberContext,
        DateTime startDate,
        DateTime endDate,
        int companyId,
        CancellationToken cancellationToken)
    {
        // The INNER JOIN to Drawing keeps only fact rows whose DrawingId matches a drawing. As in
        // the project query, each row's single WeekNumber serves as both bounds, and no ORDER BY
        // is given.
        const string queryString = """
                                   SELECT
                                       ptps."Id"            AS "ProjectId",
                                       ptps."ProjectNo"     AS "ProjectName",
                                       fdr."Id"             AS "DrawingId",
                                       fdr."Fabdrg"         AS "DrawingName",
                                       ptps."WeekNumber"    AS "MinWeekNumber",
                                       ptps."WeekNumber"    AS "MaxWeekNumber"
                                   FROM public."ProductionTypePackageStructureProductionScheduling" ptps
                                   INNER JOIN "Drawing" fdr ON ptps."DrawingId" = fdr."Id"
                                   WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                     AND ptps."OwnerCompanyId" = @companyId 
                                   """;

        // Same year-week key and fallback to 0 as the other card queries; an unresolved end date
        // empties the result.
        var startDateMin = weekNumberContext.GetWeekNumber(startDate);
        var startDateYearWeekNumber = startDateMin is not null
            ? startDateMin.Year * 100 + startDateMin.Number
            : 0;

        var endDateMax = weekNumberContext.GetWeekNumber(endDate);
        var endDateYearWeekNumber = endDateMax is not null
            ? endDateMax.Year * 100 + endDateMax.Number
            : 0;
        
        List<DbParameter> parameters =
        [
            companyId.GetDbParameter("companyId"),
            startDateYearWeekNumber.GetDbParameter("startDateYearWeekNumber"),
            endDateYearWeekNumber.GetDbParameter("endDateYearWeekNumber")
        ];


        // Only the project and drawing columns are mapped. The phase and job properties of each
        // row are not filled or read here.
        List<DashBoardCardRow> queryResult = await this.GetQueryResult
        <DashBoardCardRow>(
            queryString,
            parameters,
            cancellationToken
            , mappers: mapper =>
            {
                mapper.MapProperty(compareProperty => compareProperty.ProjectId);
                mapper.MapProperty(compareProperty => compareProperty.ProjectName);
                mapper.MapProperty(compareProperty => compareProperty.DrawingId);
                mapper.MapProperty(compareProperty => compareProperty.DrawingName);
                mapper.MapProperty(compareProperty => compareProperty.MinWeekNumber);
                mapper.MapProperty(compareProperty => compareProperty.MaxWeekNumber);
            });

        var result = new List<ForDrawingDashBoardCards>();

        // Each fact row becomes its own card, so a drawing scheduled in several weeks, or under
        // several project rows, yields several cards that each span one week.
        foreach (var entry in queryResult)
        {
            result.Add(new ForDrawingDashBoardCards
            {
                Id = entry.DrawingId,
                Name = entry.DrawingName,
                StartDate = entry.GetStartDate( weekNumberContext),
                EndDate = entry.GetEndDate(weekNumberContext),
                ProjectId = entry.ProjectId,
                ProjectName = entry.ProjectName
            });
        }

        return result;
    }

    /// <summary>
    /// Retrieves job-based dashboard cards within a specified date range.
    /// </summary>
    /// <param name="weekNumberContext">The week number context for date calculations.</param>
    /// <param name="startDate">The start date of the range.</param>
    /// <param name="endDate">The end date of the range.</param>
    /// <param name="companyId">The ID of the company.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
    /// <returns>A read-only list of <see cref="ForJobDashBoardCards"/> representing the job cards.</returns>
    public async Task<IReadOnlyList<ForJobDashBoardCards>> GetForJobDashBoardCards(
        WeekContext weekNumberContext,
        DateTime startDate,
        DateTime endDate,
        int companyId,
        CancellationToken cancellationToken)
    {
        // Unlike the other queries, this one aggregates in SQL. The inner joins require a job, a
        // drawing and that drawing's phase, and each group of project row, drawing, job and phase
        // gets the MIN and MAX of its week keys. ORDER BY job id places all rows of a job next to
        // each other, which the folding loop below needs to build one card per job.
        const string queryString = """
                                   SELECT
                                       ptps."Id"               AS "ProjectId",
                                       ptps."ProjectNo"        AS "ProjectName",
                                       fdr."Id"                AS "DrawingId",
                                       fdr."Fabdrg"            AS "DrawingName",
                                       fj."Id"                 AS "JobId",
                                       fj."Job"                AS "JobName",
                                       peds."Id"               AS "PhaseId",
                                       peds."PhaseName"        AS "PhaseName",
                                       MIN(ptps."WeekNumber")  AS "MinWeekNumber",
                                       MAX(ptps."WeekNumber")  AS "MaxWeekNumber"
                                   FROM public."ProductionTypePackageStructureProductionScheduling" ptps
                                   INNER JOIN "Job" fj ON ptps."JobId" = fj."Id"
                                   INNER JOIN "Drawing" fdr ON ptps."DrawingId" = fdr."Id"
                                   INNER JOIN "Phase" peds ON peds."Id" = fdr."PhaseId"
                                   WHERE ptps."WeekNumber" BETWEEN @startDateYearWeekNumber AND @endDateYearWeekNumber
                                     AND ptps."OwnerCompanyId" = @companyId 
                                   GROUP BY ptps."Id", ptps."ProjectNo", fdr."Id", fdr."Fabdrg", fj."Id", fj."Job", peds."Id", peds."PhaseName"
                                   ORDER BY fj."Id"
                                   """;

        var startDateMin = weekNumberContext.GetWeekNumber(startDate);
        var startDateYearWeekNumber = startDateMin is not null
            ? startDateMin.Year * 100 + startDateMin.Number
            : 0;

        var endDateMax = weekNumberContext.GetWeekNumber(endDate);
        var endDateYearWeekNumber = endDateMax is not null
            ? endDateMax.Year * 100 + endDateMax.Number
            : 0;

        // Parameter names match the placeholders in the SQL, as in the other card queries.
        List<DbParameter> parameters =
        [
            companyId.GetDbParameter("companyId"),
            startDateYearWeekNumber.GetDbParameter("startDateYearWeekNumber"),
            endDateYearWeekNumber.GetDbParameter("endDateYearWeekNumber")
        ];

        // All ten properties are mapped, because the card takes its job, drawing, project and
        // phase details from the grouped rows.
        List<DashBoardCardRow> queryResult = await this.GetQueryResult
        <DashBoardCardRow>(
            queryString,
            parameters,
            cancellationToken
            , mappers: mapper =>
            {
                mapper.MapProperty(compareProperty => compareProperty.ProjectId);
                mapper.MapProperty(compareProperty => compareProperty.ProjectName);
                mapper.MapProperty(compareProperty => compareProperty.DrawingId);
                mapper.MapProperty(compareProperty => compareProperty.DrawingName);
                mapper.MapProperty(compareProperty => compareProperty.PhaseId);
                mapper.MapProperty(compareProperty => compareProperty.PhaseName);
                mapper.MapProperty(compareProperty => compareProperty.JobId);
                mapper.MapProperty(compareProperty => compareProperty.JobName);
                mapper.MapProperty(compareProperty => compareProperty.MinWeekNumber);
                mapper.MapProperty(compareProperty => compareProperty.MaxWeekNumber);
            });

        var result = new List<ForJobDashBoardCards>();

        // -1 again means "no job seen yet", so the first row opens a card. This relies on no row
        // having JobId -1.
        var lastId = -1;

        // Holds the distinct (DrawingId, DrawingName) pairs of the job being built. No job set is
        // kept, since the job itself is the card.
        var drawings = new HashSet<(int, string)>();

        // Null until the first row arrives. The check after the loop uses it to decide whether a
        // card is pending.
        DashBoardCardRow? currentRecord = null;
        // Both dates are replaced on the first row of each job, so these defaults never reach a
        // card.
        DateTime cardStartDate = default, cardEndDate = default;

        foreach (var entry in queryResult)
        {
            // A new JobId ends the previous job's run. Rows within one run can differ in drawing,
            // phase or project row, because each grouped row is one such combination.
            if (lastId != entry.JobId)
            {
                if (currentRecord is not null)
                {
                    // Project and phase come from the last row read for the job, while start and
                    // end span all of its rows.
                    // Drawings gathers every distinct drawing across that job's rows.
                    result.Add(new ForJobDashBoardCards
                    {
                        Id = currentRecord.JobId,
                        Name = currentRecord.JobName,
                        StartDate = cardStartDate,
                        EndDate = cardEndDate,
                        ProjectId = currentRecord.ProjectId,
                        ProjectName = currentRecord.ProjectName,
                        Drawings = drawings.ToList(),
                        PhaseId = currentRecord.PhaseId,
                        PhaseName = currentRecord.PhaseName
                    });
                    // The set was copied by ToList above, so clearing it only prepares it for the
                    // next job.
                    drawings.Clear();
                }
            }

            // Each row adds its drawing to the job's set; a repeated drawing is stored once.
            drawings.Add((entry.DrawingId, entry.DrawingName));
            // An unresolvable key turns into DateTime.MinValue or DateTime.MaxValue and then
            // dominates the merge below.
            var entryStartDate = entry.GetStartDate(weekNumberContext);
            var entryEndDate = entry.GetEndDate(weekNumberContext);
            // The earliest start and latest end across the job's rows are kept. For example, rows
            // spanning 123402–123405 and 123404–123409 give a card from the first date of week
            // 123402 to the last date of week 123409.
            cardStartDate = lastId != entry.JobId || entryStartDate < cardStartDate ? entryStartDate : cardStartDate;
            cardEndDate = lastId != entry.JobId || entryEndDate > cardEndDate ? entryEndDate : cardEndDate;
            // Updated after the merge, so the next row compares against this job and a later
            // emission reads this row.
            lastId = entry.JobId;
            currentRecord = entry;
        }

        // The last job's card is never closed inside the loop, so it is added here. When no rows
        // came back, the list stays empty.
        if (currentRecord is not null)
        {
            result.Add(new ForJobDashBoardCards
            {
                Id = currentRecord.JobId,
                Name = currentRecord.JobName,
                StartDate = cardStartDate,
                EndDate = cardEndDate,
                ProjectId = currentRecord.ProjectId,
                ProjectName = currentRecord.ProjectName,
                Drawings = drawings.ToList(),
                PhaseId = currentRecord.PhaseId,
                PhaseName = currentRecord.PhaseName
            });
        }

        // Cards follow the query's job id order, one per run of rows.
        return result;
    }

    /// <summary>
    /// This flat row shape is shared by all four card queries, and each query fills only the
    /// properties its mapper lists. MinWeekNumber and MaxWeekNumber hold Year * 100 + week keys,
    /// the same encoding used for the query parameters.
    /// </summary>
    private sealed record DashBoardCardRow
    {
        public int ProjectId { get; init; }
        public string ProjectName { get; init; }
        public int DrawingId { get; init; }
        public string DrawingName { get; init; }
        public int PhaseId { get; init; }
        public string PhaseName { get; init; }
        public int JobId { get; init; }
        public string JobName { get; init; }
        public int MinWeekNumber { get; init; }
        public int MaxWeekNumber { get; init; }

        /// <summary>
        /// Splits the key back into year and week: 123405 / 100 is 1234 and 123405 % 100 is 5. It
        /// then asks WeekContext for that week and returns the week's first date.
        /// </summary>
        public DateTime GetStartDate(WeekContext weekNumberContext)
        {
            var week = weekNumberContext.GetWeekNumber(MinWeekNumber / 100, MinWeekNumber % 100);
            // A key that resolves to no week gives DateTime.MinValue, the earliest possible start,
            // rather than an error.
            if (week is null)
            {
                return DateTime.MinValue;
            }

            return week.FirstDate;
        }

        /// <summary>
        /// Mirrors GetStartDate for the upper bound: it decodes MaxWeekNumber the same way and
        /// returns the week's last date.
        /// </summary>
        public DateTime GetEndDate(WeekContext weekNumberContext)
        {
            var week = weekNumberContext.GetWeekNumber(MaxWeekNumber / 100, MaxWeekNumber % 100);
            if (week is null)
            {
                // DateTime.MaxValue marks an unresolvable end week. In the phase and job loops it
                // therefore becomes the card's end date, since no later date exists.
                return DateTime.MaxValue;
            }

            return week.LastDate;
        }
    }
}
