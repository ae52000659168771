/*
 * Serves a single painting by id as a PaintingDto over HTTP; the generic get-by-id base does the
 * work, and this class configures it only through type arguments and an entity name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetById;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.GetById
{
    public class GetPaintingByIdEndpoint : GetItemByIdEndpoint<GetPaintingByIdQueryDto, PaintingDto>
    {
        protected override string EntityName => nameof(Painting);

        /// <summary>
        /// Dependencies pass to the base without change.
        /// </summary>
        public GetPaintingByIdEndpoint(IBackend backend, ILogger<GetPaintingByIdEndpoint> logger,
            IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
