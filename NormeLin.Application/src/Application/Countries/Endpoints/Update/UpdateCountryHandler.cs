using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.Update;
using NormeLin.Services.DataBase.Countries;
using AutoMapper;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.Application.Countries.Endpoints.Update;

/// <summary>
/// Applies a country update through IDbCountryService; the generic arguments must match those of
/// UpdateCountryEndpoint.
/// </summary>
public partial class UpdateCountryHandler(
        ILogger<UpdateCountryHandler> logger,
        IMapper mapper,
        IDbCountryService dbService
      ) : IdUpdateCommandHandler<
            UpdateCountryCommandDto,
            CountryDto,
            IDbCountryService,
            DataCountryDto
          >(logger, mapper, dbService) {

}
