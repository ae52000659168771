/*
 * Exposes the Country get-all query through GetAllItemsEndpoint and types its replies as
 * CountryDto. All request handling sits in the base, which receives the three constructor services
 * unchanged.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.GetAll;

namespace NormeLin.Application.Countries.Endpoints.GetAll;

public class GetAllCountryEndpoint(
        IBackend backend,
        ILogger<GetAllCountryEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : GetAllItemsEndpoint<
            GetAllCountryQueryDto,
            CountryDto
          >(backend, logger, httpContextAccessor)
{
  protected override string EntityName => "Country";
}
