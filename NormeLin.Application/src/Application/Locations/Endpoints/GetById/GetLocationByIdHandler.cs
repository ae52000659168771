/*
 * Types the generic get-by-id query handler for locations: GetLocationByIdQueryDto in, LocationDto
 * out, through IDbLocationService and LocationLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetById;
using NormeLin.Locations;
using NormeLin.Services.DataBase.Locations;

namespace NormeLin.Application.Locations.Endpoints.GetById;

/// <summary>
/// Adds no members; the logger, mapper and database service pass unchanged to the base constructor.
/// </summary>
public class GetLocationByIdHandler(ILogger<GetLocationByIdHandler> logger, IMapper mapper,
        IDbLocationService dbService) :
    GetItemByIdQueryHandler<GetLocationByIdQueryDto, LocationDto, IDbLocationService,
        LocationLink>(logger, mapper, dbService);
