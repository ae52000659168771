/*
 * Serves all paintings as PaintingDto items over HTTP for a GetAllPaintingQueryDto request; the
 * behaviour comes from the generic get-all base, and the constructor passes its dependencies
 * through unchanged.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetAll;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.GetAll
{
    public class GetAllPaintingEndpoint : GetAllItemsEndpoint<GetAllPaintingQueryDto, PaintingDto>
    {
        /// <summary>
        /// nameof gives the fixed string "Painting".
        /// </summary>
        protected override string EntityName => nameof(Painting);

        public GetAllPaintingEndpoint(IBackend backend, ILogger<GetAllPaintingEndpoint> logger,
            IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
