/*
 * Binds the generic update-by-id endpoint to subcontractors through the update command DTO,
 * DataSubcontractorDto and SubcontractorDto; behaviour comes from UpdateByIdEndpoint.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Subcontractors.Endpoints.Update;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.Application.Subcontractors.Endpoints.Update;

public class UpdateSubcontractorEndpoint(
  IBackend backend,
  ILogger<UpdateSubcontractorEndpoint> logger,
  IHttpContextAccessor httpContextAccessor)
  : UpdateByIdEndpoint<UpdateSubcontractorCommandDto, DataSubcontractorDto, SubcontractorDto>(backend, logger, httpContextAccessor)
{
  /// <summary>
  /// Protected here, unlike the public template endpoint's EntityName; an override must keep the
  /// base member's accessibility.
  /// </summary>
  protected override string EntityName => "Subcontractors";
}
