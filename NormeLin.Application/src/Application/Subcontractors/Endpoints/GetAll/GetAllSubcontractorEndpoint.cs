/*
 * Serves the request listing all subcontractors through the generic get-all endpoint. It pairs the
 * list query with SubcontractorDto items and names the entity with EntityText.Subcontractors.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.Application.Resources.Endpoints;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetAll;

namespace NormeLin.Application.Subcontractors.Endpoints.GetAll;

public class GetAllSubcontractorEndpoint : GetAllItemsEndpoint<GetAllSubcontractorQueryDto, SubcontractorDto>
{
    protected override string EntityName => EntityText.Subcontractors;

    public GetAllSubcontractorEndpoint(IBackend backend, ILogger<GetAllSubcontractorEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
