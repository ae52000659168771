/*
 * Specializes the generic get-by-id endpoint for the single-material query, returning a
 * MaterialDto, and forwards its dependencies to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetById;

namespace NormeLin.Application.Materials.Endpoints.GetById;

public class GetMaterialByIdEndpoint : GetItemByIdEndpoint<GetMaterialByIdQueryDto, MaterialDto>
{
  /// <summary>
  /// Supplies "material" as the entity name to the base.
  /// </summary>
  protected override string EntityName => "material";
  public GetMaterialByIdEndpoint(IBackend backend, ILogger<GetMaterialByIdEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }
}
