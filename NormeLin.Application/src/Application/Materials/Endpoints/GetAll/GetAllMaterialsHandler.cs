/*
 * Binds the generic items query handler to the get-all material query, returning MaterialDto items
 * read through the material database service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetAll;
using NormeLin.Services.DataBase.Materials;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.Application.Materials.Endpoints.GetAll;

public partial class GetAllMaterialsHandler : 
  GetItemsQueryHandler<GetAllMaterialQueryDto, MaterialDto, IDbMaterialService>
{
  /// <summary>
  /// The constructor only passes logger, mapper and database service to the base.
  /// </summary>
  public GetAllMaterialsHandler(ILogger<GetAllMaterialsHandler> logger, IMapper mapper, IDbMaterialService dbService) : base(logger, mapper, dbService)
  {
  }
}
