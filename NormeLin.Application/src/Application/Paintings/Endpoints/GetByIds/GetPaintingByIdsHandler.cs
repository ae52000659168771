/*
 * Answers the get-paintings-by-ids query by specialising the generic by-ids query handler with
 * IDbPaintingService and PaintingLink, returning PaintingDto items; the constructor only forwards
 * the logger, mapper and service to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetByIds;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.GetByIds {
    public class GetPaintingByIdsHandler : GetItemsByIdsQueryHandler<GetPaintingByIdsQueryDto, PaintingDto, IDbPaintingService, PaintingLink> {
        public GetPaintingByIdsHandler(ILogger<GetPaintingByIdsHandler> logger, IMapper mapper, IDbPaintingService dbService) 
            : base(logger, mapper, dbService) { }

    }
}
