using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Add;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.Add;

/// <inheritdoc />
public class AddMaterialCodeHandler(
    ILogger<AddMaterialCodeHandler> logger,
    IMapper mapper,
    IDbMaterialCodeService dbService) : AddCommandHandler<AddMaterialCodeCommandDto, MaterialCodeDto,
    IDbMaterialCodeService, DataMaterialCodeDto>(logger, mapper, dbService)
{
    /// <summary>
    /// Adds the code unless another stored material code already has its code value.
    /// </summary>
    protected override async Task<Result<MaterialCodeDto>> ExecuteCommand(AddMaterialCodeCommandDto command,
        CancellationToken cancellationToken)
    {
        // Id 0 is passed as the entry to exclude, so every existing entry with this code counts as
        // a duplicate.
        var duplicatedEntities =
            await DbService.FindByEnum(Mapper.Map<MaterialCodeValue>(command.Data.Code), 0, cancellationToken);

        // Rejects the add on a failed lookup or on any match.
        if (!duplicatedEntities.IsSuccess || duplicatedEntities.Value.Count > 0)
            return Result.Failure<MaterialCodeDto>(duplicatedEntities.IsFailure ? duplicatedEntities.Error
                : BaseDbServiceError.ActionIsNotAllowed($"The material code {command.Data.Code} is already used"));

        // Only reached when the code is unused: the new entry is added.
        return (await DbService.Add([Mapper.Map<MaterialCodeLink>(command.Data)], cancellationToken))
            .ToResult(codes => Mapper.Map<MaterialCodeDto>(codes.Single()));
    }
}
