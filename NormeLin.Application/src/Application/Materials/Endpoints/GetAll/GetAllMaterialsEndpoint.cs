/*
 * Specializes the generic get-all endpoint for the material query, with MaterialDto as the item
 * type of the result, and forwards its dependencies to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetAll;

namespace NormeLin.Application.Materials.Endpoints.GetAll;

public class GetAllMaterialsEndpoint : GetAllItemsEndpoint<GetAllMaterialQueryDto, MaterialDto>
{
  /// <summary>
  /// Supplies "material" as the entity name to the base.
  /// </summary>
  protected override string EntityName => "material";
  public GetAllMaterialsEndpoint(IBackend backend, ILogger<GetAllMaterialsEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }
}
