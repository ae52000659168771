/*
 * Binds DeleteByIdEndpoint to the Country delete command. Unlike the add endpoint, it takes a
 * single type argument and names no payload or reply DTO.
 */
using NormeLin.Services.DataBase.Countries;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Countries.Endpoints.Delete;
using GarteVia.Core;

namespace NormeLin.Application.Countries.Endpoints.Delete;

public class DeleteCountryEndpoint(
        IBackend backend, 
        ILogger<DeleteCountryEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : DeleteByIdEndpoint<
            DeleteCountryCommandDto
          >(backend, logger, httpContextAccessor) {

  /// <summary>
  /// The same literal as the other Country endpoints use.
  /// </summary>
  protected override string EntityName => "Country";
}
