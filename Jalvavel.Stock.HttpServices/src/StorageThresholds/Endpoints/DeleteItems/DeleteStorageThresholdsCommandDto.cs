using System.ComponentModel;
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteItems;

/// <summary>
/// Contains the data transfer object to delete one or more storage thresholds.
/// </summary>
/// <param name="Ids">The collection of storage threshold Ids to delete.</param>
[Description("Contains the data transfer object to delete one or more storage thresholds")]
public sealed record DeleteStorageThresholdsCommandDto(
    [property: Description("Indicates the collection if storage threshold Ids to delete")]
    IEnumerable<int> Ids)
    : BaseIdsDeleteCommandDto(Ids)
{
    /// <summary>
    /// Initializes a new instance with default values.
    /// </summary>
    public DeleteStorageThresholdsCommandDto()
        : this(new List<int> { 0 })
    {
    }
}
