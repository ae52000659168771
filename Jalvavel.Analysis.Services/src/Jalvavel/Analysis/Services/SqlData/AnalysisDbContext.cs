/*
 * Defines the Entity Framework context for the analysis services, exposing sets for projects,
 * drawings, phases, jobs, fabjobs, carriages, shipments, packages, orders and
 * production-scheduling feedback types. The options and IDbInfo pass straight to BaseDbContext
 * through the primary constructor.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;
using ZalneBex.Default.Entities.Shipping.Carriage;
using ZalneBex.Default.Entities.Shipping.Package;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Entities.Stock.Order;
using ZalneBex.Default.SqlData;

namespace Jalvavel.Analysis.Services.SqlData;

public class AnalysisDbContext(
    DbContextOptions<AnalysisDbContext> options,
    IDbInfo dbInfo)
    : BaseDbContext(options, dbInfo)
{
    /// <summary>
    /// The sets are virtual, so a subclass or mock can replace them.
    /// </summary>
    public virtual DbSet<ProjectEntity> Projects { get; set; }

    public virtual DbSet<DrawingEntity> Drawings { get; set; }

    public virtual DbSet<PhaseEntity> Phases { get; set; }

    public virtual DbSet<JobEntity> Jobs { get; set; }

    public virtual DbSet<FabjobEntity> Fabjobs { get; set; }

    public virtual DbSet<CarriageEntity> Carriages { get; set; }

    public virtual DbSet<ShipmentEntity> Shipments { get; set; }

    public virtual DbSet<PackageEntity> Packages { get; set; }

    public virtual DbSet<OrderEntity> Orders { get; set; }

    public virtual DbSet<FeedbackTypeProductionSchedulingEntity> FeedbackTypeProductionSchedulingEntitys { get; set; }
    
    /// <summary>
    /// The empty body does not call BaseDbContext's OnConfiguring, so any configuration that
    /// override adds is skipped and the database provider must come from the constructor options.
    /// </summary>
    protected override void OnConfiguring(
        DbContextOptionsBuilder optionsBuilder)
    {
    }
}
