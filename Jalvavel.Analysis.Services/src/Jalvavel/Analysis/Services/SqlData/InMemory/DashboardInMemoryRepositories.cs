using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;
using ZalneBex.Default.Entities.Shipping.Carriage;
using ZalneBex.Default.Entities.Shipping.Package;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Entities.Stock.Order;
using ZalneBex.Default.Shipping.FeedbackTypeProductionScheduling;
using ZalneBex.Default.Shipping.Shipment;
using ObvaTec.Tools;
using DrawingResults = ZalneBex.Default.Entities.DrawingManager.Drawing.DrawingResults;
using JobResults = ZalneBex.Default.Entities.JobManager.Job.JobResults;
using OrderResults = ZalneBex.Default.Entities.OrderManager.Order.OrderResults;
using PhaseResults = ZalneBex.Default.Entities.PhaseManager.Phase.PhaseResults;

namespace Jalvavel.Analysis.Services.SqlData.InMemory;

// The dashboard queries of a run without SQL Server, through LINQ over the in-memory store (the SQL repositories of
// 035 send SQL Server text). Each answers the company's rows whose dates meet the window, and for the repositories
// that take a list of ids, the rows of those ids too. The links that no mapped entity holds (a fabrication job's or a
// carriage's projects, drawings, phases and jobs; a shipment's or package's drawings, phases and jobs; a job's
// drawings and phase; a phase's drawings and jobs) stay empty lists.

public class ProjectInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<ProjectEntity>(dbContext), IProjectRepository
{
    public async Task<IReadOnlyList<ProjectResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listProjectId, CancellationToken cancellationToken = default)
        => (await Rows(cancellationToken))
            .Where(p => p.CompanyId == companyId && (listProjectId.Contains(p.Id)
                || InWindow(p.StartDate, p.EndDate, startDate, endDate)
                || InWindow(p.ProductionStartDate, p.ProductionEndDate, startDate, endDate)))
            .Select(p => new ProjectResults.ForDashBoardCards(p.Id, p.Name, p.StartDate, p.EndDate, p.ProductionStartDate, p.ProductionEndDate, p.Status, null!))
            .ToList();
}

public class DrawingInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<DrawingEntity>(dbContext), IDrawingRepository
{
    public async Task<IReadOnlyList<DrawingResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listDrawingId, CancellationToken cancellationToken = default)
    {
        var projects = await CompanyProjects(companyId, cancellationToken);
        return (await Rows(cancellationToken))
            .Where(d => projects.ContainsKey(d.ProjectId) && (listDrawingId.Contains(d.Id)
                || InWindow(d.DeliverydDate, d.DeliverydDate, startDate, endDate)
                || InWindow(d.ProductionStartDate, d.ProductionEndDate, startDate, endDate)))
            .Select(d => new DrawingResults.ForDashBoardCards(d.Id, d.Name, d.DeliverydDate, d.ProductionStartDate, d.ProductionEndDate, d.Status, d.ProjectId, projects[d.ProjectId], null!))
            .ToList();
    }
}

public class PhaseInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<PhaseEntity>(dbContext), IPhaseRepository
{
    public async Task<IReadOnlyList<PhaseResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listPhaseId, CancellationToken cancellationToken = default)
    {
        var projects = await CompanyProjects(companyId, cancellationToken);
        return (await Rows(cancellationToken))
            .Where(p => projects.ContainsKey(p.ProjectId) && (listPhaseId.Contains(p.Id)
                || InWindow(p.ProductionStartDate, p.ProductionEndDate, startDate, endDate)))
            .Select(p => new PhaseResults.ForDashBoardCards() with
            {
                Id = p.Id, Name = p.Name, ProductionStartDate = p.ProductionStartDate, ProductionEndDate = p.ProductionEndDate,
                ProjectId = p.ProjectId, ProjectName = projects[p.ProjectId]
            })
            .ToList();
    }
}

public class JobInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<JobEntity>(dbContext), IJobRepository
{
    public async Task<IReadOnlyList<JobResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listJobId, CancellationToken cancellationToken = default)
    {
        var projects = await CompanyProjects(companyId, cancellationToken);
        return (await Rows(cancellationToken))
            .Where(j => projects.ContainsKey(j.ProjectId) && (listJobId.Contains(j.Id)
                || InWindow(j.ProductionStartDate, j.DeliverydDate, startDate, endDate)))
            .Select(j => new JobResults.ForDashBoardCards(j.Id, j.Name, j.DeliverydDate, j.ProductionStartDate, j.Status, j.ProjectId, projects[j.ProjectId], new(), null, null, null))
            .ToList();
    }
}

public class FabjobInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<FabjobEntity>(dbContext), IFabjobRepository
{
    public async Task<IReadOnlyList<FabjobResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
        => (await Rows(cancellationToken))
            .Where(f => f.CompanyId == companyId && InWindow(f.ProductionStartDate, f.ProductionEndDate, startDate, endDate))
            .Select(f => new FabjobResults.ForDashBoardCards() with
            {
                Id = f.Id, Name = f.Name, ProductionStartDate = f.ProductionStartDate, ProductionEndDate = f.ProductionEndDate, Status = f.Status
            })
            .ToList();
}

public class OrderInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<OrderEntity>(dbContext), IOrderRepository
{
    public async Task<IReadOnlyList<OrderResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
    {
        var projects = await CompanyProjects(companyId, cancellationToken);
        return (await Rows(cancellationToken))
            .Where(o => o.CompanyId == companyId && InWindow(o.DeliveryDate, o.DeliveryDate, startDate, endDate))
            .Select(o => new OrderResults.ForDashBoardCards(o.Id, o.Number, o.DeliveryDate, o.Status, o.ProjectId,
                o.ProjectId is int id && projects.TryGetValue(id, out var name) ? name : null, null))
            .ToList();
    }
}

public class CarriageInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<CarriageEntity>(dbContext), ICarriageRepository
{
    public async Task<IReadOnlyList<CarriageResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
        => (await Rows(cancellationToken))
            .Where(c => c.CompanyId == companyId && InWindow(c.Preparation, c.DepartureForecast, startDate, endDate))
            .Select(c => new CarriageResults.ForDashBoardCards() with
            {
                Id = c.Id, Name = c.Name, StartDate = c.Preparation, EndDate = c.DepartureForecast, Status = c.Status
            })
            .ToList();
}

public class ShipmentInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<ShipmentEntity>(dbContext), IShipmentRepository
{
    public async Task<IReadOnlyList<ShipmentResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
    {
        var projects = await CompanyProjects(companyId, cancellationToken);
        return (await Rows(cancellationToken))
            .Where(s => s.ProjectId is int id && projects.ContainsKey(id) && InWindow(s.Preparation, s.DepartureForecast, startDate, endDate))
            .Select(s => new ShipmentResults.ForDashBoardCards() with
            {
                Id = s.Id, Name = s.Name, StartDate = s.Preparation, EndDate = s.DepartureForecast, Status = s.Status,
                ProjectId = s.ProjectId!.Value, ProjectName = projects[s.ProjectId!.Value]
            })
            .ToList();
    }
}

public class PackageInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<PackageEntity>(dbContext), IPackageRepository
{
    public async Task<IReadOnlyList<PackageResults.ForDashBoardCards>> GetResultForDashboard(int companyId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
    {
        var projects = await CompanyProjects(companyId, cancellationToken);
        return (await Rows(cancellationToken))
            .Where(p => p.ProjectId is int id && projects.ContainsKey(id) && InWindow(p.Preparation, p.DepartureForecast, startDate, endDate))
            .Select(p => new PackageResults.ForDashBoardCards(p.Id, p.Number, p.Preparation, p.DepartureForecast, p.Status,
                p.ProjectId!.Value, projects[p.ProjectId!.Value], new(), new(), new(), null))
            .ToList();
    }
}

/// <summary>
/// The production schedule's rows map only the scheduled entity's id and its year, week and day: the structure that
/// ties a schedule to its project, drawing, phase or job (the SQL repository's ProductionTypePackageStructure tables)
/// is mapped by no entity, so the in-memory store holds no scheduled project, drawing, phase or job to answer.
/// </summary>
public class FeedbackTypeProductionSchedulingInMemoryRepository(IDbContext dbContext) : AnalysisInMemoryRepository<FeedbackTypeProductionSchedulingEntity>(dbContext), IFeedbackTypeProductionSchedulingRepository
{
    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForProjectDashBoardCards>> GetResultProjectForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForProjectDashBoardCards>>([]);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForDrawingDashBoardCards>> GetResultDrawingForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForDrawingDashBoardCards>>([]);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForPhaseDashBoardCards>> GetResultPhaseForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForPhaseDashBoardCards>>([]);

    public Task<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForJobDashBoardCards>> GetResultJobForDashboard(int companyId, DateTime startDate, DateTime endDate, WeekContext weekNumberContext, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<FeedbackTypeProductionSchedulingResults.ForJobDashBoardCards>>([]);
}
