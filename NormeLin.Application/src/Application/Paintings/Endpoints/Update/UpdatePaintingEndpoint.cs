/*
 * Updates a painting by id over HTTP, typed by UpdatePaintingCommandDto, DataPaintingDto and
 * PaintingDto; the generic update-by-id base does the handling, and this class sets the entity
 * name and forwards its dependencies.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Exceptions;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.Update;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Paintings;
using NormeLin.Services.DataBase.PaintingToolings;

namespace NormeLin.Application.Paintings.Endpoints.Update
{
    public class UpdatePaintingEndpoint : UpdateByIdEndpoint<UpdatePaintingCommandDto, DataPaintingDto, PaintingDto>
    {
        /// <summary>
        /// Evaluates to "Painting", as in the other painting endpoints.
        /// </summary>
        protected override string EntityName => nameof(Painting);

        public UpdatePaintingEndpoint(IBackend backend, ILogger<UpdatePaintingEndpoint> logger,
            IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
