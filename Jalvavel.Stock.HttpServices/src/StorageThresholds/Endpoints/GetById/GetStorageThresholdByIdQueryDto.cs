using System.ComponentModel;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetById;

/// <summary>
/// The record for the data transfer object in this endpoint.
/// </summary>
/// <param name="Id">The ID of the storage threshold to retrieve.</param>
[Description("The record for the data transfer object in this endpoint")]
public sealed record GetStorageThresholdByIdQueryDto(
        [property: Description("Indicates the ID of the storage threshold to retrieve")]
        int Id) : BaseGetByIdQueryDto<StorageThresholdDto>(Id)
{
    /// <summary>
    /// Initializes a new instance with a default ID.
    /// </summary>
    public GetStorageThresholdByIdQueryDto()
        : this(0)
    {
    }
}
