/*
 * Update command for one treatment: the id and new data go to the base record, plus an optional
 * company filter read from the query string.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Treatments.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Treatments.Endpoints.Update;
public record UpdateTreatmentCommandDto(int Id, DataTreatmentDto Data, int? CompanyIdForLists) : BaseIdUpdateCommandDto<TreatmentDto, DataTreatmentDto>(Id, Data) {
    [FromQuery(Name = "companyIdForLists")]
    [Description("Indicates if ToolingIds in DataTreatmentDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    public int? CompanyIdForLists { get; set; } = CompanyIdForLists;

    /// <summary>
    /// Id 0, a new empty DataTreatmentDto so Data starts non-null, and no company filter.
    /// </summary>
    public UpdateTreatmentCommandDto()
        : this(default, new(), default) { }
}
