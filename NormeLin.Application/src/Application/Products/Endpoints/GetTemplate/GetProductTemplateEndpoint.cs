/*
 * Exposes the product template endpoint by binding the shared GetTemplateEndpoint base to the
 * product query, data and template response DTO types, while the base, given the backend, logger
 * and HTTP context accessor, does the work.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetTemplate;

namespace NormeLin.Application.Products.Endpoints.GetTemplate;

public class GetProductTemplateEndpoint(
    IBackend backend, 
    ILogger<GetProductTemplateEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : GetTemplateEndpoint<GetProductTemplateQueryDto, DataProductDto, TemplateResponseDto<DataProductDto>>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The base endpoint receives the entity name as a plain string, and the product update
    /// endpoint uses this same value.
    /// </summary>
    public override string EntityName => "Product";
}
