/*
 * Groups the criteria for querying a list of trackings into one settable object, together with an
 * expand mode and a dimension comparison mode.
 */
using System;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock;

public interface ITrackingListFilter
{
    DateTime DateTime { get; set; }
    int CompanyId { get; set; }
    int StockArticleId { get; set; }
    double Length { get; set; }
    double Width { get; set; }
    /// <summary>
    /// Nullable, unlike every other identifier here, so only this criterion can be left without a
    /// value.
    /// </summary>
    int? PlateOffcutId { get; set; }
    bool WithPlateOffcutDetail { get; set; }
    int TrackingId { get; set; }
    int StorageId { get; set; }
    int LocationId { get; set; }
    int ProfileId { get; set; }
    int MaterialId { get; set; }
    int TreatmentId { get; set; }
    int ProductId { get; set; }
    TrackingExpandMode ExpandMode { get; set; }
    DimensionComparison DimensionComparison { get; set; }
}
