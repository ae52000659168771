/*
 * Carries the query-string parameters of a storage threshold view request as a query message
 * answered with GetViewForStorageThresholdResponseDto. Four optional ids filter the thresholds,
 * and three flags request extra name fields. Each property is bound from the query key in its
 * FromQuery attribute.
 */
namespace NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;

using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel;

/// <summary>
/// Explicit settable properties replace the generated positional ones so they can carry binding
/// attributes. Keys left out of the request keep the null or false defaults.
/// </summary>
public sealed record GetViewForStorageThresholdQueryDto(
  int? CompanyId = null,
  int? StockArticleId = null,
  int? StorageId = null,
  int? LocationId = null,
  bool WithStorage = false,
  bool WithLocation = false,
  bool WithStockArticleProfile = false
) : IQuery<GetViewForStorageThresholdResponseDto>
{
  [FromQuery(Name = "companyId"), Description("Company id to filter storage thresholds, null for all.")]
  public int? CompanyId { get; set; } = CompanyId;

  [FromQuery(Name = "stockArticleId"), Description("Stock article id to filter storage thresholds,<br/>null for all.")]
  public int? StockArticleId { get; set; } = StockArticleId;

  [FromQuery(Name = "storageId"), Description("Storage id to filter storage thresholds, null for all.")]
  public int? StorageId { get; set; } = StorageId;

  [FromQuery(Name = "locationId"), Description("Location id to filter storage thresholds, null for all.")]
  public int? LocationId { get; set; } = LocationId;

  [FromQuery(Name = "withStorage"), Description("True to get StorageName.")]
  public bool WithStorage { get; set; } = WithStorage;

  [FromQuery(Name = "withLocation"), Description("True to get LocationName.")]
  public bool WithLocation { get; set; } = WithLocation;

  [FromQuery(Name = "withStockArticleProfile"), Description("True to get StockArticleProfileName and StockArticleProfileIsPlate.")]
  public bool WithStockArticleProfile { get; set; } = WithStockArticleProfile;
}
