/*
 * Specializes the generic get-by-ids endpoint for the query that fetches several materials at
 * once, returning MaterialDto items, and forwards its dependencies.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;

namespace NormeLin.Application.Materials.Endpoints.GetByIds;

public class GetMaterialByIdsEndpoint : GetItemsByIdsEndpoint<GetMaterialByIdsQueryDto, MaterialDto>
{
  /// <summary>
  /// Supplies "material" as the entity name to the base.
  /// </summary>
  protected override string EntityName => "material";
  public GetMaterialByIdsEndpoint(IBackend backend, ILogger<GetMaterialByIdsEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }
}
