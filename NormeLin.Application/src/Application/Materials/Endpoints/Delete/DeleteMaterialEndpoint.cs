/*
 * Specializes the generic delete-by-id endpoint for the material delete command and passes its
 * dependencies unchanged to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Materials.Endpoints.Delete;

namespace NormeLin.Application.Materials.Endpoints.Delete;

public class DeleteMaterialEndpoint : DeleteByIdEndpoint<DeleteMaterialCommandDto>
{
  /// <summary>
  /// Supplies "material" as the entity name to the base.
  /// </summary>
  protected override string EntityName => "material";
  public DeleteMaterialEndpoint(IBackend backend, ILogger<DeleteMaterialEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }
}
