/*
 * Adapts the generic update-by-id endpoint to treatments, closing it over
 * UpdateTreatmentCommandDto, DataTreatmentDto and TreatmentDto, and forwards the injected services
 * to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Update;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.Update;

public class UpdateTreatmentEndpoint(IBackend backend, ILogger<UpdateTreatmentEndpoint> logger, IHttpContextAccessor httpContextAccessor) : UpdateByIdEndpoint<UpdateTreatmentCommandDto, DataTreatmentDto, TreatmentDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Supplies "Treatment" through nameof.
    /// </summary>
    protected override string EntityName => nameof(Treatment);
}
