/*
 * Adapts the generic template endpoint to treatments, with a result of TemplateResponseDto
 * wrapping DataTreatmentDto rather than TreatmentDto.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetTemplate;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetTemplate;

public class GetTreatmentTemplateEndpoint(IBackend backend, ILogger<GetTreatmentTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : GetTemplateEndpoint<GetTreatmentTemplateQueryDto, DataTreatmentDto, TemplateResponseDto<DataTreatmentDto>>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// This override is public, unlike the other treatment endpoints, because it must match the
    /// base declaration; it supplies "Treatment" via nameof.
    /// </summary>
    public override string EntityName => nameof(Treatment);
}
