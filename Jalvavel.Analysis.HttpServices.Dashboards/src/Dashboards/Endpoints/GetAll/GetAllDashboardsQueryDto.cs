/*
 * Binds the companyId, startDate and endDate query-string values into a query that is answered
 * with a DashboardsDto, and validates the company id with FluentValidation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Jalvavel.Analysis.HttpServices.Dashboards.Dto;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Endpoints.GetAll;

public sealed record GetAllDashboardsQueryDto(
    [FromQuery(Name = "companyId")]
    [Description("Filter for company")]
    [Required]
    int CompanyId,
    
    [FromQuery(Name = "startDate")]
    [Description("Start date for the dashboard data.")]
    DateTime? StartDate,
    
    [FromQuery(Name = "endDate")]
    [Description("End date for the dashboard data.")]
    DateTime? EndDate
) : IQuery<DashboardsDto>;

public class GetAllDashboardsQueryDtoValidator : AbstractValidator<GetAllDashboardsQueryDto>
{
    public GetAllDashboardsQueryDtoValidator()
    {
        // Only the company id has a rule, so either date may be missing or the dates may be in any
        // order.
        RuleFor(m => m.CompanyId).SetIdRules();
    }
}
