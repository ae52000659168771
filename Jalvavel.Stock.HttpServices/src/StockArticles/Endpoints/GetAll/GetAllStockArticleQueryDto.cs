/*
 * Query for listing stock articles as StockArticleDto items. Each property is bound from its own
 * named query-string parameter, and each one defaults to null. An empty query string therefore
 * sets no id filter, no company id, no expansion and no additional properties. The profile,
 * material, treatment, painting, product and part ids narrow the results, ExpandLinks and
 * AdditionalProperties choose what each returned article includes, and the company id is used to
 * expand whether articles have thresholds.
 */
using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;

/// <summary>
/// Because every parameter has a default, code can name only the filters it needs: new
/// GetAllStockArticleQueryDto(ProductId: 5) sets the product filter and leaves the other eight
/// values null.
/// </summary>
public sealed record GetAllStockArticleQueryDto(
    int? ProfileId = null,
    int? MaterialId = null,
    int? TreatmentId = null,
    int? PaintingId = null,
    int? ProductId = null,
    int? PartId = null,
    int? CompanyId = null,
    StockArticleExpandLinksDto? ExpandLinks = null,
    StockArticleAdditionalPropertiesDto? AdditionalProperties = null)
    : IGetItemsQuery<StockArticleDto>
{
    [FromQuery(Name = "profileId")]
    [Description("Profile id to filter stock articles, null for all, ignored if StockArticleId is set.")]
    public int? ProfileId { get; set; } = ProfileId;

    [FromQuery(Name = "materialId")]
    [Description("Material id to filter stock articles, null for all, ignored if stockArticleId is set.")]
    public int? MaterialId { get; set; } = MaterialId;

    [FromQuery(Name = "treatmentId")]
    [Description("Treatment id to filter stock articles, null for all, ignored if stockArticleId is set.")]
    public int? TreatmentId { get; set; } = TreatmentId;

    [FromQuery(Name = "paintingId")]
    [Description("Painting id to filter stock articles, null for all, ignored if stockArticleId is set.")]
    public int? PaintingId { get; set; } = PaintingId;

    [FromQuery(Name = "productId")]
    [Description("Product id to filter stock articles, null for all, ignored if stockArticleId is set.")]
    public int? ProductId { get; set; } = ProductId;

    [FromQuery(Name = "partId")]
    [Description("Part id to filter stock articles, null for all, ignored if stockArticleId is set.")]
    public int? PartId { get; set; } = PartId;

    /// <summary>
    /// This value feeds the threshold expansion rather than being listed as a filter like the ids
    /// above.
    /// </summary>
    [FromQuery(Name = "companyId")]
    [Description("Company Id to expand Has Thresholds.")]
    public int? CompanyId { get; set; } = CompanyId;

    [FromQuery(Name = "expandLinks")]
    [Description("Indicates how to expand each stock article.")]
    public StockArticleExpandLinksDto? ExpandLinks { get; set; } = ExpandLinks;

    [FromQuery(Name = "additionalProperties")]
    [Description("Indicates which properties to add to each stock article.")]
    public StockArticleAdditionalPropertiesDto? AdditionalProperties { get; set; } = AdditionalProperties;

    /// <summary>
    /// Produces the same all-null query as calling the positional constructor with no arguments.
    /// </summary>
    public GetAllStockArticleQueryDto()
        : this(null, null, null, null, null, null, null, null, null)
    {
    }

}
