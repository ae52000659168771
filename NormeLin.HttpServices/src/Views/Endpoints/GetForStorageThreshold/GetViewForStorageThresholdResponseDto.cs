/*
 * Wraps the storage threshold view result as an int-keyed read-only dictionary of values with
 * additional properties.
 */
namespace NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;

using GarteVia.Core.SqlData.Dto;
using System.Collections.Generic;

public readonly record struct GetViewForStorageThresholdResponseDto(
  IReadOnlyDictionary<int, AdditionalPropertiesDto<GetViewForStorageThresholdValueDto>> StorageThresholds
);
