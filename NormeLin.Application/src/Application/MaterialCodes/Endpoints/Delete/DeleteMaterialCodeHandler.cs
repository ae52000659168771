/*
 * Types the generic id-based delete command handler for material codes, with
 * DeleteMaterialCodeCommandDto as the command, IDbMaterialCodeService and MaterialCodeLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Delete;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.Delete;

/// <summary>
/// No members of its own; each constructor argument is forwarded to the base handler.
/// </summary>
public class DeleteMaterialCodeHandler(ILogger<DeleteMaterialCodeHandler> logger,
        IMapper mapper, IDbMaterialCodeService entityService)
    : IdDeleteCommandHandler<DeleteMaterialCodeCommandDto, IDbMaterialCodeService, MaterialCodeLink>(logger,
        mapper, entityService);
