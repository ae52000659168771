/*
 * Binds the generic get-by-ids handler to the material query, MaterialDto items, material database
 * service and MaterialLink type.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using NormeLin.Services.DataBase.Materials;

namespace NormeLin.Application.Materials.Endpoints.GetByIds;

public class GetMaterialByIdsHandler 
  : GetItemsByIdsQueryHandler<GetMaterialByIdsQueryDto, MaterialDto, IDbMaterialService, MaterialLink>
{
  /// <summary>
  /// The constructor only passes logger, mapper and database service to the base.
  /// </summary>
  public GetMaterialByIdsHandler(ILogger<GetMaterialByIdsHandler> logger, IMapper mapper, IDbMaterialService dbService) : base(logger, mapper, dbService)
  {
  }
}
