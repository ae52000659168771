/*
 * Binds the generic get-by-id handler to the material query, MaterialDto result, material database
 * service and MaterialLink type.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetById;
using NormeLin.Services.DataBase.Materials;

namespace NormeLin.Application.Materials.Endpoints.GetById;

public class GetMaterialByIdHandler : GetItemByIdQueryHandler<GetMaterialByIdQueryDto, MaterialDto, IDbMaterialService, MaterialLink> {
  /// <summary>
  /// Forwards every dependency unchanged to the base.
  /// </summary>
  public GetMaterialByIdHandler(ILogger<GetMaterialByIdHandler> logger, IMapper mapper, IDbMaterialService dbService) : base(logger, mapper, dbService) { }
}
