/*
 * Record carrying the editable storage-threshold fields (optional storage and location IDs,
 * length, width and optional minimum and maximum), exposed through the ISaveIdData and
 * IStorageThresholdShared contracts. The Description and DefaultValue attributes only annotate the
 * properties as metadata and do not assign any values.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

/// <summary>
/// Represents a data transfer object for a storage threshold.
/// </summary>
public record DataStorageThresholdDto(
    [property: Description("StorageId")] int? StorageId,
    [property: Description("LocationId")] int? LocationId,
    [property: DefaultValue(1000.0)]
    [property: Description("Length")]
    double Length,
    [property: DefaultValue(0.0)]
    [property: Description("Width")]
    double Width,
    [property: DefaultValue(50.0)]
    [property: Description("Minimum")]
    double? Minimum,
    [property: Description("Maximum")] double? Maximum)
    : ISaveIdData, IStorageThresholdShared
{
    /// <summary>
    /// Leaves both IDs and both limits null and sets length and width to 0, so the DefaultValue
    /// figures of 1000, 0 and 50 are not applied here.
    /// </summary>
    public DataStorageThresholdDto()
        : this(null, null, 0d, 0d, null, null)
    {
    }
}
