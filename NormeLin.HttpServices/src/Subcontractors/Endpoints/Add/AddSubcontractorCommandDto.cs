/*
 * Request for adding a subcontractor: the data goes to the base add command, and an optional
 * company id from the companyIdForLists query parameter sets how the data's lists are scoped.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.Add;

/// <inheritdoc cref="BaseAddCommandDto{TReturn, TData}"/>
public sealed record AddSubcontractorCommandDto(
    DataSubcontractorDto Data,
    [property: Description(
        "Indicates if ToolingIds and CompanyIds in DataSubcontractorDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    [property: FromQuery(Name = "companyIdForLists")]
    int? CompanyIdForLists)
    : BaseAddCommandDto<SubcontractorDto, DataSubcontractorDto>(Data)
{
    /// <summary>
    /// Starts with empty subcontractor data and a null company id, meaning all companies.
    /// </summary>
    public AddSubcontractorCommandDto() : this(new DataSubcontractorDto(), default)
    {
    }
}
