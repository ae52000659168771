/*
 * Binds GetAllItemsQueryHandler to the location database service with LocationLink and LocationDto
 * as its item types. Like its Country counterpart, it adds no members and only forwards logger,
 * mapper and service.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using GarteVia.Core.SqlData.Dto;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetAll;
using NormeLin.Services.DataBase.Locations;
using AutoMapper;

namespace NormeLin.Application.Locations.Endpoints.GetAll;

public class GetAllLocationHandler(
        ILogger<GetAllLocationHandler> logger,
        AutoMapper.IMapper mapper,
        IDbLocationService dbService
      ) : GetAllItemsQueryHandler<
            GetAllLocationQueryDto,
            LocationDto,
            IDbLocationService,
            LocationLink
          >(logger, mapper, dbService) {

}
