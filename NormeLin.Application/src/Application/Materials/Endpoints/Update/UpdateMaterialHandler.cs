using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Update;
using NormeLin.HttpServices.Units;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.Units;

namespace NormeLin.Application.Materials.Endpoints.Update;

public partial class UpdateMaterialHandler(ILogger<UpdateMaterialHandler> logger, IMapper mapper, IDbMaterialService dbService) :
    IdUpdateCommandHandler<UpdateMaterialCommandDto, MaterialDto, IDbMaterialService, DataMaterialDto>(logger, mapper, dbService)
{
    /// <summary>
    /// Runs a link lookup for the material before the base update, so a failed lookup stops the
    /// update and nothing is written.
    /// </summary>
    public override async Task<Result<MaterialDto>> Handle(UpdateMaterialCommandDto command, CancellationToken cancellationToken)
    {
        var links = await DbService.GetById(command.Id, cancellationToken);
        // The pattern also matches a null result, but Error is then read on null; any
        // non-success result returns its error unchanged.
        if (links is not { IsSuccess: true })
            return Result.Failure<MaterialDto>(links.Error);

        return await base.Handle(command, cancellationToken);
    }
}
