/*
 * Wires the Country update command into UpdateByIdEndpoint with the same DataCountryDto payload
 * and CountryDto reply as the add endpoint. The constructor only forwards its three services.
 */
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.Services.DataBase.Countries;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.Update;
using GarteVia.Core;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.Application.Countries.Endpoints.Update;

public class UpdateCountryEndpoint(
        IBackend backend, 
        ILogger<UpdateCountryEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : UpdateByIdEndpoint<
            UpdateCountryCommandDto,
            DataCountryDto,
            CountryDto
          >(backend, logger, httpContextAccessor) {

  /// <summary>
  /// This literal is kept identical to the sibling Country endpoints.
  /// </summary>
  protected override string EntityName => "Country";
}
