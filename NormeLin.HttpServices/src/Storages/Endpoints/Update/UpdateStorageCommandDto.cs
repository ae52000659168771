/*
 * Pairs the Id of the storage to update with its new DataStorageDto field values.
 */
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Storages.Dto;

namespace NormeLin.HttpServices.Storages.Endpoints.Update;

public record UpdateStorageCommandDto(int Id, DataStorageDto Data)
    : BaseIdUpdateCommandDto<StorageDto, DataStorageDto>(Id, Data)
{
    /// <summary>
    /// Uses Id 0 and a DataStorageDto with its own defaults.
    /// </summary>
    public UpdateStorageCommandDto() : this(0, new DataStorageDto())
    {
    }
}
