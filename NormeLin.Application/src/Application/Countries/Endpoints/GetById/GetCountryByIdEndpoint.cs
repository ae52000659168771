/*
 * Exposes the Country get-by-id query through GetItemByIdEndpoint with CountryDto as the reply
 * type. The class adds only the entity name and forwards its three services to the base
 * constructor.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.Services.DataBase.Countries;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.GetById;
using GarteVia.Core;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.Application.Countries.Endpoints.GetById;

public class GetCountryByIdEndpoint(
        IBackend backend, 
        ILogger<GetCountryByIdEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : GetItemByIdEndpoint<
            GetCountryByIdQueryDto,
            CountryDto
          >(backend, logger, httpContextAccessor) {

  protected override string EntityName => "Country";
}
