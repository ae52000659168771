/*
 * Answers the get-all material codes query through the generic get-all items handler, typed for
 * MaterialCodeDto, IDbMaterialCodeService and MaterialCodeLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetAll;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.GetAll;

public class GetAllMaterialCodesHandler(ILogger<GetAllMaterialCodesHandler> logger, IMapper mapper,
        IDbMaterialCodeService dbService) :
    GetAllItemsQueryHandler<GetAllMaterialCodeQueryDto, MaterialCodeDto, IDbMaterialCodeService,
        MaterialCodeLink>(logger, mapper, dbService)
{
    /// <inheritdoc />
    public new async Task<Result<ItemsResponseDto<MaterialCodeDto>>> Handle(
        GetAllMaterialCodeQueryDto query, CancellationToken cancellationToken)
    {
      // Handle is declared with new, not override, so a call through a base-typed reference skips
      // it; either way the base Handle produces the result.
      return await base.Handle(query, cancellationToken);
    }
}
