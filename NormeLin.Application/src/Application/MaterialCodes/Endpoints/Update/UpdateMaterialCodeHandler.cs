using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Update;
using NormeLin.MaterialCodes;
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
    /// <summary>
    /// Updates the code of the command's id unless another stored material code already has its code value.
    /// </summary>
    protected override async Task<Result<MaterialCodeDto>> ExecuteCommand(UpdateMaterialCodeCommandDto command,
        CancellationToken cancellationToken)
    {
        // The current Id is passed so the entry being updated is not counted as a duplicate of
        // itself.
        var duplicatedEntities = await DbService.FindByEnum(Mapper.Map<MaterialCodeValue>(command.Data.Code), command.Id, cancellationToken);

        // A failed lookup also aborts the update.
        if (!duplicatedEntities.IsSuccess || duplicatedEntities.Value.Count > 0)
            return Result.Failure<MaterialCodeDto>(duplicatedEntities.IsFailure ? duplicatedEntities.Error
                : BaseDbServiceError.ActionIsNotAllowed($"The material code {command.Data.Code} is already used"));

        // Only reached when no other entry holds the code: the update is written under the command's id.
        var materialCodeLink = Mapper.Map<MaterialCodeLink>(command.Data);
        materialCodeLink.Id = command.Id;
        return (await DbService.Update([materialCodeLink], cancellationToken))
            .ToResult(codes => Mapper.Map<MaterialCodeDto>(codes.Single()));
    }
}
