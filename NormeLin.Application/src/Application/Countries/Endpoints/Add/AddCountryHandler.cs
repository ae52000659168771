using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Add;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.Add;
using NormeLin.Services.DataBase.Countries;
using AutoMapper;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.Application.Countries.Endpoints.Add;

/// <summary>
/// Adds a country through IDbCountryService; the DTO type arguments must match those of
/// AddCountryEndpoint.
/// </summary>
public partial class AddCountryHandler(
        ILogger<AddCountryHandler> logger,
        IMapper mapper,
        IDbCountryService dbService
      ) : AddCommandHandler<
            AddCountryCommandDto,
            CountryDto,
            IDbCountryService,
            DataCountryDto
          >(logger, mapper, dbService) {

}
