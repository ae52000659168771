/*
 * Holds the editable fields of a stock article: optional ids for profile, material, treatment,
 * painting, product, part and valuation unit, an optional external key, and optional storage
 * thresholds wrapped in SaveIdDto. Each positional parameter is declared again as a settable
 * property with a Description attribute, so values can be changed after construction.
 */
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.StockArticles;

using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Dto;

public record DataStockArticleDto(int? ProfileId, int? MaterialId, int? TreatmentId, int? PaintingId, int? ProductId, int? PartId, int? ValuationUnitId, string? ExternalKey, IEnumerable<SaveIdDto<DataStorageThresholdDto>>? Thresholds)
    : IStockArticleShared
{
    [Description("Profile id")]
    public int? ProfileId { get; set; } = ProfileId;

    [Description("Material id")]
    public int? MaterialId { get; set; } = MaterialId;

    [Description("Treatment id")]
    public int? TreatmentId { get; set; } = TreatmentId;

    [Description("Painting id")]
    public int? PaintingId { get; set; } = PaintingId;

    [Description("Product id")]
    public int? ProductId { get; set; } = ProductId;

    [Description("Part id")]
    public int? PartId { get; set; } = PartId;

    [Description("Valuation Unit id")]
    public int? ValuationUnitId { get; set; } = ValuationUnitId;

    [Description("External key")]
    public string? ExternalKey { get; set; } = ExternalKey;

    [Description("Thresholds")]
    public IEnumerable<SaveIdDto<DataStorageThresholdDto>>? Thresholds { get; set; } = Thresholds;

    /// <summary>
    /// Gives a no-argument way to build the record, with every field null.
    /// </summary>
    public DataStockArticleDto()
        : this(null, null, null, null, null, null, null, null, null)
    {
    }

}
