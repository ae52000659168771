using System;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Criteria for listing traceable stock batches (062's TrackingMapper fills one from its
/// transfer object).
/// </summary>
public class TrackingListFilter : ITrackingListFilter
{
    public DateTime DateTime { get; set; }
    public int CompanyId { get; set; }
    public int StockArticleId { get; set; }
    public double Length { get; set; }
    public double Width { get; set; }
    public int? PlateOffcutId { get; set; }
    public bool WithPlateOffcutDetail { get; set; }
    public int TrackingId { get; set; }
    public int StorageId { get; set; }
    public int LocationId { get; set; }
    public int ProfileId { get; set; }
    public int MaterialId { get; set; }
    public int TreatmentId { get; set; }
    public int ProductId { get; set; }
    public TrackingExpandMode ExpandMode { get; set; }
    public DimensionComparison DimensionComparison { get; set; }
}
