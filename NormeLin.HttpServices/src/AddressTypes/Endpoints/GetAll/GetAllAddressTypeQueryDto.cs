using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.AddressTypes.Dto;

namespace NormeLin.HttpServices.AddressTypes.Endpoints.GetAll;

/// <summary>
/// Request to get all address types.
/// </summary>
public sealed record GetAllAddressTypeQueryDto() : IGetItemsQuery<AddressTypeDto>
{
}
