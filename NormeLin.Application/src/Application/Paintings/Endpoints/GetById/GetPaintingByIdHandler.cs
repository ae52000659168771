/*
 * Answers the get-painting-by-id query through the generic by-id query handler bound to
 * IDbPaintingService and PaintingLink, producing a PaintingDto; the logger, mapper and service all
 * go straight to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetById;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.GetById
{
    public class GetPaintingByIdHandler : GetItemByIdQueryHandler<GetPaintingByIdQueryDto, PaintingDto, IDbPaintingService, PaintingLink>
    {
        public GetPaintingByIdHandler(ILogger<GetPaintingByIdHandler> logger, IMapper mapper, IDbPaintingService dbService)
        : base(logger, mapper, dbService)
        { }
    }
}
