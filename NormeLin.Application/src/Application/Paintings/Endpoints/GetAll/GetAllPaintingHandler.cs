/*
 * Declares the query handler for listing paintings, fixing the query, PaintingDto result and
 * IDbPaintingService types on the generic items handler base, with no logic of its own in this
 * declaration.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetAll;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.GetAll {
    /// <summary>
    /// Unlike the id handlers, passes no link type to its base.
    /// </summary>
    public partial class GetAllPaintingHandler : GetItemsQueryHandler<GetAllPaintingQueryDto, PaintingDto, IDbPaintingService> {
        /// <summary>
        /// Logger, mapper and service go straight to the base constructor.
        /// </summary>
        public GetAllPaintingHandler(ILogger<GetAllPaintingHandler> logger, IMapper mapper, IDbPaintingService dbService) 
            : base(logger, mapper, dbService) { }
    }
}
