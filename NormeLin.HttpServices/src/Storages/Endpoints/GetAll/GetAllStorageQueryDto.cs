/*
 * Holds the optional query-string inputs for listing storages: a company Id filter, a maximum
 * length filter and how far to expand each storage.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Storages.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Storages.Endpoints.GetAll;

public sealed record GetAllStorageQueryDto(
    [property: FromQuery(Name = "companyId"), Description("Indicates the company Id to filter on")] int? CompanyId,
    [property: FromQuery(Name = "maxLength"), Description("Indicates the max length to filter on")] double? MaxLength,
    [property: FromQuery(Name = "storageExpandLinks"), Description("How to expand each storage")] StorageExpandLinksDto? StorageExpandLinks) 
    : IGetItemsQuery<StorageDto>
{
    /// <summary>
    /// The parameterless constructor sets all three properties to null.
    /// </summary>
    public GetAllStorageQueryDto() : this(default, default, default)
    {
    }
}
