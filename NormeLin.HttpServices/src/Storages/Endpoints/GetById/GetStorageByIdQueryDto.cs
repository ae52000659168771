/*
 * Pairs the storage Id with an optional expansion setting read from the "storageExpandLinks" query
 * key.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Storages.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Storages.Endpoints.GetById;

public sealed record GetStorageByIdQueryDto(int Id, [property: FromQuery(Name = "storageExpandLinks"), Description("How to expand each storage")] StorageExpandLinksDto? StorageExpandLinks) 
    : BaseGetByIdQueryDto<StorageDto>(Id)
{
    /// <summary>
    /// The parameterless constructor gives Id 0 and no expansion setting.
    /// </summary>
    public GetStorageByIdQueryDto() : this(0, default)
    {
    }
}
