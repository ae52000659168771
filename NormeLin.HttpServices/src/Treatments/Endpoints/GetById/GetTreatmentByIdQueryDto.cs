/*
 * Single-treatment query whose id goes to the base record, typed to TreatmentDto, with two
 * optional expand settings bound from the query string. Each settable property starts from its
 * constructor argument and can then be overwritten by binding.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Treatments.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Treatments.Endpoints.GetById;

public sealed record GetTreatmentByIdQueryDto(int Id, TreatmentExpandLinksDto? TreatmentExpandLinks, TreatmentToolingExpandLinksDto? TreatmentToolingExpandLinks)
    : BaseGetByIdQueryDto<TreatmentDto>(Id) {
    [FromQuery(Name = "treatmentExpandLinks")]
    [Description("Indicates how to expand each treatment")]
    public TreatmentExpandLinksDto? TreatmentExpandLinks { get; set; } = TreatmentExpandLinks;

    [FromQuery(Name = "treatmentToolingExpandLinks")]
    [Description("Indicates how to expand each treatmentTooling")]
    public TreatmentToolingExpandLinksDto? TreatmentToolingExpandLinks { get; set; } = TreatmentToolingExpandLinks;

    /// <summary>
    /// Id is 0 and both expand settings are null.
    /// </summary>
    public GetTreatmentByIdQueryDto()
        : this(default, default, default) {
    }
}
