/*
 * A query for all units, typed on UnitDto through IGetItemsQuery. IsActive is bound from the
 * "isActive" query-string parameter, and its description says null selects every unit. The
 * parameterless constructor leaves it null.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Units.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Units.Endpoints.GetAll;

public sealed record GetAllUnitQueryDto(
    [property: FromQuery(Name = "isActive")]
    [property: Description("Filter units by their IsActive value, null for all.")]
    bool? IsActive) : IGetItemsQuery<UnitDto>
{
    public GetAllUnitQueryDto() : this(default(bool?)) { }
}
