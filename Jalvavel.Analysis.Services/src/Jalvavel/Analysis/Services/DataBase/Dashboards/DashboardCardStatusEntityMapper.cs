/*
 * Registers AutoMapper conversions from eight status entity types to the single
 * DashboardCardSubStatus enum. The eight types belong to projects, drawings, jobs, fabjobs,
 * carriages, shipments, packages and orders. Each map hands the whole source entity to its AsEnum
 * extension instead of mapping members, so the sub-status is whatever that call yields for the
 * entity.
 */
using AutoMapper;
using Jalvavel.Analysis.Lib.Enums;
using ObvaTec;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.Shipping.Carriage;
using ZalneBex.Default.Entities.Shipping.Package;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Entities.Stock.Order;
using ZalneBex.Default.Enums;

namespace Jalvavel.Analysis.Services.DataBase.Dashboards;

public class DashboardCardStatusEntityMapper : Profile
{
    /// <summary>
    /// Maps are registered when this profile is constructed; the conversion lambdas run later, on
    /// each Map call for a matching source type.
    /// </summary>
    public DashboardCardStatusEntityMapper()
    {
        // ConvertUsing bypasses member-by-member mapping, and the context ctx goes unused, so the
        // result depends only on the source entity.
        CreateMap<ProjectStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<DrawingStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<JobStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<FabjobStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<CarriageStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<ShipmentStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<PackageStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
        CreateMap<OrderStatusEntity, DashboardCardSubStatus>().ConvertUsing((src, ctx) => src.AsEnum<DashboardCardSubStatus>());
    }
}
