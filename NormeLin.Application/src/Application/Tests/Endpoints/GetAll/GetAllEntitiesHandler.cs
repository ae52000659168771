using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Application.Tests.Dto;
using NormeLin.Services.DataBase.Tests;
using ZalneBex.Core;

namespace NormeLin.Application.Tests.Endpoints.GetAll;

public class GetAllEntitiesHandler : GarteVia.Core.SqlData.Messaging.GetItemsQueryHandler<GetAllEntitiesQueryDto, EntityDto, IDbEntityService>
{
  public GetAllEntitiesHandler(ILogger<GetAllEntitiesHandler> logger, IMapper mapper, IDbEntityService dbService)
    : base(logger, mapper, dbService)
  {
  }

  /// <summary>
  /// The entities the base handler maps: the optional company filter reaches the database service; the
  /// query's CompanyId is passed through unchanged, null included.
  /// </summary>
  protected override async Task<Result<IReadOnlyList<IEntity>>> GetEntityItems(GetAllEntitiesQueryDto query,
    CancellationToken cancellationToken)
  {
    var result = await DbService.GetAll(query.CompanyId, cancellationToken);
    // Converts the service result into the entity list result the base pipeline expects.
    return result.ToEntityListResult();
  }
}
