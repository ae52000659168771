/*
 * Memberless query for a DataTreatmentDto template, declared under both template query interfaces.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Treatments.Dto;

namespace NormeLin.HttpServices.Treatments.Endpoints.GetTemplate;
public sealed record GetTreatmentTemplateQueryDto
    : ITemplateQuery<DataTreatmentDto>, ITemplateQuery<DataTreatmentDto, TemplateResponseDto<DataTreatmentDto>> {
}
