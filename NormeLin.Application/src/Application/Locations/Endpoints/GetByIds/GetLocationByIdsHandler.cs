/*
 * Binds GetItemsByIdsQueryHandler to the location database service, LocationLink and LocationDto.
 * Its body-less primary constructor forwards logger, mapper and service, and the class declares
 * nothing else.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetByIds;
using NormeLin.Services.DataBase.Locations;
using AutoMapper;

namespace NormeLin.Application.Locations.Endpoints.GetByIds;

public class GetLocationByIdsHandler(
        ILogger<GetLocationByIdsHandler> logger,
        IMapper mapper,
        IDbLocationService dbService
      ) : GetItemsByIdsQueryHandler<
            GetLocationByIdsQueryDto,
            LocationDto,
            IDbLocationService,
            LocationLink
          >(logger, mapper, dbService);
