/*
 * Handles the list-all address query through a shared generic handler, passing it the logger, the
 * mapper and the address database service.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Addresses.Endpoints.GetAll;
using NormeLin.Services.DataBase.Addresses;

namespace NormeLin.Application.Addresses.Endpoints.GetAll;

/// <summary>
/// Has no body of its own; the four type arguments alone pick the query, result DTO, service and
/// stored type the base works with.
/// </summary>
public class GetAllAddressHandler(
    ILogger<GetAllAddressHandler> logger,
    IMapper mapper,
    IDbAddressService dbService) :

    GetAllItemsQueryHandler<GetAllAddressQueryDto, AddressDto, IDbAddressService, AddressLink>(
        logger,
        mapper,
        dbService);
