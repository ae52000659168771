/*
 * Adds a painting by reusing AddCommandHandler, typed for the painting command, the PaintingDto
 * result, the painting database service and the data DTO; the constructor only forwards
 * dependencies.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.Add;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.Add;

public partial class AddPaintingHandler : AddCommandHandler<AddPaintingCommandDto, PaintingDto, IDbPaintingService,
    DataPaintingDto>
{
    public AddPaintingHandler(ILogger<AddPaintingHandler> logger, IMapper mapper,
        IDbPaintingService dbService) : base(logger, mapper, dbService)
    {
    }
}
