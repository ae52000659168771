/*
 * Binds DeleteByIdEndpoint to the Location delete command, mirroring the Country delete endpoint
 * with a single type argument; only the entity name differs.
 */
using NormeLin.Services.DataBase.Locations;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Locations.Endpoints.Delete;
using GarteVia.Core;

namespace NormeLin.Application.Locations.Endpoints.Delete;

public class DeleteLocationEndpoint(
        IBackend backend, 
        ILogger<DeleteLocationEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : DeleteByIdEndpoint<
            DeleteLocationCommandDto
          >(backend, logger, httpContextAccessor) {

  /// <summary>
  /// This is the literal the base reads for Location requests.
  /// </summary>
  protected override string EntityName => "Location";
}
