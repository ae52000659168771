/*
 * Declares the "profiles" template endpoint by closing the generic GetTemplateEndpoint over the
 * profile query, data and response DTO types and passing its dependencies to the base constructor.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetTemplate;

namespace NormeLin.Application.Profiles.Endpoints.GetTemplate;

public class GetProfileTemplateEndpoint: 
    GetTemplateEndpoint<GetProfileTemplateQueryDto,DataProfileDto,ProfileTemplateResponseDto>
{
    /// <summary>
    /// Supplies the entity name that the base endpoint presumably uses to build its route and
    /// description.
    /// </summary>
    public override string EntityName => "profiles";
    
    public GetProfileTemplateEndpoint(
        IBackend backend, 
        ILogger<GetProfileTemplateEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) :
        base(backend, logger, httpContextAccessor)
    {
    }
}
