/*
 * Entity list query whose optional CompanyId binds from the companyId query-string parameter; the
 * parameterless constructor yields a query with CompanyId null.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.Application.Tests.Dto;

namespace NormeLin.Application.Tests.Endpoints.GetAll;

public sealed record GetAllEntitiesQueryDto(
  [property:
    FromQuery(Name = "companyId"), Description("Company ID (used to filter expanded material codes)")]
  int? CompanyId) : IGetItemsQuery<EntityDto>
{
  public GetAllEntitiesQueryDto() : this((int?)null)
  {
  }
}
