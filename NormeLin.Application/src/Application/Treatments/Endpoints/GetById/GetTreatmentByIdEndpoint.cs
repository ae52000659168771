/*
 * Adapts the generic get-item-by-id endpoint to treatments by fixing its query and TreatmentDto
 * result types and passing the injected services unchanged to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetById;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetById;

public class GetTreatmentByIdEndpoint : GetItemByIdEndpoint<GetTreatmentByIdQueryDto, TreatmentDto>
{
    /// <summary>
    /// The base receives the string "Treatment", taken from the class name through nameof.
    /// </summary>
    protected override string EntityName => nameof(Treatment);

    public GetTreatmentByIdEndpoint(IBackend backend, ILogger<GetTreatmentByIdEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }
}
