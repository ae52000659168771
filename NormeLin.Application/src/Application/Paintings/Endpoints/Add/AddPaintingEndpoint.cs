/*
 * Declares the HTTP endpoint for adding a painting by fixing the command, data and result DTO
 * types on the generic add endpoint base; it supplies only the entity name and forwards its
 * dependencies.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.Add;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.Add
{
    /// <summary>
    /// Adds a painting from AddPaintingCommandDto, with data as DataPaintingDto and result as
    /// PaintingDto.
    /// </summary>
    public class AddPaintingEndpoint : AddEndpoint<AddPaintingCommandDto, DataPaintingDto, PaintingDto>
    {
        /// <summary>
        /// nameof yields "Painting" and follows any rename of that type.
        /// </summary>
        protected override string EntityName => nameof(Painting);

        /// <summary>
        /// Each dependency is passed unchanged to the base constructor; no state is kept here.
        /// </summary>
        public AddPaintingEndpoint(IBackend backend, ILogger<AddPaintingEndpoint> logger,
            IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
