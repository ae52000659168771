/*
 * Serves a painting template over HTTP as a TemplateResponseDto wrapping DataPaintingDto; the
 * generic get-template base handles requests, while this class names the entity and forwards its
 * dependencies.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetTemplate;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Endpoints.GetTemplate {
    public class GetPaintingTemplateEndpoint : GetTemplateEndpoint<GetPaintingTemplateQueryDto, DataPaintingDto, TemplateResponseDto<DataPaintingDto>> {
        /// <summary>
        /// This is public because a C# override keeps the base member's accessibility; the value is
        /// the string "Painting".
        /// </summary>
        public override string EntityName => nameof(Painting);

        public GetPaintingTemplateEndpoint(IBackend backend, ILogger<GetPaintingTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
    }
}
