using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetTemplate;

/// <summary>
/// Query to get a template for a storage threshold item.
/// </summary>
public sealed record GetStorageThresholdTemplateQueryDto : ITemplateQuery<DataStorageThresholdDto>;
