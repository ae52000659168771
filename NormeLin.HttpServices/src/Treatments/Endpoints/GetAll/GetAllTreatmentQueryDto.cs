/*
 * Query for all treatments, typed to TreatmentDto items, with two optional expand settings read
 * from the query string. Each explicit property shadows the positional parameter of the same name
 * and starts from its value, while its public setter lets binding overwrite it.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Treatments.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Treatments.Endpoints.GetAll;

public sealed record GetAllTreatmentQueryDto(TreatmentExpandLinksDto? TreatmentExpandLinks, TreatmentToolingExpandLinksDto? TreatmentToolingExpandLinks)
    : IGetItemsQuery<TreatmentDto> {
    [FromQuery(Name = "treatmentExpandLinks")]
    [Description("Indicates how to expand each treatment")]
    public TreatmentExpandLinksDto? TreatmentExpandLinks { get; set; } = TreatmentExpandLinks;

    [FromQuery(Name = "treatmentToolingExpandMode")]
    [Description("Indicates how to expand each treatmentTooling")]
    public TreatmentToolingExpandLinksDto? TreatmentToolingExpandLinks { get; set; } = TreatmentToolingExpandLinks;

    /// <summary>
    /// Leaves both expand settings null.
    /// </summary>
    public GetAllTreatmentQueryDto()
        : this(default, default) {
    }
}
