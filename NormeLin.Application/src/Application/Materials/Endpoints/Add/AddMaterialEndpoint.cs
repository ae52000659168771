/*
 * Specializes the generic add endpoint for materials by fixing its command, data and result DTO
 * types, and passes backend, logger and HTTP context accessor straight to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Add;

namespace NormeLin.Application.Materials.Endpoints.Add;

public class AddMaterialEndpoint : AddEndpoint<AddMaterialCommandDto, DataMaterialDto, MaterialDto>
{
  /// <summary>
  /// This entity name is the only value this class supplies to the base.
  /// </summary>
  protected override string EntityName => "material";
  public AddMaterialEndpoint(IBackend backend, ILogger<AddMaterialEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }
}
