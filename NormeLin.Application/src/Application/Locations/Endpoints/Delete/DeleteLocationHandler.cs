/*
 * Binds IdDeleteCommandHandler to the Location delete command, the location database service and
 * LocationLink. It forwards logger, mapper and service to the base and has no members of its own.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Locations.Endpoints.Delete;
using NormeLin.Services.DataBase.Locations;
using AutoMapper;

namespace NormeLin.Application.Locations.Endpoints.Delete;

public class DeleteLocationHandler(
        ILogger<DeleteLocationHandler> logger,
        IMapper mapper,
        IDbLocationService dbService
      ) : IdDeleteCommandHandler<
            DeleteLocationCommandDto,
            IDbLocationService,
            LocationLink
          >(logger, mapper, dbService) {

}
