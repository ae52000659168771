/*
 * Read-only settings of one company, identified by CompanyId: product, pre-assembly and package
 * switches, stock level management and valuation, scrap type, length and percentage, automatic
 * numbering of purchase requests, orders, deliveries, price enquiries and tracking, and the first
 * day of the week used by analysis.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// Extends both the base configuration type and ILogicObject and declares only getters, so code
/// holding this interface can read these settings but not set them.
/// </summary>
public interface ICompanyConfiguration : SolveVanBaseConfiguration, ILogicObject
{
    int CompanyId { get; }
    bool ProductsManagementEnabled { get; }
    bool PreAssembly { get; }
    bool ValuationEnabled { get; }
    StockLevelManagement LevelManagement { get; }
    double DimensionTolerance { get; }
    int ScrapSizeIncrement { get; }
    string PurchaseRequestAutoNumber { get; }
    string OrderAutoNumber { get; }
    string DeliveryAutoNumber { get; }
    string PriceEnquiryAutoNumber { get; }
    bool PniInterfaceEnabled { get; }
    int TrackingReport { get; }
    ScrapType ScrapType { get; }
    double ScrapLength { get; }
    double ScrapPercentage { get; }
    DayOfWeek AnalysisFirstDayOfWeek { get; }
    StockValuationType ValuationType { get; }
    TrackingAutoNumberPattern TrackingAutoNumberPattern { get; }
    string TrackingAutoNumberPrefix { get; }
    string TrackingAutoNumberSeparator { get; }
    bool ScrapNewTracking { get; }
    bool OrderApprovalEnabled { get; }
    StockAutomaticCommentType StockAutomaticComment { get; }
    bool PhaseAndJobEnabled { get; }
    bool PackageManagementEnabled { get; }
}
