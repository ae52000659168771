using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;

/// <summary>
/// The data transfer object for this query.
/// </summary>
/// <param name="StockArticleIds">Stock article IDs.</param>
/// <param name="CompanyId">Company ID.</param>
[Description("The data transfer object for this query.")]
public sealed record GetByStockArticleIdsQueryDto(
    [property: Description("Stock article IDs.")]
    [property: FromBody]
    IEnumerable<int> StockArticleIds,
    [property: Description("Company ID.")]
    [property: FromRoute(Name = "companyId")]
    int? CompanyId) : IQuery<GetByStockArticleIdsResponseDto>
{
    /// <summary>
    /// Initializes a new instance with default values.
    /// </summary>
    public GetByStockArticleIdsQueryDto()
        : this(new List<int> { 0 }, null)
    {
    }
}

/// <summary>
/// The data transfer object for the response of this query.
/// </summary>
/// <param name="StorageThresholds">Storage thresholds.</param>
[Description("The data transfer object for the response of this query.")]
public sealed record GetByStockArticleIdsResponseDto([property: Description("Storage thresholds.")]
    IReadOnlyList<StorageThresholdDto> StorageThresholds)
{
    /// <summary>
    /// Initializes a new instance with an empty collection.
    /// </summary>
    public GetByStockArticleIdsResponseDto()
        : this(new List<StorageThresholdDto>())
    {
    }
}
