using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.Delete;

/// <summary>
/// Contains the data transfer object to delete a single storage threshold.
/// </summary>
/// <param name="Id">The Id of the storage threshold to delete.</param>
[Description("Contains the data transfer object to delete a single storage threshold")]
public record DeleteStorageThresholdCommandDto(
        [property:
         Description("Indicates the ID if the storage threshold to delete"),
         FromRoute(Name = "id")]
        int Id)
    : BaseIdDeleteCommandDto(Id)
{
    /// <summary>
    /// Initializes a new instance with a default ID.
    /// </summary>
    public DeleteStorageThresholdCommandDto()
        : this(0)
    {
    }
}
