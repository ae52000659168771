using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Add;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.Add;

/// <inheritdoc />
public class AddMaterialCodeHandler(
    ILogger<AddMaterialCodeHandler> logger,
    IMapper mapper,
    IDbMaterialCodeService dbService) : AddCommandHandler<AddMaterialCodeCommandDto, MaterialCodeDto,
    IDbMaterialCodeService, DataMaterialCodeDto>(logger, mapper, dbService)
{
    /// <inheritdoc />
    public override async Task<Result<MaterialCodeDto>> Handle(AddMaterialCodeCommandDto command,
        CancellationToken cancellationToken)
    {
        // Id 0 is passed as the entry to exclude, so every existing entry with this code counts as
        // a duplicate.
        var duplicatedEntities =
            await DbService.FindByEnum(command.DataItem.Code, 0, cancellationToken);

        // Rejects the add on a failed lookup or on any match, returning the lookup message or an
        // empty string.
        if (!duplicatedEntities.IsSuccess || duplicatedEntities.Data!.Count > 0)
            return Result<MaterialCodeDto>.Failure(duplicatedEntities.Message ?? "");

        // Only reached when the code is unused, so the base handler inserts the new entry.
        return await base.Handle(command, cancellationToken);
    }
}
