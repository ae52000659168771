using GarteVia.Core.Services.Database;
using GarteVia.Core.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using NormeLin.Services.SqlData;
using ObvaTec.Tools;
using ZalneBex.Core;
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

namespace Jalvavel.Analysis.Services.SqlData.InMemory;

/// <summary>
/// The analysis data layer for a run without SQL Server (the program's --useDb), as the stock and data back-ends
/// register theirs: AnalysisDbContext on an EF Core in-memory database, its unit of work, the dashboard repositories
/// that query it through LINQ, the week calendar, and the application parameters (ProjectManager, Shipping,
/// Analysis) read from the configuration as the data back-end reads its own.
/// </summary>
public static class AnalysisSqlInMemoryMocking
{
    public static IServiceCollection AddAnalysisSqlInMemoryMocking(this IServiceCollection services)
    {
        // One named in-memory store, so every scope of the program sees the same rows.
        services.TryAddScoped<IDbInfo, DbInfo>();
        services.AddDbContext<AnalysisDbContext>(options => options.UseInMemoryDatabase("Analysis")
            .ReplaceService<Microsoft.EntityFrameworkCore.Infrastructure.IModelCustomizer, AnalysisInMemoryModelCustomizer>());
        services.AddScoped<IDbContext>(serviceProvider => serviceProvider.GetRequiredService<AnalysisDbContext>());
        services.AddScoped<IUnitOfWork, SqlUnitOfWork>();
        services.AddScoped<IProjectRepository, ProjectInMemoryRepository>();
        services.AddScoped<IDrawingRepository, DrawingInMemoryRepository>();
        services.AddScoped<IPhaseRepository, PhaseInMemoryRepository>();
        services.AddScoped<IJobRepository, JobInMemoryRepository>();
        services.AddScoped<IFabjobRepository, FabjobInMemoryRepository>();
        services.AddScoped<IOrderRepository, OrderInMemoryRepository>();
        services.AddScoped<ICarriageRepository, CarriageInMemoryRepository>();
        services.AddScoped<IShipmentRepository, ShipmentInMemoryRepository>();
        services.AddScoped<IPackageRepository, PackageInMemoryRepository>();
        services.AddScoped<IFeedbackTypeProductionSchedulingRepository, FeedbackTypeProductionSchedulingInMemoryRepository>();
        services.TryAddSingleton<IWeekService, WeekService>();
        services.TryAddSingleton(typeof(IApplicationParameterService<>), typeof(DataInMemoryParameterService<>));
        return services;
    }
}
