/*
 * Types the generic get-by-id query handler for material codes: GetMaterialCodeByIdQueryDto in,
 * MaterialCodeDto out, through IDbMaterialCodeService and MaterialCodeLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetById;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.GetById;

/// <summary>
/// Adds no members; the dependencies pass unchanged to the base constructor.
/// </summary>
public class GetMaterialCodeByIdHandler(ILogger<GetMaterialCodeByIdHandler> logger, IMapper mapper,
        IDbMaterialCodeService dbService) :
    GetItemByIdQueryHandler<GetMaterialCodeByIdQueryDto, MaterialCodeDto, IDbMaterialCodeService
        , MaterialCodeLink>(logger, mapper, dbService);
