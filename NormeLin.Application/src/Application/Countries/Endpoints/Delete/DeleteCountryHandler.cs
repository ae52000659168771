/*
 * Binds IdDeleteCommandHandler to the Country delete command, the country database service and
 * CountryLink. It passes logger, mapper and service straight to the base and has no members of its
 * own.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.Delete;
using NormeLin.Services.DataBase.Countries;
using AutoMapper;

namespace NormeLin.Application.Countries.Endpoints.Delete;

public class DeleteCountryHandler(
        ILogger<DeleteCountryHandler> logger,
        IMapper mapper,
        IDbCountryService dbService
      ) : IdDeleteCommandHandler<
            DeleteCountryCommandDto,
            IDbCountryService,
            CountryLink
          >(logger, mapper, dbService) {

}
