/*
 * Handles the painting delete command by binding the generic id-delete handler to
 * IDbPaintingService and PaintingLink; the constructor passes the logger, mapper and service
 * unchanged to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Paintings.Endpoints.Delete;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.Delete
{
    public class DeletePaintingHandler : IdDeleteCommandHandler<DeletePaintingCommandDto, IDbPaintingService, PaintingLink>
    {
        public DeletePaintingHandler(ILogger<DeletePaintingHandler> logger, IMapper mapper, IDbPaintingService dbService) : base(logger, mapper, dbService) { }
    }
}
