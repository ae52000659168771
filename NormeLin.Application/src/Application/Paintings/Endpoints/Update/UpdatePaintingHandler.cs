/*
 * Handles the painting update command through the generic id-update handler, bound to
 * IDbPaintingService with PaintingDto and DataPaintingDto as type arguments; the class is partial,
 * so other declarations may add members.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.Add;
using NormeLin.HttpServices.Paintings.Endpoints.Update;
using NormeLin.Lib;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.Update
{
    public partial class UpdatePaintingHandler : IdUpdateCommandHandler<UpdatePaintingCommandDto, PaintingDto, IDbPaintingService, 
        DataPaintingDto>
    {
        public UpdatePaintingHandler(ILogger<UpdatePaintingHandler> logger, IMapper mapper, IDbPaintingService dbService) : base(logger, mapper, dbService) { }
    }
}
