/*
 * Query for several treatments that hands the id sequence to the base record and adds two optional
 * expand settings bound from the query string. Each is initialised from its constructor argument.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Treatments.Dto;
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;

namespace NormeLin.HttpServices.Treatments.Endpoints.GetByIds;

public sealed record GetTreatmentByIdsQueryDto(IEnumerable<int> Ids, TreatmentExpandLinksDto? TreatmentExpandLinks, TreatmentToolingExpandLinksDto? TreatmentToolingExpandLinks)
    : BaseGetByIdsQueryDto<TreatmentDto>(Ids) {
    [Description("indicates how to expand each treatment")]
    [FromQuery(Name = "treatmentExpandLinks")]
    public TreatmentExpandLinksDto? TreatmentExpandLinks { get; set; } = TreatmentExpandLinks;

    [Description("indicates how to expand each treatment tooling")]
    [FromQuery(Name = "treatmentToolingExpandLinks")]
    public TreatmentToolingExpandLinksDto? TreatmentToolingExpandLinks { get; set; } = TreatmentToolingExpandLinks;

    /// <summary>
    /// Builds a one-element list holding 0, so Ids is not null here, and leaves both expand
    /// settings null.
    /// </summary>
    public GetTreatmentByIdsQueryDto()
        : this((List<int>) new() { default }, default, default) {
    }
}
