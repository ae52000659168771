/*
 * Record describing a complete stored threshold: its ID, company and stock article, storage and
 * location, dimensions and limits, plus creation and modification timestamps and user IDs.
 * AdditionalProperties is filled only when expanded. Because of JsonIgnore with WhenWritingNull,
 * it is left out of serialized JSON whenever it is null, so unexpanded responses carry no such
 * key.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

/// <summary>
/// Represents a data transfer object for a storage threshold.
/// </summary>
public record StorageThresholdDto(
    [property: Description("ID")] int Id,
    [property: Description("CompanyId")] int CompanyId,
    [property: Description("StockArticleId")]
    int StockArticleId,
    [property: Description("StorageId")] int? StorageId,
    [property: Description("LocationId")] int? LocationId,
    [property: Description("Length")] double Length,
    [property: Description("Width")] double Width,
    [property: Description("Minimum")] double? Minimum,
    [property: Description("Maximum")] double? Maximum,
    [property: Description("Creation date")]
    DateTime CreationDate,
    [property: Description("Modification date")]
    DateTime ModificationDate,
    [property: Description("Id of creation user")]
    int CreationUserId,
    [property: Description("Id of modification user")]
    int ModificationUserId,
    [property: Description(
        "Additional properties associated with the storage threshold when expanded.")]
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    AdditionalPropertiesDto<StorageThresholdAdditionalPropertiesDto>? AdditionalProperties)
{
    /// <summary>
    /// Sets Id to 0, and sets CompanyId, StockArticleId and both user IDs to -1. Nullable fields
    /// become null and dimensions become 0. Each date takes its own local DateTime.Now call, so the
    /// two timestamps may differ by a few ticks.
    /// </summary>
    public StorageThresholdDto()
        : this(0, -1, -1, null, null, 0d, 0d, null, null, DateTime.Now, DateTime.Now, -1, -1, null)
    {
    }
}
