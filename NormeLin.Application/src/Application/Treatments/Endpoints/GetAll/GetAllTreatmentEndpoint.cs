/*
 * Adapts the generic get-all-items endpoint to treatments by fixing its query and TreatmentDto
 * result types and forwarding the injected services to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetAll;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetAll;

public class GetAllTreatmentEndpoint : GetAllItemsEndpoint<GetAllTreatmentQueryDto, TreatmentDto>
{
    /// <summary>
    /// nameof yields "Treatment", so the value follows any rename of the class.
    /// </summary>
    protected override string EntityName => nameof(Treatment);

    public GetAllTreatmentEndpoint(IBackend backend, ILogger<GetAllTreatmentEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }
}
