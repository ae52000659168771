using AutoMapper;

using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetById;
using NormeLin.Services.DataBase.Units;
using NormeLin.Services.DataBase.Links;

namespace NormeLin.Application.Units.Endpoints.GetById;

public class GetUnitByIdHandler(
    ILogger<GetUnitByIdHandler> logger,
    IMapper mapper,
    IDbUnitService dbService
) : GetItemByIdQueryHandler<GetUnitByIdQueryDto, UnitDto, IDbUnitService, UnitLink>(logger, mapper, dbService)
{
    /// <summary>
    /// Forwards to the base lookup, which reads a UnitLink and maps it to UnitDto.
    /// </summary>
    public override async Task<Result<UnitDto>> Handle(
        GetUnitByIdQueryDto query,
        CancellationToken cancellationToken
    )
    {
        return await base.Handle(query, cancellationToken);
    }
}
