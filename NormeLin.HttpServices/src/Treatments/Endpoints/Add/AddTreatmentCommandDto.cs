/*
 * Wraps a treatment's input data for the shared add-command base, which is typed with the result
 * and input DTOs, and adds an optional company id taken from the query string.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Treatments.Dto;

namespace NormeLin.HttpServices.Treatments.Endpoints.Add;

public sealed record AddTreatmentCommandDto(DataTreatmentDto Data, int? CompanyIdForLists)
    : BaseAddCommandDto<TreatmentDto, DataTreatmentDto>(Data)
{
    [Description(
        "Indicates if ToolingIds in DataTreatmentDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    [FromQuery(Name = "companyIdForLists")]
    public int? CompanyIdForLists { get; set; } = CompanyIdForLists;

    /// <summary>
    /// Starts from default treatment data and no company filter.
    /// </summary>
    public AddTreatmentCommandDto() : this(new DataTreatmentDto(), null)
    {
    }
}
