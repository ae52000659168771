/*
 * Specializes the generic delete-by-ids endpoint for the command that deletes several materials,
 * and forwards its dependencies to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;
using NormeLin.HttpServices.Materials.Endpoints.DeleteItems;

namespace NormeLin.Application.Materials.Endpoints.DeleteItems;

public class DeleteMaterialsEndpoint : DeleteByIdsEndpoint<DeleteMaterialsCommandDto>
{
  /// <summary>
  /// Same entity name as the single-item delete endpoint.
  /// </summary>
  protected override string EntityName => "material";
  public DeleteMaterialsEndpoint(IBackend backend, ILogger<DeleteMaterialsEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }
}
