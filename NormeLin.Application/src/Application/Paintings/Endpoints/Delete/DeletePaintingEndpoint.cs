/*
 * Exposes deleting a painting by id over HTTP, with all handling inherited from the generic
 * delete-by-id base; this class supplies only the command type and the entity name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Paintings.Endpoints.Delete;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.Delete
{
    public class DeletePaintingEndpoint : DeleteByIdEndpoint<DeletePaintingCommandDto>
    {
        /// <summary>
        /// Evaluates to the constant string "Painting".
        /// </summary>
        protected override string EntityName => nameof(Painting);

        public DeletePaintingEndpoint(IBackend backend, ILogger<DeletePaintingEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
