/*
 * A query record with no members, so it carries no filters; its result type is an item list of
 * AddressDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Addresses.Dto;

namespace NormeLin.HttpServices.Addresses.Endpoints.GetAll;

public sealed record GetAllAddressQueryDto : IGetItemsQuery<AddressDto>, IQuery<ItemsResponseDto<AddressDto>>;
