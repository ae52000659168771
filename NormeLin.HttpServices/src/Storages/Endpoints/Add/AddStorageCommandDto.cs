/*
 * Wraps a DataStorageDto payload as a storage add command, passing it to BaseAddCommandDto.
 */
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Storages.Dto;

namespace NormeLin.HttpServices.Storages.Endpoints.Add;

public sealed record AddStorageCommandDto(DataStorageDto Data)
    : BaseAddCommandDto<StorageDto, DataStorageDto>(Data)
{
    /// <summary>
    /// Starts with a default DataStorageDto.
    /// </summary>
    public AddStorageCommandDto() : this(new DataStorageDto())
    {
    }
}
