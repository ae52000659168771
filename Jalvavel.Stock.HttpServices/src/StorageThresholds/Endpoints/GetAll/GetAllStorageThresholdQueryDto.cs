using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetAll;

/// <summary>
/// Contains properties to describe how to filter the collection of storage thresholds.
/// </summary>
/// <param name="CompanyId">Indicates the company Id to filter on</param>
/// <param name="StockArticleId">Indicates the stock article Id to filter on</param>
/// <param name="StorageId">Indicates the storage Id to filter on</param>
/// <param name="LocationId">Indicates the location Id to filter on</param>
/// <param name="AdditionalProperties">Indicates which properties to add to each storage threshold</param>
[Description("Contains properties to describe how to filter the collection of storage thresholds")]
public sealed record GetAllStorageThresholdQueryDto(
    [property: Description("Indicates the company Id to filter on"),
     FromQuery(Name = "companyId")]
    int? CompanyId,
    [property: Description("Indicates the stock article Id to filter on"),
     FromQuery(Name = "stockArticleId")]
    int? StockArticleId,
    [property: Description("Indicates the storage Id to filter on"),
     FromQuery(Name = "storageId")]
    int? StorageId,
    [property: Description("Indicates the location Id to filter on"),
     FromQuery(Name = "locationId")]
    int? LocationId,
    [property: Description("Indicates which properties to add to each storage threshold"),
     FromQuery(Name = "additionalProperties")]
    StorageThresholdAdditionalPropertiesDto? AdditionalProperties)
    : IGetItemsQuery<StorageThresholdDto>
{
    /// <summary>
    /// Initializes a new instance without any filters.
    /// </summary>
    public GetAllStorageThresholdQueryDto()
        : this(null, null, null, null, null)
    {
    }
}
