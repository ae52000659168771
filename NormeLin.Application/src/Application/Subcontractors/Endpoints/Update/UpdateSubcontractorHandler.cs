/*
 * Handles subcontractor update commands by specializing IdUpdateCommandHandler with the supplier
 * database service, so subcontractor updates go through the supplier service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using NormeLin;
using NormeLin.HttpServices.Subcontractors.Endpoints.Update;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Application.Subcontractors.Endpoints.Update;

public partial class UpdateSubcontractorHandler : IdUpdateCommandHandler<
  UpdateSubcontractorCommandDto,
  SubcontractorDto,
  Services.DataBase.Suppliers.IDbSupplierService,
  DataSubcontractorDto>
{
  /// <summary>
  /// Passes the logger, mapper and supplier service straight to the base handler; no other setup
  /// happens here.
  /// </summary>
  public UpdateSubcontractorHandler(
    ILogger<UpdateSubcontractorHandler> logger,
    IMapper mapper,
    Services.DataBase.Suppliers.IDbSupplierService dbService)
    : base(logger, mapper, dbService)
  {
  }
}
