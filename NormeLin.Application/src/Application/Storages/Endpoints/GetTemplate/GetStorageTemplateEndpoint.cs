/*
 * Serves the storage template request by deriving from the generic template endpoint with the
 * storage query, data and response types, and gives only the entity name, "Storage".
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetTemplate;

namespace NormeLin.Application.Storages.Endpoints.GetTemplate;

public class GetStorageTemplateEndpoint : GetTemplateEndpoint<GetStorageTemplateQueryDto, DataStorageDto, TemplateResponseDto<DataStorageDto>>
{
    public override string EntityName => "Storage";

    /// <summary>
    /// The backend, logger and HTTP context accessor are handed unchanged to the base, which does
    /// the request work.
    /// </summary>
    public GetStorageTemplateEndpoint(IBackend backend, ILogger<GetStorageTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
