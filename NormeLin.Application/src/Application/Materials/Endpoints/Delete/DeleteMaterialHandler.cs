/*
 * Binds the generic id-based delete handler to the material delete command, the material database
 * service and the MaterialLink type.
 */
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Endpoints.Delete;
using NormeLin.Services.DataBase.Materials;
using AutoMapper;

namespace NormeLin.Application.Materials.Endpoints.Delete;

public class DeleteMaterialHandler : IdDeleteCommandHandler<DeleteMaterialCommandDto, IDbMaterialService, MaterialLink> {
  /// <summary>
  /// Forwards every dependency unchanged to the base.
  /// </summary>
  public DeleteMaterialHandler(ILogger<DeleteMaterialHandler> logger, IMapper mapper, IDbMaterialService entityService) : base(logger, mapper, entityService) { }
}
