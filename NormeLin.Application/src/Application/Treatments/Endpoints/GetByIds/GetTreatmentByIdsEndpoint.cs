/*
 * Adapts the generic get-items-by-ids endpoint to treatments, fixing the query DTO and the
 * TreatmentDto result type; the constructor passes the backend, logger and HTTP context accessor
 * straight through.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetByIds;

public class GetTreatmentByIdsEndpoint :
    GetItemsByIdsEndpoint<GetTreatmentByIdsQueryDto, TreatmentDto>
{
    /// <summary>
    /// Supplies "Treatment" as the entity name via nameof.
    /// </summary>
    protected override string EntityName => nameof(Treatment);

    public GetTreatmentByIdsEndpoint(IBackend backend, ILogger<GetTreatmentByIdsEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }
}
