/*
 * Handles the save command by mapping its MaterialTypeList into MaterialTypeLink records, passing
 * them to the database service in one SaveMaterialTypes call, and mapping the links that call
 * returns into the response DTO. A failed save passes its error on and builds no response.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.MaterialTypes.Endpoints.SaveItems;
using NormeLin.Services.DataBase.MaterialTypes;

namespace NormeLin.Application.MaterialTypes.EndPoints.SaveItems;

public class SaveMaterialTypesHandler(
    ILogger<SaveMaterialTypesHandler> logger,
    IMapper mapper,
    IDbMaterialTypeService dbService) :
    BaseDbDomainCommandHandler<SaveMaterialTypesCommandDto, SaveMaterialTypesResponseDto, IDbMaterialTypeService>(logger,
        mapper, dbService, "sp-admin")
{
    protected override async Task<Result<SaveMaterialTypesResponseDto>> ExecuteCommand(SaveMaterialTypesCommandDto command,
        CancellationToken cancellationToken)
    {
        var getLink = await DbService.SaveMaterialTypes(Mapper.Map<IEnumerable<MaterialTypeLink>>(command.MaterialTypeList), cancellationToken);

        return getLink.IsFailure
            ? Result.Failure<SaveMaterialTypesResponseDto>(getLink.Error)
            : Result.Success(MapToResponseDto(getLink.Value));
    }

    /// <summary>
    /// Wraps the saved links, mapped to MaterialTypeDto by the registered AutoMapper profiles, as
    /// the response list.
    /// </summary>
    private SaveMaterialTypesResponseDto MapToResponseDto(IReadOnlyList<Services.DataBase.MaterialTypes.MaterialTypeLink> list) =>
        new()
        {
            MaterialTypeList = Mapper.Map<IEnumerable<HttpServices.MaterialTypes.Dto.MaterialTypeDto>>(list)
        };
}
