using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Update;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.Update;

/// <summary>
/// Handles material code updates, refusing the change when another entry already uses the same
/// code.
/// </summary>
public class UpdateMaterialCodeHandler(
    ILogger<UpdateMaterialCodeHandler> logger,
    IMapper mapper,
    IDbMaterialCodeService dbService)
    : IdUpdateCommandHandler<UpdateMaterialCodeCommandDto, MaterialCodeDto, IDbMaterialCodeService,
            DataMaterialCodeDto>(logger, mapper,
            dbService)
{
    /// <inheritdoc />
    public override async Task<Result<MaterialCodeDto>> Handle(UpdateMaterialCodeCommandDto command,
        CancellationToken cancellationToken)
    {
        // The current Id is passed so the entry being updated is not counted as a duplicate of
        // itself.
        var duplicatedEntities = await DbService.FindByEnum(command.DataItem.Code, command.Id, cancellationToken);

        // A failed lookup also aborts the update, and on an empty message the failure text is an
        // empty string.
        if (!duplicatedEntities.IsSuccess || duplicatedEntities.Data!.Count > 0)
            return Result<MaterialCodeDto>.Failure(duplicatedEntities.Message ?? "");

        // Only reached when no other entry holds the code, so the base handler writes the update.
        return await base.Handle(command, cancellationToken);
    }
}
