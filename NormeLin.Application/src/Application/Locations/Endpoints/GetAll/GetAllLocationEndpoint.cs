/*
 * Exposes the Location get-all query through GetAllItemsEndpoint with LocationDto replies. All
 * handling sits in the base, which receives the three constructor services unchanged.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetAll;

namespace NormeLin.Application.Locations.Endpoints.GetAll;

public class GetAllLocationEndpoint(
        IBackend backend,
        ILogger<GetAllLocationEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : GetAllItemsEndpoint<
            GetAllLocationQueryDto,
            LocationDto
          >(backend, logger, httpContextAccessor)
{
  /// <summary>
  /// The same literal as DeleteLocationEndpoint uses.
  /// </summary>
  protected override string EntityName => "Location";
}
