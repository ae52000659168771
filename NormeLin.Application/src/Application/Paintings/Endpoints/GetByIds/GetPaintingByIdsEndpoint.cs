/*
 * Serves several paintings at once, looked up by a set of ids, as PaintingDto items over HTTP
 * through the generic get-items-by-ids base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetByIds;

namespace NormeLin.Application.Paintings.Endpoints.GetByIds
{
    public class GetPaintingByIdsEndpoint : GetItemsByIdsEndpoint<GetPaintingByIdsQueryDto, PaintingDto>
    {
        /// <summary>
        /// Resolves to the string "DataPaintingDto", so this name differs from the "Painting" used
        /// by the other painting endpoints.
        /// </summary>
        protected override string EntityName => nameof(DataPaintingDto);

        public GetPaintingByIdsEndpoint(IBackend backend, ILogger<GetPaintingByIdsEndpoint> logger,
            IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
